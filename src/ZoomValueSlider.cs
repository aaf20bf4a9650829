using UnityEngine;

/// <summary>
/// Shown while zoomed; GameMenuController.toogleZoomState puts the knob at the zoom it starts.
/// </summary>
public class ZoomValueSlider : AbstractValueSlider
{
	public override void onStart()
	{
	}

	/// <summary>
	/// Below 5 percent the weapon would leave zoom; only the zoom buttons do that.
	/// </summary>
	public override void onChange(float percent, float newLinearPosition)
	{
		PlayerScript.instance.GetComponent<WeaponHandlerScript>().zoom(Mathf.Max(percent, 5f));
	}
}
