using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main screen: starts a song's level and tells the player of a song just unlocked.
/// </summary>
public class MainUI : MonoBehaviour
{
    public ListSongController listSongController;
    public string unlockSongID = string.Empty;

    public void loadNewGame(string songID)
    {
        GameStatic.ins.currentLevel = new LevelData(songID);
        SceneManager.LoadScene("GamePlay");
    }

    public void checkAndShowUnlockSong()
    {
        if (string.IsNullOrEmpty(unlockSongID))
        {
            return;
        }
        Song song = listSongController.getSongByID(unlockSongID);
        ToastManager.showToast("Unlocked " + song.songName + "!", false);
        unlockSongID = string.Empty;
    }
}
