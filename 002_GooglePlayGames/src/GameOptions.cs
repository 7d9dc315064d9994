/*
 * Static game settings. Move control is 1 only in the macOS editor and 0 elsewhere, and aim
 * control is always 0. The sound and sfx flags are stored in PlayerPrefs as 1 or 0 and read as
 * true when the key is missing.
 */
using UnityEngine;

public class GameOptions
{
    private const string AIM_KEY = "AIM_KEY";
    private const string MOVE_KEY = "MOVE_KEY";
    private const string SOUNDS_KEY = "SOUNDS_KEY";
    private const string SFX_KEY = "SFX_KEY";

    public static int unitMoveControl
    {
        get
        {
            return Application.platform == RuntimePlatform.OSXEditor ? 1 : 0;
        }
    }
    public static int unitAimControl
    {
        get
        {
            return 0;
        }
    }

    public static bool sounds
    {
        // Any stored value above 0 reads as on.
        get { return PlayerPrefs.HasKey(SOUNDS_KEY) ? PlayerPrefs.GetInt(SOUNDS_KEY) > 0 : true; }
        set { PlayerPrefs.SetInt(SOUNDS_KEY, value == true ? 1 : 0); }
    }

    public static bool sfx
    {
        get { return PlayerPrefs.HasKey(SFX_KEY) ? PlayerPrefs.GetInt(SFX_KEY) > 0 : true; }
        set { PlayerPrefs.SetInt(SFX_KEY, value == true ? 1 : 0); }
    }
}
