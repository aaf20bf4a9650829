/*
 * Moves a CharacterController along a stored horizontal direction under constant downward gravity
 * and detects when it is stuck. Callers set a direction and call walk or run; these turn the
 * transform toward it and load horizontal speed into the shared move vector. FixedUpdate applies
 * the vector once when grounded, then resets it to pure gravity; LateUpdate also resets it while
 * moveCommand is false.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	private int cantMoveIndicator;
	private Vector3 lastPosition;
	protected CharacterController thisController;
	protected Transform mTransform;
	protected Vector3 direction;
	public float walkSpeed = 2.0F;
	public float runSpeed = 4.0F;
	/// <summary>
	/// Static gravityParam is already 10 when instances are built, so the vector starts as (0, -10,
	/// 0).
	/// </summary>
	protected Vector3 m_MoveVector = Vector3.down * gravityParam;        // The current movement vector.   
	protected bool enableMove;
	protected bool moveCommand;
	protected static float gravityParam = 10.0F;

	// Use this for initialization
	void Start() {
		thisController = GetComponent<CharacterController>();
		mTransform = transform;
		lastPosition = mTransform.position;
		cantMoveIndicator = 0;
	}

	void LateUpdate() {
		if( !moveCommand ) {
			m_MoveVector = Vector3.down * gravityParam;
		}
	}

	void FixedUpdate(){
		if( thisController.isGrounded ) {
			if( m_MoveVector.x != 0 || m_MoveVector.z != 0 ) {
				lastPosition = mTransform.position;
				thisController.Move( m_MoveVector * Time.fixedDeltaTime);
				m_MoveVector = Vector3.down * gravityParam;
				// A step counts as blocked when, on an axis the direction really uses (above
				// 0.01), movement was at most 2% of that component; direction.x 0.5 means x moved
				// 0.01 or less.
				if( (Mathf.Abs(lastPosition.x-mTransform.position.x) <= Mathf.Abs(direction.x)*0.02F && Mathf.Abs(direction.x) > 0.01F) || (Mathf.Abs(lastPosition.z-mTransform.position.z) <= Mathf.Abs(direction.z)*0.02F && Mathf.Abs(direction.z) > 0.01F) ) {
					cantMoveIndicator ++;
				} else {
					cantMoveIndicator = 0;
				}
			} else {
				cantMoveIndicator = 0;
			}
		} else {
			cantMoveIndicator = 0;
			m_MoveVector = Vector3.down * gravityParam;
			thisController.Move(m_MoveVector * Time.fixedDeltaTime);
		}

	}

	/// <summary>
	/// True from the fourth consecutive blocked grounded step; any free, idle or airborne step
	/// resets the counter.
	/// </summary>
	public bool cantMove() {
		return cantMoveIndicator > 3;
	}

	public void setRandomDirection(){
		direction = new Vector3(Random.Range(-1.0f, 1.0f), 0, Random.Range(-1.0f, 1.0f));			
	}

	public void setDirection(Vector3 dir){
		if( dir.y > 0 && dir.y < 0 ){
			Debug.Log(dir + " " + gameObject.name);
		}
		// Flattening keeps LookRotation and movement horizontal.
		dir.y = 0;
		direction = dir;			
	}

	public void setRandomRotation(){
		direction = new Vector3(Random.Range(-1.0f, 1.0f), 0, Random.Range(-1.0f, 1.0f));
		Vector3 d = direction.normalized;
		Quaternion tempQuaternion = Quaternion.LookRotation(d);
		// Turn rate is fixedDeltaTime times 1000 degrees, so 20 degrees per call at a 0.02 step.
		mTransform.rotation = Quaternion.RotateTowards(mTransform.rotation, tempQuaternion, Time.fixedDeltaTime*1000.0F);
	}
	
	public void walk(){
		if( thisController == null ){
			return;
		}
		if( thisController.isGrounded ) {
			Vector3 d = direction.normalized;
			Quaternion tempQuaternion = Quaternion.LookRotation(d);
			if( mTransform.rotation != tempQuaternion ){
				mTransform.rotation = Quaternion.RotateTowards(transform.rotation, tempQuaternion, Time.fixedDeltaTime*1000.0F);
			}
			moveCommand = true;
			// Speed uses the normalized direction, so its length is irrelevant; y keeps gravity so
			// the controller stays pressed down.
			m_MoveVector.z = d.z * walkSpeed;
			m_MoveVector.x = d.x * walkSpeed;
		}
	}

	public void run(){
		if( thisController == null ){
			return;
		}
		if( thisController.isGrounded ) {
			Vector3 d = direction.normalized;
			Quaternion tempQuaternion = Quaternion.LookRotation(d);
			if( mTransform.rotation != tempQuaternion ){
				mTransform.rotation = Quaternion.RotateTowards(transform.rotation, tempQuaternion, Time.fixedDeltaTime*1000.0F);
			}
			moveCommand = true;
			m_MoveVector.z = d.z * runSpeed;
			m_MoveVector.x = d.x * runSpeed;
		}
	}

	public void reset(){
		m_MoveVector = Vector3.down * gravityParam;
	}

	public Vector3 getDirection() {
		return direction;
	}
}
