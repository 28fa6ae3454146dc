using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

/// <summary>
/// Holds a SongData reference and runs no code.
/// </summary>
public class UploadListSong : MonoBehaviour {

    public SongData allSong;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
