using UnityEngine;

/// <summary>
/// One per scene: the shared UI and gameplay clips, played through this object's AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundEffects : MonoBehaviour
{
	[System.Serializable]
	public class Clicks {
		public AudioClip buttonClick3;
		public AudioClip buttonClickFail;
		public AudioClip buySound;
		public AudioClip switchClick;
	}

	[System.Serializable]
	public class GamePlay {
		public AudioClip headShotShout;
	}

	public static SoundEffects instance;

	public Clicks clicks = new Clicks();
	public GamePlay gamePlay = new GamePlay();

	private AudioSource audioSource;

	void Awake() {
		instance = this;
		audioSource = GetComponent<AudioSource>();
		// Applies the stored sound setting to the volume.
		GameSettings.instance.getSettingAudioEnabled();
	}

	public static void playSound(AudioClip clip) {
		instance.audioSource.PlayOneShot(clip);
	}
}
