using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's only input, on the UI camera and created first in each scene so it updates before
/// the scripts that read it. Touches that begin on an object of the "UI" layer are followed per
/// finger until they end.
/// </summary>
public class InputManager : MonoBehaviour
{
	public static string clickedButton;
	public static Vector3 clickedButtonPosition;
	public static string clickedHoldedObject;
	public static Vector3 clickedHoldedObjectPosition;
	public static Vector2 moveDirection;
	public static Vector2 lookDirection;

	/// <summary>
	/// One finger's touch as seen this frame; positions are world points on the touched object.
	/// </summary>
	public class InputTouch
	{
		public string clickedButton;
		public string clickedButtonUp;
		public string clickedHoldedObject;
		public Vector3 clickedButtonPosition;
		public Vector3 clickedHoldedObjectPosition;
	}

	class Finger
	{
		public int id;
		public float depth;
		public InputTouch touch = new InputTouch();
	}

	// In the order the touches began; a finger is dropped the frame after its touch ended.
	static List<Finger> fingers = new List<Finger>();

	Camera uiCamera;

	void Awake()
	{
		uiCamera = GetComponent<Camera>();
		fingers.Clear();
		clickedButton = null;
		clickedHoldedObject = null;
		moveDirection = Vector2.zero;
		lookDirection = Vector2.zero;
	}

	void Update()
	{
		fingers.RemoveAll(f => f.touch.clickedButtonUp != null);
		foreach (Finger finger in fingers)
		{
			finger.touch.clickedButton = null;
		}

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				touchBegan(touch);
				continue;
			}
			Finger held = fingers.Find(f => f.id == touch.fingerId);
			if (held == null)
			{
				continue;
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				string name = held.touch.clickedHoldedObject;
				held.touch.clickedButtonUp = name;
				held.touch.clickedHoldedObject = null;
				// A click nobody handled passes to the touch still held (the look pad keeps
				// reporting while the joystick is let go).
				if (clickedButton == name)
				{
					Finger other = lastHeld();
					clickedButton = null;
					if (other != null)
					{
						clickedButton = other.touch.clickedHoldedObject;
						clickedButtonPosition = other.touch.clickedHoldedObjectPosition;
					}
				}
			}
			else
			{
				held.touch.clickedHoldedObjectPosition = uiCamera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, held.depth));
			}
		}

		Finger last = lastHeld();
		clickedHoldedObject = last == null ? null : last.touch.clickedHoldedObject;
		if (last != null)
		{
			clickedHoldedObjectPosition = last.touch.clickedHoldedObjectPosition;
		}
		// The click's position follows its touch while held (a slider's knob follows the finger).
		Finger clicked = fingers.Find(f => f.touch.clickedHoldedObject != null && f.touch.clickedHoldedObject == clickedButton);
		if (clicked != null)
		{
			clickedButtonPosition = clicked.touch.clickedHoldedObjectPosition;
		}
	}

	void touchBegan(Touch touch)
	{
		RaycastHit hit;
		if (!Physics.Raycast(uiCamera.ScreenPointToRay(touch.position), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("UI")))
		{
			return;
		}
		Finger finger = new Finger();
		finger.id = touch.fingerId;
		finger.depth = uiCamera.WorldToScreenPoint(hit.point).z;
		finger.touch.clickedButton = finger.touch.clickedHoldedObject = hit.collider.gameObject.name;
		finger.touch.clickedButtonPosition = finger.touch.clickedHoldedObjectPosition = hit.point;
		fingers.Add(finger);

		clickedButton = finger.touch.clickedButton;
		clickedButtonPosition = hit.point;
	}

	static Finger lastHeld()
	{
		return fingers.FindLast(f => f.touch.clickedHoldedObject != null);
	}

	/// <summary>
	/// The touch on that object this frame, or an empty one.
	/// </summary>
	public static InputTouch getTouch(string name)
	{
		foreach (Finger finger in fingers)
		{
			if (finger.touch.clickedHoldedObject == name || finger.touch.clickedButtonUp == name)
			{
				return finger.touch;
			}
		}
		return new InputTouch();
	}
}
