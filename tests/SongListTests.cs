/*
 * Builds the scene as the example does and runs its first frame in start. Each test then acts on
 * the controller or on a row in view and checks PlayerPrefs, the rows in view or the captured
 * console. Standard output and error go to per-test StringWriters, so sounds, toasts and scene
 * loads are asserted as output text and Debug messages as error text. The tests share statics:
 * PlayerPrefs, GameStatic.ins and the engine's live-component list, which keeps the components of
 * earlier scenes. They therefore run one at a time, and every new scene takes over GameStatic.ins.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The song-list screen's jobs, run through the scene as the example builds it. Each test starts
/// from empty PlayerPrefs, with the static flags cleared.
/// </summary>
public class SongListTests
{
    /// <summary>
    /// The controller's ids in list order; UpdateNewSongData fills song data in this same order.
    /// </summary>
    static readonly string[] ids = ListSongController.listSongIds;
    readonly StringWriter output = new StringWriter();
    readonly StringWriter log = new StringWriter();

    public SongListTests()
    {
        // Replacing the table before any read means PlayerPrefs.txt is never loaded, and no test
        // calls Save, so the file is never written.
        PlayerPrefs.DeleteAll();
        GameConfig.AUTO_PLAY = false;
        Application.isEditor = false;
        AdsManager.ins.isAdReady = true;
        Console.SetOut(output);
        Console.SetError(log);
    }

    static SongListScene start()
    {
        SongListScene scene = new SongListScene();
        Component.RunFrame();
        return scene;
    }

    static void setStars(int songIndex, int stars)
    {
        PlayerPrefs.SetInt("high_score_star_" + ids[songIndex], stars);
    }

    static string[] numbersInView(SongListScene scene)
    {
        return scene.scroller.CellsInView.Cast<SongUI>().Select(row => row.indexTxt?.text).ToArray();
    }

    [Fact]
    public void AllSongsTab_PutsTheNoticeBeforeTheFirstLockedSong_AndJumpsNearIt()
    {
        SongListScene scene = start();
        ListSongController list = scene.listSongController;
        Assert.Equal(ids.Length + 1, list.listSongs.Count);
        Assert.Equal(new[] { ids[2], "text_notice", ids[3] }, list.listSongs.Skip(2).Take(3).Select(song => song.id));
        Assert.Equal(new[] { 276f, 200f, 276f }, new[] { 2, 3, 4 }.Select(i => list.GetCellViewSize(scene.scroller, i)));
        // First launch unlocks ids[0] to ids[2], so the notice sits before ids[3], which is shown
        // as number 4, and it is the null in this list.
        Assert.Equal(new[] { "1", "2", "3", null, "4", "5", "6", "7" }, numbersInView(scene));

        // Unlocking ids[0] to ids[19] makes ids[20] the first locked song, and getFirstSongLock
        // answers one less, 19, as in the neighbours test; the view then starts at data index 17.
        for (int i = 0; i < 20; i++)
        {
            GameStatic.ins.setSongStatus(ids[i], 1);
        }
        list.loadListSong(ListSongController.ALL_SONGS);
        Assert.Equal(19, list.getFirstSongLock());
        Assert.Equal(17, scene.scroller.StartDataIndex);
    }

    [Fact]
    public void Notice_SkipsSongsThatAreUnlockedStarredPaidOrAfterAStarredSong_AndNeverComesFirst()
    {
        setStars(2, 2);                                    // song 3 follows a starred song
        setStars(4, 2);                                    // song 4 is starred, song 5 follows it
        PlayerPrefs.SetInt("number_ads_" + ids[6], 3);     // song 6 has had all its ads
        PlayerPrefs.SetInt("song_status_" + ids[7], 1);    // song 7 is unlocked
        // ids[0] to ids[2] open by default, and each starred id opens itself and the next, so
        // ids[0] to ids[5] are open. ids[6] has had its three ads and ids[7] is open, so the
        // notice goes before ids[8], at list index 8.
        ListSongController list = start().listSongController;
        Assert.Equal(new[] { 8 }, Enumerable.Range(0, list.listSongs.Count).Where(i => list.listSongs[i].id == "text_notice"));

        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("setup_song_data_version", 5);  // no unlock pass: every song is locked
        // With setup already recorded, start leaves the list empty, as the first-launch test
        // checks, so the tab is loaded explicitly.
        start().listSongController.loadListSong(ListSongController.ALL_SONGS);
        // Even with every song locked, the notice lands at index 1, after the first song; the new
        // scene's controller is reached through GameStatic.ins, which that scene has just taken
        // over.
        Assert.Equal("text_notice", GameStatic.ins.mainUI.listSongController.listSongs[1].id);
    }

    [Fact]
    public void FavouritesTab_ListsOnlyTheFavourites_AndAnyOtherTabNothing()
    {
        SongListScene scene = start();
        GameStatic.ins.setFavoriteSong(ids[5], 1);
        GameStatic.ins.setFavoriteSong(ids[1], 1);
        scene.listSongController.loadListSong(ListSongController.FAVOURITE_SONGS);
        // Favourites keep list order, ids[1] before ids[5], whatever order they were marked in,
        // and they are numbered from 1.
        Assert.Equal(new[] { ids[1], ids[5] }, scene.listSongController.listSongs.Select(song => song.id));
        Assert.Equal(new[] { "1", "2" }, numbersInView(scene));

        // A tab number other than the two tabs gives an empty list and no cells in view.
        scene.listSongController.loadListSong(3);
        Assert.Empty(scene.listSongController.listSongs);
        Assert.Empty(scene.scroller.CellsInView);
    }

    [Fact]
    public void FirstLaunch_UnlocksDefaultsStarredSongsAndTheirNextSongs_OncePerDataVersion()
    {
        setStars(10, 2);
        start();
        // Besides the three defaults, the starred ids[10] unlocks itself and ids[11], and the pass
        // records version 5.
        Assert.Equal(new[] { 0, 1, 2, 10, 11 }, Enumerable.Range(0, 20).Where(i => GameStatic.ins.isSongUnlock(ids[i])));
        Assert.Equal(5, PlayerPrefs.GetInt("setup_song_data_version"));
        Assert.Equal(ListSongController.ALL_SONGS, GameStatic.ins.mainUI.listSongController.currentTab);

        // A second scene on the same store finds version 5 already set, so ids[16] stays locked
        // despite ids[15]'s stars, and the new controller's list stays empty.
        setStars(15, 2);
        start();
        Assert.False(GameStatic.ins.isSongUnlock(ids[16]));
        Assert.Empty(GameStatic.ins.mainUI.listSongController.listSongs);
    }

    [Fact]
    public void FirstLaunch_WithoutSongData_LogsIt()
    {
        new SongListScene();
        // Cleared after construction but before the first frame, so only code run in that frame
        // sees the null; the message is expected on the error stream.
        GameStatic.ins.songData = null;
        Component.RunFrame();
        Assert.Contains("Song Data is null", log.ToString());
    }

    [Fact]
    public void BackToTheList_ReloadsTheTabAtTheKeptRowPlusOne()
    {
        SongListScene scene = start();
        // The jump puts data index 40 at the top; after the list is switched off and on and
        // reloaded, the test expects 41 at the top and the full list back.
        scene.scroller.JumpToDataIndex(40);
        scene.listObject.SetActive(false);
        scene.listObject.SetActive(true);
        scene.listSongController.reloadData();
        Assert.Equal(41, scene.scroller.StartDataIndex);
        Assert.Equal(ids.Length + 1, scene.listSongController.listSongs.Count);
    }

    [Fact]
    public void SongNeighbours_AreFoundById_WithNullAndZeroAtTheEnds()
    {
        ListSongController list = start().listSongController;
        // A three-song asset replaces the controller's data, so neighbours come from a, b and c
        // only, with stars read from PlayerPrefs keys by id.
        list.songData = ScriptableObject.CreateInstance<SongData>();
        foreach (string id in new[] { "a", "b", "c" })
        {
            list.songData.AddSong(id, "", id);
        }
        PlayerPrefs.SetInt("high_score_star_a", 3);
        PlayerPrefs.SetInt("high_score_star_c", 1);
        Assert.Equal("b", list.getSongByID("b").id);
        Assert.Equal("a", list.getPreviousSong("b").id);
        Assert.Equal("c", list.getNextSong("b").id);
        Assert.Equal(new[] { 3, 1 }, new[] { list.getStarOfLastSong("b"), list.getStarOfNextSong("b") });
        Assert.Null(list.getPreviousSong("a"));
        Assert.Null(list.getNextSong("c"));
        Assert.Null(list.getSongByID("x"));
        // At either end, or for an unknown id, the star lookups give 0.
        Assert.Equal(new[] { 0, 0 }, new[] { list.getStarOfLastSong("a"), list.getStarOfNextSong("x") });
        // With every song locked the answer is 0; after a and b are unlocked it is 1, one less
        // than c's index.
        Assert.Equal(0, list.getFirstSongLock());
        GameStatic.ins.setSongStatus("a", 1);
        GameStatic.ins.setSongStatus("b", 1);
        Assert.Equal(1, list.getFirstSongLock());
    }

    [Fact]
    public void UpdateNewSongData_RebuildsOneSongPerId_NamedFromTheId()
    {
        SongData songData = ScriptableObject.CreateInstance<SongData>();
        // The stale song must not survive: the result holds exactly the ids, in order.
        songData.AddSong("old", "old", "old");
        ListSongController.UpdateNewSongData(ref songData);
        Assert.Equal(ids, songData.listSong.Select(song => song.id));
        Song song = songData.listSong[Array.IndexOf(ids, "bruno-mars_24k-magic")];
        // Hyphens become spaces and each word's first letter is raised, so "24k" is unchanged; an
        // id without "_" has an empty singer.
        Assert.Equal(("24k Magic", "Bruno Mars"), (song.songName, song.singer));
        song = songData.listSong[Array.IndexOf(ids, "despacito")];
        Assert.Equal(("Despacito", ""), (song.songName, song.singer));
    }

    [Fact]
    public void EditorAutoPlay_LogsEveryIdOnceInRandomOrder()
    {
        Application.isEditor = true;
        GameConfig.AUTO_PLAY = true;
        start();
        // Collects each quoted id that is followed by a comma in the error text.
        string[] logged = Regex.Matches(log.ToString(), "\"([^\"]+)\",").Select(match => match.Groups[1].Value).ToArray();
        Assert.Equal(ids.OrderBy(id => id), logged.OrderBy(id => id));
        // The logged order differs from list order, yet each id appears once; the asset itself
        // keeps list order, as the last assertion checks.
        Assert.NotEqual(ids, logged);
        Assert.Equal(40, log.ToString().Split('\n').Count(line => line.Contains("\",")));
        Assert.Equal(ids, GameStatic.ins.songData.listSong.Select(song => song.id));
    }

    [Fact]
    public void SongRow_ShowsLockedAndUnlockedLooks_AndSavedStarsWhenShownAgain()
    {
        setStars(0, 2);
        PlayerPrefs.SetInt("favorite_song_" + ids[0], 1);
        SongListScene scene = start();
        SongUI row = scene.row("1");
        Assert.Equal(("1", "What Makes You Beautiful", "One Direction"), (row.indexTxt.text, row.songNameTxt.text, row.singerTxt.text));
        // Two saved stars light the first two of the three star objects.
        Assert.Equal(new[] { true, true, false }, row.Stars.Select(star => star.activeSelf));
        Assert.True(row.favoriteStar.activeLook.activeSelf);
        // An unlocked row shows play, hides the unlock button, lock icon and guide, and shows its
        // stars; the locked row below flips all five.
        Assert.Equal(new[] { true, false, false, false, true }, new[] { row.playButton, row.unlockButton, row.iconLock, row.guildText, row.starContainer }.Select(o => o.activeSelf));
        // Unlocked rows take colour index 1 from both arrays, and locked rows take index 0.
        Assert.Equal(new[] { row.backgroundColor[1], row.headerColor[1], row.headerColor[1] }, new[] { row.mainBackground.color, row.tabHeader.color, row.tabHeader2.color });

        SongUI locked = scene.row("4");
        // No ads have been watched yet, so three remain.
        Assert.Equal("x3", locked.numAdsRemainText.text);
        Assert.False(locked.favoriteStar.activeLook.activeSelf);
        Assert.Equal(new[] { false, true, true, true, false }, new[] { locked.playButton, locked.unlockButton, locked.iconLock, locked.guildText, locked.starContainer }.Select(o => o.activeSelf));
        Assert.Equal(new[] { locked.backgroundColor[0], locked.headerColor[0], locked.headerColor[0] }, new[] { locked.mainBackground.color, locked.tabHeader.color, locked.tabHeader2.color });

        setStars(0, 3);
        // Toggling the list re-enables the same row object without a reload, and it then shows the
        // three stars saved in the meantime.
        scene.listObject.SetActive(false);
        scene.listObject.SetActive(true);
        Assert.All(row.Stars, star => Assert.True(star.activeSelf));
    }

    [Fact]
    public void Play_StartsTheSongsLevel_WithAClick()
    {
        start().row("1").Play();
        Assert.Equal("What Makes You Beautiful", GameStatic.ins.currentLevel.songName);
        // The scene load is printed before the click sound, and nothing else is output.
        Assert.Equal("[scene] GamePlay\n[sound] button_click\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void Favourite_FlipsTheSavedFlagAndTheStar_WithAClickAndAToast()
    {
        SongUI row = start().row("2");
        row.toggleLikeSong();
        Assert.True(GameStatic.ins.isFavoriteSong(ids[1]));
        Assert.True(row.favoriteStar.activeLook.activeSelf);
        row.toggleLikeSong();
        Assert.False(GameStatic.ins.isFavoriteSong(ids[1]));
        Assert.False(row.favoriteStar.activeLook.activeSelf);
        // Each toggle plays a click before its toast.
        Assert.Equal("[sound] button_click\n[toast] Add to favorite success!\n[sound] button_click\n[toast] Remove from favorite!\n",
            output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void UnlockByAds_CountsEachAd_AndUnlocksAtTheThird()
    {
        SongListScene scene = start();
        SongUI row = scene.row("4");
        row.viewAdsToUnlock();
        row.viewAdsToUnlock();
        // Two of three ads watched leaves "x1", and the song stays locked until the third.
        Assert.Equal("x1", row.numAdsRemainText.text);
        Assert.False(GameStatic.ins.isSongUnlock(ids[3]));

        row.viewAdsToUnlock();
        Assert.True(GameStatic.ins.isSongUnlock(ids[3]));
        Assert.Contains("[toast] Unlocked They Dont Know About Us!", output.ToString());
        // With ids[0] to ids[3] open, the notice moves to list index 4, and a fresh lookup of row
        // 4 finds its play button shown.
        Assert.Equal("text_notice", scene.listSongController.listSongs[4].id);
        Assert.True(scene.row("4").playButton.activeSelf);
    }

    [Fact]
    public void UnlockByAds_WithNoAdReady_CountsNothing_UnlessAutoPlayNeedsNoAd()
    {
        SongUI row = start().row("4");
        AdsManager.ins.isAdReady = false;
        row.viewAdsToUnlock();
        Assert.Equal(0, GameStatic.ins.getNumberAdsOfSong(ids[3]));
        Assert.Contains("[toast] No ads avaiable now! Please try later!", output.ToString());

        GameConfig.AUTO_PLAY = true;
        // AUTO_PLAY counts an ad even though isAdReady is still false: one ad watched leaves "x2".
        row.viewAdsToUnlock();
        Assert.Equal(1, GameStatic.ins.getNumberAdsOfSong(ids[3]));
        Assert.Equal("x2", row.numAdsRemainText.text);
    }

    [Theory]
    [InlineData(false, true, true, true, "button")]
    [InlineData(false, false, true, true, "brighter")]
    [InlineData(false, false, false, true, "darker")]
    public void ColorConfig_TintsFromTheFirstSetFlag(bool isMain, bool isButton, bool isBrighter, bool isDarker, string expected)
    {
        // isMain is off in every case, and the first set flag among button, brighter and darker
        // picks the expected GameConfig colour, so button and brighter both set gives button.
        Color tint = expected == "button" ? GameConfig.buttonColor : expected == "brighter" ? GameConfig.brighterColor : GameConfig.darkerColor;
        GameObject sprite = new GameObject("Sprite");
        sprite.AddComponent<SpriteRenderer>();
        ColorConfig config = sprite.AddComponent<ColorConfig>();
        (config.isMain, config.isButton, config.isBrighter, config.isDarker) = (isMain, isButton, isBrighter, isDarker);
        Component.RunFrame();
        Assert.Equal(tint, sprite.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ColorConfig_TintsEveryPartWithTheMainColourByDefault()
    {
        GameObject tinted = new GameObject("Tinted");
        Image image = tinted.AddComponent<Image>();
        Text text = tinted.AddComponent<Text>();
        SpriteRenderer sprite = tinted.AddComponent<SpriteRenderer>();
        ParticleSystem particles = tinted.AddComponent<ParticleSystem>();
        tinted.AddComponent<ColorConfig>();
        Component.RunFrame();
        // With no flags set, Image, Text and SpriteRenderer all take mainColor, and the particles'
        // start colour runs from mainColor to white.
        Assert.Equal(new[] { GameConfig.mainColor, GameConfig.mainColor, GameConfig.mainColor }, new[] { image.color, text.color, sprite.color });
        Assert.Equal((GameConfig.mainColor, Color.white), (particles.main.startColor.colorMin, particles.main.startColor.colorMax));
    }
}
