using UnityEngine;

/// <summary>
/// A one-shot timer per user, read from a game clock that stands still while paused.
/// </summary>
public class TimerUtil
{
	private static bool _paused;
	private static float pausedAt;
	private static float pausedTotal;

	private bool running;
	private float endTime;

	public static bool paused {
		get {
			return _paused;
		}
		set {
			if (value == _paused) {
				return;
			}
			if (value) {
				pausedAt = Time.time;
			} else {
				pausedTotal += Time.time - pausedAt;
			}
			_paused = value;
		}
	}

	private static float clock {
		get {
			return (_paused ? pausedAt : Time.time) - pausedTotal;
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
		endTime = clock + seconds;
		return true;
	}

	public bool isTimeFinished() {
		return running && clock >= endTime;
	}

	public void reset() {
		running = false;
	}
}
