/*
 * Singleton holding scene names, constants and persisted preferences. Each setter stores an enum
 * member's name in PlayerPrefs, and each getter reads it back with a default and parses it with
 * Enum.Parse. Renaming an enum member therefore leaves stored strings that no longer parse, and
 * the getter throws. The audio setting is an int that is applied to AudioListener.volume on both
 * set and get.
 */
using UnityEngine;
using System.Text;

public class GameSettings 
{
	public string menuScene = "main_menu";
	public string gameScene = "game_world";

	private GameSettings () 
	{
	}

    /// <summary>
    /// The static constructor runs before instance is first read, so instance is never null.
    /// </summary>
    static GameSettings ()
    {
        instance = new GameSettings ();
    }

    public static GameSettings instance { get; private set; }

    public enum TimeMode { REAL, FAST_DAYS, ALWAYS_DAY, ALWAYS_NIGHT }
    public enum InputMode { GYROSCOPE, UI }
	public enum SpeedType { KMH, MPH }

    public void setTimeMode(GameSettings.TimeMode mode)
    {
		PlayerPrefs.SetString("current_time_mode", mode.ToString());
    }

    public GameSettings.TimeMode getTimeMode()
    {
        // With nothing stored, the result is FAST_DAYS.
        string value = PlayerPrefs.GetString("current_time_mode", GameSettings.TimeMode.FAST_DAYS.ToString());
        GameSettings.TimeMode mode = (GameSettings.TimeMode) System.Enum.Parse(typeof(GameSettings.TimeMode), value);

        return mode;
    }

    public void setInputMode(GameSettings.InputMode mode)
    {
		PlayerPrefs.SetString("current_input_mode", mode.ToString());
    }

    public GameSettings.InputMode getInputMode()
    {
        string value = PlayerPrefs.GetString("current_input_mode", GameSettings.InputMode.UI.ToString());
        GameSettings.InputMode mode = (GameSettings.InputMode)System.Enum.Parse(typeof(GameSettings.InputMode), value);

        return mode;
    }

    public void setSpeedType(GameSettings.SpeedType type)
    {
		PlayerPrefs.SetString("current_speed_type", type.ToString());
    }

    public GameSettings.SpeedType getSpeedType()
    {
        string value = PlayerPrefs.GetString("current_speed_type", GameSettings.SpeedType.KMH.ToString());
        GameSettings.SpeedType type = (GameSettings.SpeedType)System.Enum.Parse(typeof(GameSettings.SpeedType), value);

        return type;
    }

    public void setSettingAudioEnabled(int value)
    {
        // The int becomes the global volume, so 1 is full sound and 0 is silence.
        AudioListener.volume = value;
        PlayerPrefs.SetInt("settings_sound_enabled", value);
    }

    public int getSettingAudioEnabled()
    {
        // Reading also applies the stored value to the listener, and it defaults to 1 when nothing
        // is stored.
        int value = PlayerPrefs.GetInt("settings_sound_enabled", 1);
        AudioListener.volume = value;
        return value;
    }

	public const int BORN_FREEZE_DISTANCE = 600;
	public const int BORN_MIN_FREEZE_DISTANCE = 130;
	public const int ANIMAL_FREEZE_DISTANCE = 750;
	public const int PLAYER_VISIBILITY_DISTANCE = 400;


}
