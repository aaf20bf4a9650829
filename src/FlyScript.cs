/*
 * Moves a bird through its CharacterController and reports when it seems stuck. walk, run and fall
 * set moveDirection, using speed.x, speed.y and speed.z as the speed for each, and turn toward
 * direction. FixedUpdate applies moveDirection each physics step. cantMove reports when several
 * steps in a row barely move.
 */
using UnityEngine;

public class FlyScript: MonoBehaviour {
  
	/// <summary>
	/// Counts fixed steps in a row with too little horizontal movement. It is reset to zero on any
	/// good step or when not moving.
	/// </summary>
	private int cantMoveIndicator;
		 

		private Vector3 lastPosition;
		protected CharacterController thisController;
		private Transform thisTransform;

		public Vector3 speed = new Vector3 (2.0f, 6.0f, 40.0f);
		protected Vector3 direction;

		protected Vector3 moveDirection = Vector3.zero;
	
		protected bool enableMove;
		protected bool moveCommand;

		void Start () {
			thisController = GetComponent<CharacterController>();
			thisTransform = GetComponent<Transform>(); 
			lastPosition = thisTransform.position;
			cantMoveIndicator = 0;
	
		}

		void FixedUpdate() {

			// Only horizontal movement counts. A purely vertical moveDirection is never applied
			// here.
			if(moveDirection.x != 0 || moveDirection.z != 0) {
				lastPosition = thisTransform.position;
				thisController.Move(moveDirection * Time.fixedDeltaTime);
				// An axis counts as stuck when it moved no more than 2% of its direction
				// component, and only if that component is over 0.01. Example: direction.x 1 and a
				// 0.015 shift counts as stuck.
				if(((Mathf.Abs(lastPosition.x - thisTransform.position.x) <= Mathf.Abs(direction.x) * 0.02f ) && Mathf.Abs(direction.x) > 0.01f || (Mathf.Abs(lastPosition.z - thisTransform.position.z) <= Mathf.Abs(direction.z) * 0.02f) && Mathf.Abs(direction.z) > 0.01f)) {
					cantMoveIndicator++;
				} else {
					cantMoveIndicator = 0;
				}
			} else {
				cantMoveIndicator = 0;
			}
 
				
		
		}
		public bool cantMove() {
			// True from the fourth stuck step in a row.
			return cantMoveIndicator > 3;
		}

		public void setRandomDirection() {
			direction = new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
		}
		public void setDirection(Vector3 dir) {
			direction = dir;
		}
		public void setRandomRotation() {
			direction = new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
		}
		public void walk() { 
			// Before Start runs, the controller is null and nothing happens.
			if (thisController == null)
				return; 
			var heading = direction.normalized;
			var targetRotation = Quaternion.LookRotation(heading);
			// Turns a fixedDeltaTime fraction of the way each call, and snaps into place once
			// within 0.1 degrees.
			if(Mathf.Abs(Quaternion.Angle(thisTransform.rotation, targetRotation)) > 0.1f){
				thisTransform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.fixedDeltaTime);
			} else { 
				thisTransform.rotation = targetRotation;
			} 
			moveCommand = true;
			moveDirection = heading * speed.x;
		}
		
		public void run() {
		 
			if (thisController == null)
				return;
			var heading = direction.normalized;
			var targetRotation = Quaternion.LookRotation(heading);
			if(Mathf.Abs(Quaternion.Angle(thisTransform.rotation, targetRotation)) > 0.1f){
				thisTransform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.fixedDeltaTime);
			} else { 
				thisTransform.rotation = targetRotation;
			} 
			moveCommand = true;
			moveDirection = heading * speed.y;
		}

		public void fall() {
			if (thisController == null)
				return;
			// direction.y is clamped to zero or below, then eased toward -1. The heading drops y
			// so the body stays level.
			if(direction.y > 0) {
				direction.y =0; 
			}
			 
			direction.y = Mathf.Lerp(direction.y, -1f, Time.deltaTime);
			var heading = new Vector3(direction.x, 0f, direction.z);
			var targetRotation = Quaternion.LookRotation(heading);
			if(Mathf.Abs(Quaternion.Angle(thisTransform.rotation, targetRotation)) > 0.1f){
				thisTransform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.fixedDeltaTime);
			} else { 
				thisTransform.rotation = targetRotation;
			} 
			moveCommand = true;
			// The 0.08 factor makes speeding up toward the fall speed slow.
			moveDirection = Vector3.Lerp(moveDirection, direction * speed.z, Time.deltaTime * 0.08f);
		}
		public void reset() {
			// A zero moveDirection stops FixedUpdate from moving and clears the stuck count on the
			// next step.
			moveDirection  = Vector3.zero;
		}
 
		public Vector3 getDirection() {
			return direction;
		}
 
		public bool isGrounded() {
			return thisController.isGrounded;
		}	
	}
