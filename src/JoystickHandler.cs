/*
 * On-screen joystick that turns a held touch into movement and turning input. Each Update marks
 * the stick held when the touch is on "ButtonJoystick" and moves the stick to the touch. Once the
 * hold ends, the stick eases back to the centre. The stick's offset is then converted into a
 * normalized stickInput and written to InputManager. With smartMoving, the horizontal axis turns
 * the view instead of strafing.
 */
using UnityEngine;

public class JoystickHandler : MonoBehaviour 
{
	public float radius = 0.15f;
	public Vector2 minStickInput = new Vector2( 0.02f, 0.02f ); // 2% 
	private Vector2 stickInput;
	public Transform stickTransform;


	public float rotationSensetivity = 0.5f; // 50%

	public bool smartMoving = true;

	private Transform thisTransform;

	private bool isClicked;

	void Awake ( ) 
	{
		stickInput = Vector2.zero;
		thisTransform = GetComponent<Transform>();
	}

	void OnDisable ( )
	{
		// softly is false, so the stick snaps straight back to the centre.
		updateStickPosition( new Vector2( transform.position.x, transform.position.y ), false );
	}

	void Update ( )
	{
		InputManager.InputTouch inputTouch = InputManager.getTouch("ButtonJoystick");

		if ( inputTouch.clickedButton == "ButtonJoystick" || inputTouch.clickedHoldedObject == "ButtonJoystick")
		{
			isClicked = true;
		}

		if ( isClicked ) {
			updateStickPosition( inputTouch.clickedHoldedObjectPosition );
		}


		if ( inputTouch.clickedHoldedObject != "ButtonJoystick" )
		{
			updateStickPosition( new Vector2( transform.position.x, transform.position.y ), true);
			if ( isClicked ) InputManager.lookDirection.x = 0; // released: the turn stops
			isClicked = false;
		}
		updateJoystickPosition( );
		updateDirection( );
		if ( isClicked ) updateRotation( );
	}


	public void updateJoystickPosition ( )
	{
		float x = stickTransform.position.x - transform.position.x;
		// The divisor is the reach left after half the stick's size. Example: radius 0.15,
		// lossyScale 1 and stick scale 0.1 give 0.1, so a 0.05 offset yields 0.5.
		x = Mathf.Clamp( x / (radius - transform.lossyScale.x * stickTransform.localScale.x*0.5f) , -1, 1);
		
		float y = stickTransform.position.y - transform.position.y;
		y = Mathf.Clamp(y / (radius - transform.lossyScale.y * stickTransform.localScale.y*0.5f) , -1, 1);
		
		// Dead zone: values between -0.02 and 0.02 become 0.
		if ( x < minStickInput.x && x > -minStickInput.x ) 
		{
			x = 0;
		}
		if ( y < minStickInput.y && y > -minStickInput.y) 
		{
			y = 0;
		}
		
		stickInput = new Vector2(x,y);
	}

	public void updateDirection ( )
	{
		InputManager.moveDirection.y = stickInput.y;
		
		if ( !smartMoving ) 
		{
			InputManager.moveDirection.x = stickInput.x;
		}
	}

	public void updateRotation( )
	{
		if ( smartMoving )
		{
			InputManager.lookDirection.x = stickInput.x * rotationSensetivity;
		}
	}

	public void updateStickPosition( Vector2 position, bool softly = false)
	{
		Vector3 newPosition = new Vector3( position.x, position.y, stickTransform.position.z);

		float zed = stickTransform.localPosition.z;
		
		if ( softly ) {
			// Each soft call covers 35% of the remaining distance, so the return eases over
			// several frames.
			stickTransform.position = Vector3.Lerp( stickTransform.position, newPosition, 0.35f);
		} 
		else 
		{
			stickTransform.position = newPosition;
		}
		// Clamps the local x/y offset to the radius in local units minus half the stick's size. z
		// is zeroed first so depth doesn't count toward the length, and the next line restores the
		// saved z.
		stickTransform.localPosition = Vector3.ClampMagnitude ( new Vector3(stickTransform.localPosition.x, stickTransform.localPosition.y, 0), radius / transform.lossyScale.x - stickTransform.localScale.x / 2);
		stickTransform.localPosition = new Vector3(stickTransform.localPosition.x, stickTransform.localPosition.y, zed);
	}
}
