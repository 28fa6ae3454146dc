using UnityEngine;

/// <summary>
/// The theme's colours, read by ColorConfig, and the editor's auto-play flag, which watches no ads.
/// </summary>
public class GameConfig
{
    public static Color mainColor = new Color(0.13f, 0.59f, 0.95f);
    public static Color buttonColor = new Color(1f, 0.76f, 0.03f);
    public static Color brighterColor = new Color(0.56f, 0.79f, 0.98f);
    public static Color darkerColor = new Color(0.05f, 0.28f, 0.63f);
    public static bool AUTO_PLAY = false;
}
