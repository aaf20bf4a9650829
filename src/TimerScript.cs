/*
 * Counts down once per second through a self-rescheduling Invoke that keeps running after the
 * count ends. It writes MM:SS to both text meshes, shows a hint once below 10 seconds and calls
 * timerFinished at zero.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

	private int secondsLeft;
	private bool active = true;
	private bool hintShown = false;
	public TextMesh timerText;
	public TextMesh shadowText;
	private string fullTime = string.Empty;

	void Start () {
	    reduceSeconds();
	}
	
	public void startTimer (int startFrom) {
		active = true;
		secondsLeft = startFrom;
	}

	private void reduceSeconds () {
		if (active) {
			int seconds = secondsLeft % 60;
			int minutes = (secondsLeft / 60);
			// Zero-padded, so 125 seconds shows 02:05.
			fullTime = ((minutes < 10)?"0"+minutes:""+minutes) + ":" + ((seconds < 10)?"0"+seconds:""+seconds);
			timerText.text = fullTime;
			shadowText.text = fullTime;
			// Decremented after display, so the stored value is one second below the one shown.
			secondsLeft--;
			if(secondsLeft < 10 && !hintShown){
				MenuController<GameMenuController>.instance.showHint("10 seconds remaining");
				hintShown = true;
			}
			if (secondsLeft <= 0) {
				GameManager.instance.timerFinished();
				active = false;
			}
		} 
		Invoke("reduceSeconds", 1.0f);
	}
}
