/*
 * Exposes PlayerPrefs keys as static game settings and counters. Each getter reads straight from
 * PlayerPrefs with a default for a missing key, so values persist between sessions and nothing is
 * cached. The setters for gold, sound and high score also raise a static event with the new value,
 * which UI listeners use to refresh.
 */
using System;
using BraveLin;
using UnityEngine;

public class Game : Singleton<Game> {
    /// <summary>
    /// Blood defaults to on, because a missing key reads as 1.
    /// </summary>
    public static bool BloodOn {
        get {
            return PlayerPrefs.GetInt("BloodOn", 1) == 1;
        }
        set {
            PlayerPrefs.SetInt("BloodOn", value ? 1 : 0);
        }
    }
    public static Color bloodOnColor = Color.red;
    public static Color bloodOffColor = new Color(46f / 255f, 195f / 255f, 26f / 255f);

    public static string PlayerName {
        get {
            return PlayerPrefs.GetString("PLAYER_NAMER_LEADERBOAD_1", string.Empty);
        }
        set {
            PlayerPrefs.SetString("PLAYER_NAMER_LEADERBOAD_1", value);
        }
    }
    public static bool IsADSRemoved {
        get {
            return PlayerPrefs.GetInt("REMOVE_ADS", 0) == 1;
        }
        set {
            PlayerPrefs.SetInt("REMOVE_ADS", value ? 1 : 0);
        }
    }
    public static int ShowFullCount {
        get {
            return PlayerPrefs.GetInt("ADS_FULL_COUNT", 0);
        }
        set {
            PlayerPrefs.SetInt("ADS_FULL_COUNT", value);
        }
    }
    public static int Gold {
        get {
            return PlayerPrefs.GetInt("GOLD_MINE", 0);
        }
        set {
            PlayerPrefs.SetInt("GOLD_MINE", value);
            OnGoldChanged(value);
        }
    }

    public static bool SoundOn {
        get {
            return PlayerPrefs.GetInt("SOUND_MINE", 1) == 1;
        }
        set {
            PlayerPrefs.SetInt("SOUND_MINE", value ? 1 : 0);
            OnSoundChanged(value);
        }
    }

    public static int HighScore {
        get {
            return PlayerPrefs.GetInt("HIGHSCORE_MINE", 0);
        }
        set {
            PlayerPrefs.SetInt("HIGHSCORE_MINE", value);
            OnHighScoreChanged(value);
        }
    }

    /// <summary>
    /// Starting each event with an empty handler keeps the setters from invoking a null delegate
    /// when nobody has subscribed.
    /// </summary>
    public static event Action<int> OnGoldChanged = new Action<int>((a) => { });
    public static event Action<bool> OnSoundChanged = new Action<bool>((a) => { });
    public static event Action<int> OnHighScoreChanged = new Action<int>((a) => { });


    public void NotifyInformationToUI() {
        // Assigning each value to itself writes the same number back but fires the change events,
        // which pushes the current state to every listener.
        Gold = Gold;
        SoundOn = SoundOn;
        HighScore = HighScore;
    }

    public static void RateMe() {
        // Opens the store page for this app's own identifier through the market URI scheme.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public static int Shooted {
        get {
            return PlayerPrefs.GetInt("Shooted_Tutorial", 0);
        }
        set {
            PlayerPrefs.SetInt("Shooted_Tutorial", value);
        }
    }
}
