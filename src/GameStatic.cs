/*
 * Each accessor reads or writes one PlayerPrefs int under a fixed prefix plus the song id, with 0
 * as the default. An untouched song therefore reads as locked, not a favourite, with no ads and no
 * stars. Flags are stored as given and count as set only when they are exactly 1. ins is set in
 * Awake, so the GameStatic added last wins.
 */
using UnityEngine;

/// <summary>
/// The game's shared objects, the player's saved state in PlayerPrefs (a key per song id) and the
/// level about to be played.
/// </summary>
public class GameStatic : MonoBehaviour
{
    public static GameStatic ins;
    public SongData songData;
    public MainUI mainUI;
    public LevelData currentLevel;

    void Awake()
    {
        ins = this;
    }

    public static int getHighScoreStar(string songID)
    {
        return PlayerPrefs.GetInt("high_score_star_" + songID, 0);
    }

    public bool isFavoriteSong(string songID)
    {
        return PlayerPrefs.GetInt("favorite_song_" + songID, 0) == 1;
    }

    public void setFavoriteSong(string songID, int favorite)
    {
        PlayerPrefs.SetInt("favorite_song_" + songID, favorite);
    }

    public int getNumberAdsOfSong(string songID)
    {
        return PlayerPrefs.GetInt("number_ads_" + songID, 0);
    }

    public void setNumberAdsOfSong(string songID, int numAds)
    {
        PlayerPrefs.SetInt("number_ads_" + songID, numAds);
    }

    public bool isSongUnlock(string songID)
    {
        return PlayerPrefs.GetInt("song_status_" + songID, 0) == 1;
    }

    public void setSongStatus(string songID, int status)
    {
        PlayerPrefs.SetInt("song_status_" + songID, status);
    }

    /// <summary>
    /// A fresh store reads 0, so any positive version counts as not yet set up.
    /// </summary>
    public bool isSetupStatusListSong(int version)
    {
        return PlayerPrefs.GetInt("setup_song_data_version", 0) >= version;
    }

    public void setupStatusListSong(int version)
    {
        PlayerPrefs.SetInt("setup_song_data_version", version);
    }
}
