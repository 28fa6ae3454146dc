/*
 * Holds the Song record and the scroller row that shows one song. ListSongController.GetCellView
 * fills a recycled SongUI through SetInfo. SetInfo stores songID and sets the texts, stars,
 * favourite mark, and locked or unlocked look. The row's buttons then act on songID: Play starts
 * the game, toggleLikeSong flips the favourite flag, and viewAdsToUnlock counts watched ads until
 * three of them unlock the song and the list is reloaded.
 */
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store it inside serialized fields and assets.
/// </summary>
[System.Serializable]
public class Song
{
    public string songName;
    public string singer;
    public string id;
    /// <summary>
    /// Read by GetCellView to show 0 ads left. The notice placeholder row is created with this set
    /// to false.
    /// </summary>
    public bool unlock;

    public Song() { }

    public Song(string id, string songName, string singer, bool unlock = false)
    {
        this.id = id;
        this.songName = songName;
        this.singer = singer;
        this.unlock = unlock;
    }
}

public class SongUI : EnhancedScrollerCellView
{
    public MainUI mainUI;
    public Text indexTxt;
    public Text songNameTxt;
    public Text singerTxt;
    public GameObject[] Stars;
    public TabHeader favoriteStar;
    public GameObject starContainer;
    public GameObject guildText;
    public GameObject playButton;
    public GameObject unlockButton;

    public GameObject iconLock;
    public Text numAdsRemainText;
    public Image mainBackground;
    public Image tabHeader;
    public Image tabHeader2;

    /// <summary>
    /// Index 0 is the locked look and index 1 the unlocked look, so both arrays need at least two
    /// entries.
    /// </summary>
    public Color[] backgroundColor;
    public Color[] headerColor;

    public string songID;

    void OnEnable()
    {
        // Refreshes the stars from the stored high score whenever the row is enabled again, using
        // the last songID that SetInfo stored.
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(i < GameStatic.getHighScoreStar(songID));
        }
    }

    public void SetInfo(string index, string songName, string singer, int star, string song_id, int numAdsRemain, bool isFavorite, bool isUnlock)
    {
        songID = song_id;
        indexTxt.text = index;
        songNameTxt.text = songName;
        singerTxt.text = singer;
        // Turns on star objects up to the count: with star 2 and three objects, the first two are
        // on.
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(i < star);
        }

        favoriteStar.setActive(isFavorite);
        updateSongStatus(isUnlock, numAdsRemain);
    }

    public void Play()
    {
        GameStatic.ins.mainUI.loadNewGame(songID);
        GameSounds.ins.playButtonClick();
    }

    public void toggleLikeSong()
    {
        // The stored flag is read before it is flipped, so both the toast and the stored 0 or 1
        // follow the new state.
        bool isFavorite = GameStatic.ins.isFavoriteSong(songID);
        favoriteStar.setActive(!isFavorite);
        GameStatic.ins.setFavoriteSong(songID, isFavorite ? 0 : 1);
        GameSounds.ins.playButtonClick();
        if (!isFavorite)
        {
            ToastManager.showToast("Add to favorite success!", false);
        }
        else
        {
            ToastManager.showToast("Remove from favorite!", false);
        }
    }

    public void viewAdsToUnlock()
    {
        // With AUTO_PLAY, an ad counts at once and none is shown; otherwise the count changes only
        // in the rewarded callback.
        if(GameConfig.AUTO_PLAY){
            int numAds = GameStatic.ins.getNumberAdsOfSong(songID) + 1;
            GameStatic.ins.setNumberAdsOfSong(songID, numAds);
            // Three counted ads unlock a song: with two already watched, this one makes numAds 3
            // and numAdsRemain 0.
            int numAdsRemain = 3 - numAds;
            if (numAdsRemain <= 0)
            {
                GameStatic.ins.setSongStatus(songID, 1);
                updateSongStatus(true, numAdsRemain);
                GameStatic.ins.mainUI.unlockSongID = songID;
                GameStatic.ins.mainUI.checkAndShowUnlockSong();
                // Rebuilds the list on the current tab, so the row order and the notice follow the
                // new unlock.
                GameStatic.ins.mainUI.listSongController.loadListSong(GameStatic.ins.mainUI.listSongController.currentTab);
            }
            else
            {
                updateSongStatus(false, numAdsRemain);
            }
        }
        else{
             // The row may show another song by the time the ad ends, so the song is kept here.
             string adSongID = songID;
             AdsManager.ins.ShowRewardedAd(() => {
                int numAds = GameStatic.ins.getNumberAdsOfSong(adSongID) + 1;
                GameStatic.ins.setNumberAdsOfSong(adSongID, numAds);
                int numAdsRemain = 3 - numAds;
                if (numAdsRemain <= 0)
                {
                    GameStatic.ins.setSongStatus(adSongID, 1);
                    updateSongStatus(true, numAdsRemain);
                    GameStatic.ins.mainUI.unlockSongID = adSongID;
                    GameStatic.ins.mainUI.checkAndShowUnlockSong();
                    GameStatic.ins.mainUI.listSongController.loadListSong(GameStatic.ins.mainUI.listSongController.currentTab);
                }
                else if (songID == adSongID)
                {
                    updateSongStatus(false, numAdsRemain);
                }
        }, () => {
            // Failure callback: no ad is counted.
            Debug.Log("No ads avaiable now");
            ToastManager.showToast("No ads avaiable now! Please try later!", false);
        });
        }
    }

    private void updateSongStatus(bool isUnlock, int numAds)
    {
        // The ads text is set only for the locked look; the unlocked look hides the unlock button
        // instead.
        if (!isUnlock)
        {
            playButton.SetActive(false);
            unlockButton.SetActive(true);
            iconLock.SetActive(true);
            numAdsRemainText.text = "x" + numAds;
            mainBackground.color = backgroundColor[0];
            tabHeader.color = headerColor[0];
            tabHeader2.color = headerColor[0];
            guildText.SetActive(true);
            starContainer.SetActive(false);
        }
        else
        {
            playButton.SetActive(true);
            unlockButton.SetActive(false);
            iconLock.SetActive(false);
            mainBackground.color = backgroundColor[1];
            tabHeader.color = headerColor[1];
            tabHeader2.color = headerColor[1];
            guildText.SetActive(false);
            starContainer.SetActive(true);
        }
    }
}
