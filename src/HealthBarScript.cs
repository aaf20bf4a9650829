/*
 * Clamps a health value to 0–100 before passing it to the progress bar.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour {

	public ProgressBarIconicScript healthProgressBar;

	public void setHealth(float healthValue) {
		float newValue = Mathf.Clamp(healthValue, 0f, 100f);
		healthProgressBar.setProgress(newValue);
	}
}
