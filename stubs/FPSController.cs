// Stands in for the FPS kit's first-person controller on the player's root: it walks the
// CharacterController by the joystick, turns the body (yaw) and the camera (pitch) by the look
// pad, applies gravity and jumps, and gives the view the weapon's kicks and aiming sway.
using UnityEngine;

public class FPSController : MonoBehaviour {

	public class Motor {
		public CharacterController controller;
	}

	public Camera FPSCamera;
	[HideInInspector]
	public Motor motor;

	// Metres per second, metres per second squared, degrees.
	public float walkSpeed = 5;
	public float jumpSpeed = 6;
	public float gravity = 20;
	public float maxPitch = 80;

	[HideInInspector]
	public float sensitivityXMult = 1;
	[HideInInspector]
	public float sensitivityYMult = 1;
	[HideInInspector]
	public bool Noise;
	[HideInInspector]
	public float noiseX;
	[HideInInspector]
	public float noiseY;

	private float pitch;
	private float verticalSpeed;
	private bool jumpAsked;
	private Vector3 kick;
	private float breath = 1;

	void Awake() {
		motor = new Motor();
		motor.controller = GetComponent<CharacterController>();
	}

	void Update() {
		if (TimerUtil.paused) {
			return;
		}
		// Look input is a per-frame delta, so it is used up here.
		Vector2 look = InputManager.lookDirection;
		InputManager.lookDirection = Vector2.zero;
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y + look.x * sensitivityXMult, 0);
		pitch = Mathf.Clamp(pitch - look.y * sensitivityYMult, -maxPitch, maxPitch);

		// Kicks ease back; the sway (degrees) follows the weapon's noise while aiming.
		kick = Vector3.Lerp(kick, Vector3.zero, Time.deltaTime * 5);
		Vector3 sway = Noise ? new Vector3(Mathf.Sin(Time.time * 1.3f) * noiseY, Mathf.Cos(Time.time * 0.9f) * noiseX, 0) * breath : Vector3.zero;
		FPSCamera.transform.localRotation = Quaternion.Euler(new Vector3(pitch, 0, 0) + kick + sway);

		if (motor.controller.isGrounded) {
			verticalSpeed = jumpAsked ? jumpSpeed : 0;
		}
		jumpAsked = false;
		verticalSpeed -= gravity * Time.deltaTime;

		Vector2 move = InputManager.moveDirection;
		Vector3 walk = transform.rotation * new Vector3(move.x, 0, move.y) * walkSpeed;
		motor.controller.Move((walk + Vector3.up * verticalSpeed) * Time.deltaTime);
	}

	public void Jump() {
		jumpAsked = true;
	}

	// Nothing is drawn here, so there is no weapon model to hide.
	public void HideWeaponScript(bool show) {
	}

	public void CameraForceRotation(Vector3 rotation) {
		kick += rotation;
	}

	/// <summary>
	/// Kicks the view up by power degrees.
	/// </summary>
	public void Stun(float power) {
		kick.x -= power;
	}

	/// <summary>
	/// Scales the aiming sway: 0 holds the breath, 1 breathes normally.
	/// </summary>
	public void Holdbreath(int noiseMult) {
		breath = noiseMult;
	}
}
