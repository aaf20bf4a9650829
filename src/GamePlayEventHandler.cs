/*
 * Turns the shared InputManager state into player actions during gameplay. Update reads the
 * clicked button names and calls shoot, reload or jump on the player's scripts, and look converts
 * drags on the look pad into InputManager.lookDirection. Nothing runs while TimerUtil.paused is
 * set.
 */
using UnityEngine;

public class GamePlayEventHandler : MonoBehaviour {

	private PlayerScript player;
	private WeaponHandlerScript weaponHandler;

	Camera uiCamera;
	
	private float lookSensitivity;
	private float defaultLookSensitivity = 0.04f;
	
	Vector3 lastTouchPosition = Vector3.zero;
	
	void Start() {
		player = PlayerScript.instance;
		weaponHandler = player.transform.GetComponent<WeaponHandlerScript>();
		// This component's own camera maps touch positions to screen pixels in look.
		uiCamera = GetComponent<Camera>();
	}
	
	void FixedUpdate() {
		if(TimerUtil.paused) {
			return;
		}
	}
	
	void Update() {

		if(TimerUtil.paused) {
			return;
		}

		// Look handling and every button below run only on frames where clickedButton is non-null.
		if(InputManager.clickedButton == null) {
			return;
		}
		
		this.look();
		
		// Holding the shoot button fires every frame and returns, so the other buttons are skipped
		// on those frames; a plain click fires once and consumes the click.
		if(InputManager.clickedHoldedObject == "ShootButton") {
			weaponHandler.shoot();
			return;
		} else if(InputManager.clickedButton == "ShootButton") {
			InputManager.clickedButton = null;
			weaponHandler.shoot();
		}
		
		if(InputManager.clickedButton == "SitStandButton") {
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
		}
		
		if(InputManager.clickedButton == "ReloadButton") {
			InputManager.clickedButton = null;
			PlayerScript.instance.reload();
		}
		
		if(InputManager.clickedButton == "JumpButton") {
			InputManager.clickedButton = null;
			PlayerScript.instance.jump();
		}
	}
	
	private void look() {
		
		InputManager.InputTouch lookPadTouch = InputManager.getTouch("LookPad");
		
		// Vector3.zero in lastTouchPosition means no previous sample, so the first held frame
		// records a position without producing movement.
		if(lookPadTouch.clickedButton == "LookPad") {
			lastTouchPosition = uiCamera.WorldToScreenPoint(lookPadTouch.clickedButtonPosition);
		}
		
		if(lookPadTouch.clickedButtonUp == "LookPad") {
			lastTouchPosition = Vector3.zero;
			InputManager.lookDirection = Vector2.zero;
			return;
		}
		
		// A setting of 50 gives the default 0.04, and 100 gives 0.08.
		lookSensitivity = defaultLookSensitivity * ((Preffs.getSettingSensetivity() / 100f) / 0.5f);
		
		if(lookPadTouch.clickedHoldedObject == "LookPad") {
			Vector3 holdedObjectPosition = uiCamera.WorldToScreenPoint(lookPadTouch.clickedHoldedObjectPosition);
			if(lastTouchPosition != Vector3.zero) {
				Vector3 vector = holdedObjectPosition - lastTouchPosition;
				// Example: a 40 px drag on a 2000 px wide screen, not zoomed, gives 40 × 0.5 ×
				// 1.25 = 25, times 0.04 = 1.0.
				InputManager.lookDirection = new Vector2(getMultipliedLookVectorAxis(vector.x, true), getMultipliedLookVectorAxis(vector.y, false)) * lookSensitivity;
			}
			lastTouchPosition = holdedObjectPosition;
		} else {
			// When the pad is no longer held, the look direction is zeroed once so the view stops
			// turning.
			if (lastTouchPosition != Vector3.zero) {
				lastTouchPosition = Vector3.zero;
				InputManager.lookDirection = Vector2.zero;
			}
		}
	}

	private float getMultipliedLookVectorAxis(float lookVectorAxis, bool isX) {

		float scaledAxis = lookVectorAxis;

		if(isX) {
			scaledAxis*= 1000f / Screen.width;
		} else {
			scaledAxis*= 1000f / Screen.width;
		}

		// Zoom mode slows the look by 0.75, otherwise it is sped up by 1.25.
		if(PlayerScript.instance.isZoomMode()) {
			scaledAxis*= 0.75f;
		} else {
			scaledAxis*= 1.25f;
		}
		return scaledAxis;
	}
}
