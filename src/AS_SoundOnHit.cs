/*
 * Plays one randomly chosen clip from Sounds at volume 0.4 when the object starts, keeps the
 * source's pitch following the game's time scale, and destroys the object two seconds later.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AS_SoundOnHit : MonoBehaviour {
	private AudioSource audiosource;
	public AudioClip[] Sounds;

	public AS_SoundOnHit() {
	
	}

	// Use this for initialization
	void Start() {
		if( GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0 ) {
			audiosource = GetComponent<AudioSource>();
			// Pitch tracks Time.timeScale but never drops below 0.5, so a 0.2 time scale plays at
			// pitch 0.5.
			audiosource.pitch = Time.timeScale;
			if( audiosource.pitch < 0.5f) {
				audiosource.pitch = 0.5f;
			}
			audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)], 0.4f);
		}
		Invoke("removeGameObject", 2F);
	
	}

	void Update() {
		if( audiosource != null &&  Sounds != null && Sounds.Length > 0 ) {
			audiosource.pitch = Time.timeScale;
			if( audiosource.pitch < 0.5f) {
				audiosource.pitch = 0.5f;
			}
		}
	}

	void removeGameObject() {
		Destroy(gameObject);
	}
}
