using UnityEngine;

/// <summary>
/// Base of the animal behaviours: the state and timer are the animal's, so the animal's
/// changeState restarts the state's timer.
/// </summary>
public abstract class AbstractBehavior {

	public AbstractAnimalScript animalScript;
	public Vector3 moveDirection;
	public Vector3 forcedDirection = Vector3.zero;
	public bool seekeingNewDirection;
	public bool animalCollision;
	public bool fluidDamage;
	public bool boundaryPassed;
	protected TimerUtil timerSecondary = new TimerUtil();

	protected string state {
		get { return animalScript.state; }
	}

	protected TimerUtil timer {
		get { return animalScript.timer; }
	}

	public virtual void setAnimalScript(AbstractAnimalScript animalScript) {
		this.animalScript = animalScript;
	}

	public abstract void doUpdateAction();

	public abstract void buddyDamagedAction();

	public string getState() {
		return animalScript.state;
	}

	public void changeState(string state) {
		animalScript.changeState(state);
	}

	public T getMoveScript<T>() where T : Component {
		return animalScript.GetComponent<T>();
	}

	// Half to one and a half times the value.
	protected float getRandValue(float value) {
		return Random.Range(value * 0.5f, value * 1.5f);
	}

	protected Vector3 getVectorToBornPosition() {
		Vector3 v = animalScript.bornPosition - animalScript.thisTransform.position;
		v.y = 0;
		return v;
	}
}
