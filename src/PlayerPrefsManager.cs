/*
 * Wraps the PlayerPrefs keys the game uses as static int properties, so every read and every write
 * goes straight to PlayerPrefs. A missing key reads as 0, except Cash, which starts at 3.
 * LevelSelection and MyTimer read the same Activity and UnlockedLevel keys directly.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
    public static int ActivityPref
    {
        get { return PlayerPrefs.GetInt("Activity"); }
        set { PlayerPrefs.SetInt("Activity", value); }
    }

    public static int UnlockedActivityPref
    {
        get { return PlayerPrefs.GetInt("UnlockedLevel"); }
        set { PlayerPrefs.SetInt("UnlockedLevel", value); }
    }

    public static int EnvPref
    {
        get { return PlayerPrefs.GetInt("CurrentEnv"); }
        set { PlayerPrefs.SetInt("CurrentEnv", value); }
    }

    public static int CharacterPref
    {
        get { return PlayerPrefs.GetInt("CurrentCharacter"); }
        set { PlayerPrefs.SetInt("CurrentCharacter", value); }
    }

    public static int CashPref
    {
        get { return PlayerPrefs.GetInt("Cash",3); }
        set { PlayerPrefs.SetInt("Cash", value); }
    }
    public static int CarStatus
    {
        get { return PlayerPrefs.GetInt("status"); }
        set { PlayerPrefs.SetInt("status", value); }
    }
}
