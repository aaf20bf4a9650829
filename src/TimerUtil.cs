using UnityEngine;

/// <summary>
/// A one-shot timer per user, read from the game's scaled time, which stands still while paused.
/// </summary>
public class TimerUtil
{
	private bool running;
	private float endTime;

	/// <summary>
	/// A pause stops the engine's scaled time (time scale 0): no fixed steps, and invokes wait.
	/// </summary>
	public static bool paused {
		get {
			return Time.timeScale == 0f;
		}
		set {
			Time.timeScale = value ? 0f : 1f;
		}
	}

	public static void release() {
		paused = false;
	}

	public bool startTimer(float seconds) {
		if (running) {
			return false;
		}
		running = true;
		endTime = Time.time + seconds;
		return true;
	}

	public bool isTimeFinished() {
		return running && Time.time >= endTime;
	}

	public void reset() {
		running = false;
	}
}
