/*
 * Builds the song-list screen in code: song data filled by the controller, a GameStatic holding it
 * and a MainUI, the sound player, then the list object with its scroller, its controller and two
 * row prefabs. References are set only after each AddComponent, so they are in place for Start on
 * the host's first RunFrame but not for Awake or OnEnable. row and printRowsInView both read the
 * scroller's cells in view.
 */
using System;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The song-list screen's objects as the scene and its prefabs hold them, with their references
/// set as the inspector sets them. Nothing runs until the host runs a frame.
/// </summary>
public class SongListScene
{
    public readonly GameObject listObject = new GameObject("ListSong");
    public readonly EnhancedScroller scroller;
    public readonly ListSongController listSongController;

    public SongListScene()
    {
        SongData songData = ScriptableObject.CreateInstance<SongData>();
        // Passed by ref, so the call may hand back another asset; the local, as it stands after
        // the call, is what GameStatic receives below.
        ListSongController.UpdateNewSongData(ref songData);
        // AddComponent runs GameStatic's Awake at once, so GameStatic.ins points at this scene's
        // object from here on and replaces one from any earlier scene.
        GameStatic gameStatic = new GameObject("GameStatic").AddComponent<GameStatic>();
        gameStatic.songData = songData;
        gameStatic.mainUI = new GameObject("MainUI").AddComponent<MainUI>();
        GameObject sounds = new GameObject("GameSounds");
        GameSounds gameSounds = sounds.AddComponent<GameSounds>();
        gameSounds.audioSource = sounds.AddComponent<AudioSource>();
        gameSounds.buttonClick = new AudioClip { name = "button_click" };

        scroller = listObject.AddComponent<EnhancedScroller>();
        // With song rows 276 high and the 200-high notice after row 3, rows 1 to 3 span 0 to 828,
        // the notice spans 828 to 1028, and row 7 starts at 1856, inside 1920, so eight cells are
        // in view.
        scroller.viewportHeight = 1920;
        listSongController = listObject.AddComponent<ListSongController>();
        listSongController.scroller = scroller;
        listSongController.songPrefab = songRowPrefab();
        // The notice prefab gets no child objects, so indexTxt and the other row references stay
        // null; a null indexTxt is how row and printRowsInView recognise it.
        SongUI notice = prefab("TextNotice").AddComponent<SongUI>();
        notice.Stars = new GameObject[0];
        notice.backgroundColor = notice.headerColor = new Color[0];
        listSongController.textNoticeSongPrefab = notice;
        gameStatic.mainUI.listSongController = listSongController;
    }

    /// <summary>The song row on screen that shows this number, or null.</summary>
    public SongUI row(string number)
    {
        // Matching is on the shown text, so "04" finds nothing, and rows scrolled out of view are
        // not searched.
        return scroller.CellsInView.Cast<SongUI>().FirstOrDefault(row => row.indexTxt != null && row.indexTxt.text == number);
    }

    public void printRowsInView()
    {
        if (!scroller.CellsInView.Any())
        {
            Console.WriteLine("(no rows)");
        }
        foreach (SongUI row in scroller.CellsInView.Cast<SongUI>())
        {
            if (row.indexTxt == null)
            {
                Console.WriteLine("     -- get 2 stars on a song or watch ads to unlock the next --");
                continue;
            }
            // Locked rows hide the star container, so they print 0 stars; two active stars print
            // as "**." after padding to three.
            int stars = row.starContainer.activeSelf ? row.Stars.Count(star => star.activeSelf) : 0;
            Console.WriteLine("{0,4}. {1} - {2}  {3}{4}  {5}", row.indexTxt.text, row.songNameTxt.text, row.singerTxt.text,
                new string('*', stars).PadRight(3, '.'), row.favoriteStar.activeLook.activeSelf ? " fav" : "",
                row.playButton.activeSelf ? "Play" : "locked " + row.numAdsRemainText.text);
        }
    }

    static SongUI songRowPrefab()
    {
        GameObject root = prefab("SongRow");
        SongUI row = root.AddComponent<SongUI>();
        row.indexTxt = child<Text>(root, "Index");
        row.songNameTxt = child<Text>(root, "SongName");
        row.singerTxt = child<Text>(root, "Singer");
        row.starContainer = child(root, "Stars");
        row.Stars = new[] { child(row.starContainer, "Star1"), child(row.starContainer, "Star2"), child(row.starContainer, "Star3") };
        row.favoriteStar = child<TabHeader>(root, "Favorite");
        row.favoriteStar.activeLook = child(row.favoriteStar.gameObject, "FavoriteOn");
        row.guildText = child(root, "GuideText");
        row.playButton = child(root, "PlayButton");
        row.unlockButton = child(root, "UnlockButton");
        row.iconLock = child(root, "IconLock");
        row.numAdsRemainText = child<Text>(row.unlockButton, "NumAdsRemain");
        row.mainBackground = child<Image>(root, "Background");
        row.tabHeader = child<Image>(root, "Header");
        row.tabHeader2 = child<Image>(root, "Header2");
        row.backgroundColor = new[] { new Color(0.6f, 0.6f, 0.6f), Color.white };
        row.headerColor = new[] { new Color(0.4f, 0.4f, 0.4f), GameConfig.mainColor };
        return row;
    }

    /// <summary>A prefab is no part of the scene: it stays inactive, and only its copies live.</summary>
    static GameObject prefab(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    static GameObject child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static T child<T>(GameObject parent, string name) where T : Component, new()
    {
        return child(parent, name).AddComponent<T>();
    }
}
