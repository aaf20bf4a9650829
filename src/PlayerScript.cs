using UnityEngine;

/// <summary>
/// The player, on the root object tagged "Player" beside its WeaponHandlerScript, FPSController
/// and CharacterController: health and the ways to die, the noise animals hear, corpses, homes and
/// the market trigger. Its Start begins the hunt.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance;

	public float health = 100;
	public GameObject corpseToGrab;
	public Transform mainTransform;
	public float noise;
	// Falling faster than this (m/s) when landing kills.
	public float fallDeathSpeed = 25;

	private WeaponHandlerScript weaponHandler;
	private FPSController fpsController;
	private CharacterController controller;
	private Vector3 lastPosition;
	private float fallSpeed;

	void Awake() {
		instance = this;
		mainTransform = transform;
		weaponHandler = GetComponent<WeaponHandlerScript>();
		fpsController = GetComponent<FPSController>();
		controller = GetComponent<CharacterController>();
	}

	void Start() {
		// A restarted hunt must be able to end again, so the counter is set up before each start.
		GameManager.instance.setupCounter();
		GameManager.startGame();
		lastPosition = transform.position;
	}

	void Update() {
		Vector3 moved = transform.position - lastPosition;
		moved.y = 0;
		PlayerModel.instance.passedDistance += moved.magnitude;
		lastPosition = transform.position;
		Registry.playerPosition = transform.position;

		noise = Mathf.Max(noise - 10 * Time.deltaTime, 0);

		// The speed is taken while in the air: the landing move itself is cut short by the ground.
		if (controller.isGrounded) {
			if (fallSpeed > fallDeathSpeed) {
				takeDamage(health, GameManager.GameOverReason.Fall);
			}
			fallSpeed = 0;
		} else {
			fallSpeed = -controller.velocity.y;
		}
	}

	void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.tag == "Market") {
			PanelController panel = MenuController<GameMenuController>.instance.panel;
			panel.refreshMarketPanel();
			panel.showButton(panel.marketPositionPanel);
		}
	}

	void OnTriggerExit(Collider collider) {
		if (collider.gameObject.tag == "Market") {
			PanelController panel = MenuController<GameMenuController>.instance.panel;
			panel.hideButton(panel.marketPositionPanel);
		}
	}

	/// <summary>
	/// The message attacking animals send.
	/// </summary>
	public void doDamage(float damage) {
		takeDamage(damage, GameManager.GameOverReason.Death);
	}

	/// <summary>
	/// The message water sends while the player stands in it.
	/// </summary>
	public void fluidDamageMessage(float damage) {
		takeDamage(damage, GameManager.GameOverReason.Sink);
	}

	void takeDamage(float damage, GameManager.GameOverReason reason) {
		health = Mathf.Max(health - damage, 0);
		MenuController<GameMenuController>.instance.healthBar.setHealth(health);
		if (health <= 0) {
			GameManager.instance.doDeathAction(reason);
		}
	}

	public bool reload() {
		return weaponHandler.reload();
	}

	public void jump() {
		fpsController.Jump();
	}

	public bool isZoomMode() {
		return weaponHandler.currentWeaponScript.isZoomMode();
	}

	public void makeNoise(int amount) {
		noise += amount;
	}

	public void grabCorpse() {
		// The grab button repeats while held, but a corpse can be taken only once.
		if (corpseToGrab == null) {
			return;
		}
		PlayerModel.instance.addToInventory(corpseToGrab.GetComponent<AbstractAnimalScript>().getAnimalModel());
		Destroy(corpseToGrab);
		corpseToGrab = null;
		GameManager.instance.goalPosition = GameObject.FindGameObjectWithTag("Market").transform.position;
	}

	public void buyHomePosition(HomePositionScript home) {
		// The buy button repeats while held, but a home is paid for only once.
		if (home.isOwned) {
			return;
		}
		if (PlayerModel.instance.haveEnoughMoney(home.price)) {
			PlayerModel.instance.reduceMoney(home.price);
			home.buy();
		} else {
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
			MenuController<GameMenuController>.instance.showHint("Not enough money");
		}
	}
}
