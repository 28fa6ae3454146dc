/// <summary>
/// A song's level, named from its id "singer_song-name": hyphens are read as spaces and each word
/// is capitalised. An id without "_" is the song's name, with no singer.
/// </summary>
public class LevelData
{
    public string songName;
    public string singer;

    public LevelData(string songID)
    {
        int split = songID.IndexOf('_');
        singer = split < 0 ? string.Empty : toTitle(songID.Substring(0, split));
        songName = toTitle(songID.Substring(split + 1));
    }

    static string toTitle(string text)
    {
        string[] words = text.Split('-');
        for (int i = 0; i < words.Length; i++)
        {
            if (words[i].Length > 0)
            {
                words[i] = char.ToUpperInvariant(words[i][0]) + words[i].Substring(1);
            }
        }
        return string.Join(" ", words);
    }
}
