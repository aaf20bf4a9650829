/*
 * Connects a slider to the stored look sensitivity, loading it on start and saving it on each
 * change.
 */
using UnityEngine;

public class SensitivityValueSlider : AbstractValueSlider {
	
	public override void onStart() {
		setValue(Preffs.getSettingSensetivity());
	}
	
	public override void onChange(float percent, float newLinearPosition) {
		// The percent is truncated to an int, so 49.9 is stored as 49.
		Preffs.setSettingSensetivity((int) percent);
	}
}
