using UnityEngine;

/// <summary>
/// Shared animal logic: state and animation, senses, spawn parameters and death. A behaviour
/// (AbstractBehavior) decides the states; the animal plays them.
/// </summary>
public abstract class AbstractAnimalScript : MonoBehaviour {

	public enum Behavior { NoSpecifics, Normal }

	// Float fields only: BirdScript copies them by reflection. Zero on a spawner means "keep the
	// animal's own value".
	[System.Serializable]
	public class Timing {
		public float look;
		public float walk;
		public float run;
		public float aim;
		public float fly;
	}

	[System.Serializable]
	public class Radius {
		public float visibility;
		public float attack;
		public float buddyFeel;
	}

	public string specificationType;
	public int price;
	public Behavior behavior = Behavior.Normal;
	public Timing timingParams = new Timing { look = 3, walk = 6, run = 5, aim = 2, fly = 8 };
	public Radius radiusParams = new Radius { visibility = 40, attack = 3, buddyFeel = 30 };
	public int health = 100;
	public int hitCoefficent = 20;
	public int damageCoefficent = 30;
	// x: beyond it the animal heads home; y: passing it sets the behaviour's boundaryPassed.
	public Vector2 animalLifeRadius = new Vector2(40, 80);
	public float animalLifeMinRadius = 5;
	// The corpse trigger child (CorpseScript), inactive until death.
	public GameObject corpse;

	[HideInInspector] public Vector3 bornPosition;
	[HideInInspector] public BornScript bornScript;
	[HideInInspector] public Transform thisTransform;
	[HideInInspector] public string state;

	public TimerUtil timer = new TimerUtil();
	protected AbstractBehavior behaviorScript;
	protected Animation thisAnimation;
	protected Specification thisSpecification;
	protected string animationState;

	private string lastState;
	private string playedAnimation;
	private bool aggressive;
	private bool outOfBoundary;
	private Transform target;

	public abstract void setBehaviorScript();
	public abstract void hitMessage(AS_BulletHiter.HitInfo info);
	public abstract void fluidDamageMessage(float damage);
	public abstract void installBornParams(BornScript bornScript);

	protected void Awake() {
		thisTransform = transform;
		thisAnimation = GetComponent<Animation>();
		thisSpecification = new Specification(specificationType);
		bornPosition = thisTransform.position;
		setBehaviorScript();
	}

	protected void Update() {
		if (Vector3.Distance(thisTransform.position, Registry.playerPosition) > GameSettings.ANIMAL_FREEZE_DISTANCE) {
			return;
		}
		// Set once on each crossing, so the behaviour turns back once rather than every frame.
		bool outside = Vector3.Distance(thisTransform.position, bornPosition) > animalLifeRadius.y;
		if (outside && !outOfBoundary) {
			behaviorScript.boundaryPassed = true;
		}
		outOfBoundary = outside;

		behaviorScript.doUpdateAction();

		// Played here rather than in changeState, so that BirdScript's changeState plays too.
		if (thisAnimation.enabled && animationState != playedAnimation) {
			thisAnimation.CrossFade(animationState);
			playedAnimation = animationState;
		}
	}

	public virtual void changeState(string state) {
		lastState = this.state;
		this.state = state;
		// Freeze keeps the last pose (a corpse stays down).
		if (state == "freeze") {
			thisAnimation.enabled = false;
			return;
		}
		thisAnimation.enabled = true;
		animationState = thisSpecification.getAnimationState(state);
		timer.reset();
	}

	public bool lastStateIs(string state) {
		return lastState == state;
	}

	public float getStateAnimationTime() {
		return thisAnimation[animationState].length;
	}

	public void findPlayerAsTarget() {
		target = PlayerScript.instance.transform;
	}

	public bool playerIsVisible() {
		return Vector3.Distance(target.position, thisTransform.position) <= radiusParams.visibility + PlayerScript.instance.noise;
	}

	public bool playerIsReachable() {
		return Vector3.Distance(target.position, thisTransform.position) <= radiusParams.attack;
	}

	// Flat, so that turning toward it keeps the animal upright.
	public Vector3 getVectorToTarget() {
		Vector3 v = target.position - thisTransform.position;
		v.y = 0;
		return v;
	}

	public void activateAgression() {
		aggressive = true;
	}

	public void deactivateAgression() {
		aggressive = false;
	}

	public bool inAggressiveMode() {
		return aggressive;
	}

	public AnimalModel getAnimalModel() {
		AnimalModel model = new AnimalModel();
		model.price = price;
		model.specificationType = specificationType;
		return model;
	}

	public void die() {
		enabled = false;
		PlayerModel.instance.killsCount++;
		GameManager.instance.addKill();
		releaseBornScript();
		corpse.SetActive(true);
	}

	// The spawner counts its animals, so each one is reported exactly once.
	protected void releaseBornScript() {
		if (bornScript != null) {
			bornScript.animalRemovedEvent(specificationType);
			bornScript = null;
		}
	}
}
