/*
 * Drives the screen from standard input until input ends, then writes the saved values to
 * PlayerPrefs.txt. A two-word command first looks up the row showing that number among the cells
 * in view, so a row scrolled out of view is refused.
 */
using System;
using UnityEngine;

// Plays Unity's part for the song-list screen: builds the scene, runs its first frame, then runs
// a frame after each typed command and prints the rows in view.
SongListScene scene = new SongListScene();
Component.RunFrame();
scene.printRowsInView();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    SongUI row = words.Length == 2 ? scene.row(words[1]) : null;
    if (words.Length == 2 && row == null)
    {
        Console.WriteLine("No row " + words[1] + " on screen.");
        continue;
    }
    // Keying on both the word and the count sends "play" alone, or "all 5", to the default case.
    switch (words[0] + " " + words.Length)
    {
        case "all 1":
            scene.listSongController.loadListSong(ListSongController.ALL_SONGS);
            break;
        case "fav 1":
            scene.listSongController.loadListSong(ListSongController.FAVOURITE_SONGS);
            break;
        case "back 1":
            // Switching off then on sends OnDisable and then OnEnable down the list's tree, as
            // leaving and returning to the screen would.
            scene.listObject.SetActive(false);
            scene.listObject.SetActive(true);
            scene.listSongController.reloadData();
            break;
        case "play 2":
            row.Play();
            break;
        case "like 2":
            row.toggleLikeSong();
            break;
        case "unlock 2":
            row.viewAdsToUnlock();
            break;
        default:
            Console.WriteLine("Unknown command: " + line + " (all, fav, back, play N, like N, unlock N)");
            continue;
    }
    Component.RunFrame();
    Console.WriteLine();
    scene.printRowsInView();
}
PlayerPrefs.Save();
