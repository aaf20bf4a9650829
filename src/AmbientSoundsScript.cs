/*
 * Plays random clips from its list at this spot through a self-rescheduling Invoke chain: each
 * attempt either defers (5 seconds when the player is beyond freezeDistance or quality is LOW or
 * EXTRA_LOW, 10 seconds outside the hour window) or plays and then waits frequency plus the clip
 * length.
 */
using UnityEngine;

public class AmbientSoundsScript : MonoBehaviour {

	public AudioClip[] sounds;
	public float frequency;
	public int startHour;
	public int endHour = 24;
	public int freezeDistance = 300;
	private AudioSource thisAudioSource;
	private Vector3 thisPosition;
	public static bool ambientIsBusy = false;

	void Awake () {
		thisAudioSource = GetComponent<AudioSource>();
		thisAudioSource.playOnAwake = false;
		thisAudioSource.clip = null;
		// Cached once, so distance checks use the position from Awake.
		thisPosition = transform.position;
	}

	void Start () {
		this.Invoke ("playRandomSound", 0.2f);
	}
	
	void playRandomSound () {
		if (Vector3.Distance(thisPosition, Registry.playerPosition) > freezeDistance || QualityManager.currentMode == QualityManager.QualityMode.EXTRA_LOW || QualityManager.currentMode == QualityManager.QualityMode.LOW) {
			Invoke ("playRandomSound", 5.0f);
			return;
		}
		
		if (startHour < endHour) {
			if (DayTimeModel.instance.getDayTimeParameter (null) * 24.0f <= startHour || DayTimeModel.instance.getDayTimeParameter (null) * 24.0f >= endHour) {
				this.Invoke ("playRandomSound", 10.0f);
				return;
			}	
		} else {
			// Here the window wraps midnight: with startHour 20 and endHour 6, the hours from 6 to
			// 20 are skipped.
			if (DayTimeModel.instance.getDayTimeParameter (null) * 24.0f <= startHour && DayTimeModel.instance.getDayTimeParameter (null) * 24.0f >= endHour) {
				this.Invoke ("playRandomSound", 10.0f);
				return;
			}	
		}
		
		AudioClip clip = sounds [UnityEngine.Random.Range (0, sounds.Length)];
		Debug.Log ("playing ambient sound (" + gameObject.name + ") " + clip.name);
		thisAudioSource.PlayOneShot (clip);
		Invoke ("playRandomSound", frequency + clip.length);
	}
}
