using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The song list asset, in list order.
/// </summary>
public class SongData : ScriptableObject
{
    public List<Song> listSong = new List<Song>();

    public void ClearData()
    {
        listSong.Clear();
    }

    public void AddSong(string songName, string singer, string id)
    {
        listSong.Add(new Song(id, songName, singer));
    }
}
