using UnityEngine;

/// <summary>
/// The store rating prompt is asked for once; after that it counts as done.
/// </summary>
public class RateUsUtil
{
	public static bool isRatingDone() {
		return PlayerPrefs.GetInt("rating_done", 0) == 1;
	}

	public static void showDialog() {
		NativeController.showRatingDialog();
		PlayerPrefs.SetInt("rating_done", 1);
	}
}
