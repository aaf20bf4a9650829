/*
 * Shows a hint at full opacity, then fades it through a chain of self-scheduling Invoke calls.
 */
using UnityEngine;

public class HintsBarScript : MonoBehaviour {
	
	private TextMesh hintTextMesh;
	public float hideStepValue = 0.008f;
	private float hideStepDeltaTime = 0.01f;
	
	void Awake() {
		hintTextMesh = GetComponent<TextMesh>();
	}

	public void show(string hint) {
		if(hintTextMesh == null) {
			return;
		}

		hintTextMesh.text = hint;

		hintTextMesh.color = new Color(hintTextMesh.color.r, hintTextMesh.color.g, hintTextMesh.color.b, 1f);

		// From alpha 1, each step takes 0.008 away, so about 125 steps, each at least 0.01 s
		// apart, hide the hint.
		Invoke("hide", hideStepDeltaTime);
	}

	public void hide() {
		// The chain stops once alpha reaches zero or below.
		if(hintTextMesh.color.a > 0f) {
			hintTextMesh.color = new Color(hintTextMesh.color.r, hintTextMesh.color.g, hintTextMesh.color.b, hintTextMesh.color.a - hideStepValue);
			Invoke("hide", hideStepDeltaTime);
		}
	}
}
