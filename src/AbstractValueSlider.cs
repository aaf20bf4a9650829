using UnityEngine;

/// <summary>
/// A knob dragged along its background: the track is length world units wide, centred on the
/// background, 0 percent at its left end.
/// </summary>
public abstract class AbstractValueSlider : MonoBehaviour
{
	public Transform background;
	public Transform knob;
	public float length = 1f;

	void Start()
	{
		onStart();
	}

	void Update()
	{
		InputManager.InputTouch touch = InputManager.getTouch(background.name);
		if (touch.clickedHoldedObject == background.name)
		{
			float percent = Mathf.Clamp01((touch.clickedHoldedObjectPosition.x - trackStart()) / length) * 100f;
			setValue(percent);
			onChange(percent, knob.position.x);
		}
	}

	public void setValue(float percent)
	{
		knob.position = new Vector3(trackStart() + length * percent / 100f, knob.position.y, knob.position.z);
	}

	float trackStart()
	{
		return background.position.x - length / 2f;
	}

	public abstract void onStart();

	public abstract void onChange(float percent, float newLinearPosition);
}
