using System;

/// <summary>
/// The time of day as a fraction 0..1 (0 = midnight, 0.5 = noon), always below 1.
/// </summary>
public class DayTimeModel
{
	// FAST_DAYS: one game day per this many real seconds (24 minutes, a game minute per second).
	private const int fastDaySeconds = 24 * 60;

	private static DayTimeModel _instance;

	public static DayTimeModel instance {
		get {
			if (_instance == null) {
				_instance = new DayTimeModel();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A hunt season keeps its own time of day; otherwise the time mode setting decides.
	/// </summary>
	public float getDayTimeParameter(HuntSeasonModel season) {
		if (season != null && GameManager.instance.gameMode == GameManager.GameMode.HuntSeason) {
			return season.dayTime;
		}
		return getDayTimeCustomParameter(GameSettings.instance.getTimeMode());
	}

	public float getDayTimeCustomParameter(GameSettings.TimeMode mode) {
		int secondsOfDay = (int) DateTime.Now.TimeOfDay.TotalSeconds;
		switch (mode) {
		case GameSettings.TimeMode.REAL:
			return secondsOfDay / 86400f;
		case GameSettings.TimeMode.FAST_DAYS:
			return (secondsOfDay % fastDaySeconds) / (float) fastDaySeconds;
		case GameSettings.TimeMode.ALWAYS_DAY:
			return 0.5f;
		default:
			return 0f;
		}
	}

	// "14:05"
	public string getTimeString(float param) {
		// The small addition keeps float rounding from showing 14:04 for 14:05.
		int minutes = (int) (param * 1440f + 0.001f);
		return (minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
	}

	// "14:05 Day"
	public string getFullTimeString(float param) {
		return getTimeString(param) + (param >= 0.25f && param < 0.75f ? " Day" : " Night");
	}

	// "14:05 Day, fast days"
	public string getFullInfoString(float param) {
		return getFullTimeString(param) + ", " + GameSettings.instance.getTimeMode().ToString().ToLower().Replace('_', ' ');
	}
}
