/*
 * A lazily created singleton holds session state and routes game events to a per-mode handler.
 * startGame must run first: it builds the FreeType or HuntSeasonType handler that addKill,
 * timerFinished and enterPositionEvent forward to. isGameFinished makes the win and death actions
 * fire once per game.
 */
using UnityEngine;

public class GameManager {

	private static GameManager _instance;

	public static GameManager instance {
		get {
			if (_instance == null) {
				_instance = new GameManager ();
			}
			return _instance;
		}
	}

	public enum GameMode {Free, HuntSeason}
	public enum GameOverReason {Death, Time, Sink, Fall}

	/// <summary>
	/// Set by the first win or death action; setupCounter clears it.
	/// </summary>
	public bool isGameFinished;
	public AbstractType gameTypeHandler;
	public bool hasArmor;
	public GameMode gameMode;
	public Vector3 defaultPlayerPosition = new Vector3(-1089, 1.56f, -1096);
	public Vector3 goalPosition = Vector3.zero;
	public Transform nearestAnimalTransform;
	public HomePositionScript currentHomePosition;
	public string defaultWeaponName = "AWC G2";

	/// <summary>
	/// -1 means no weapon has been chosen yet; getSelectedWeaponId then resolves the default weapon
	/// by name.
	/// </summary>
	private int selectedWeaponId = -1;

	public void setupCounter(){
		isGameFinished = false;
	}

	public static void startGame(){
		Debug.Log (instance.gameMode);
		Resources.UnloadUnusedAssets ();
		Application.targetFrameRate = 42;
		GameManager.instance.goalPosition = Vector3.zero;
		PlayerScript.instance.corpseToGrab = null;
		// The player model is reset before the handler starts and loaded after it.
		PlayerModel.instance.reset ();
		if (instance.gameMode == GameMode.Free) {
			instance.gameTypeHandler = new FreeType ();
			instance.gameTypeHandler.gameStart ();
		} else if(instance.gameMode == GameMode.HuntSeason){
			instance.gameTypeHandler = new HuntSeasonType();
			// The hunt season handler receives the current season before gameStart.
			instance.gameTypeHandler.setupHuntSeason(HuntSeasonManager.instance.getHuntSeason());
			instance.gameTypeHandler.gameStart();
		}
		PlayerModel.instance.load ();
		TimerUtil.release ();
	}

	public void addKill(){
		gameTypeHandler.addKill ();
	}

	public void addShot(string info){
		// Only head shots are tracked and get the shout sound; any other info is ignored.
		if (info == "head") {
			NativeController.trackEvent("game_headshot");
			SoundEffects.playSound(SoundEffects.instance.gamePlay.headShotShout);
		}
	}

	public void timerFinished(){
		gameTypeHandler.timerFinished ();
	}

	public void enterPositionEvent(){
		gameTypeHandler.enterPositionEvent ();
	}

	public void ammoFinished(){
		MenuController<GameMenuController>.instance.showHint ("no ammo");
		NativeController.trackEvent ("game_no_ammo");
	}

	public void doWinAction(){
		if (isGameFinished) {
			return;	
		}
		isGameFinished = true;
		NativeController.trackEvent ("season_win");
		MenuController<GameMenuController>.instance.Invoke("openWinMenu", 0.5f);
	}

	public void doDeathAction(GameOverReason reason){
		if (isGameFinished) {
			return;	
		}
		isGameFinished = true;
		// Interstitial loading starts at once, while the death menu opens after a one-second
		// delay; a win opens its menu after half a second.
		NativeController.loadAndShowInterstitial();
		DeathMenuScript.setDeathReason (reason);
		NativeController.trackEvent ("death_" + reason.ToString());
		MenuController<GameMenuController>.instance.Invoke("openDeathMenu", 1f);
	}

	/// <summary>
	/// True only in HuntSeason mode.
	/// </summary>
	public bool isTimeTrackerNeeded(){
		if (gameMode == GameMode.Free) {
			return false;
		} else {
			return true;
		}
	}

	public void setSelectedWeaponId (int id){
		selectedWeaponId = id;
		// Stored in memory and also handed to Preffs.
		Preffs.setPlayerWeaponId (id);
	}

	public int getSelectedWeaponId (){
		if (selectedWeaponId == -1) {
			selectedWeaponId = Weapons.instance.getByName (defaultWeaponName).id;
		}
		return selectedWeaponId;
	}

	public bool isInMainMenu(){
		Debug.Log ("isInMainMenu:" + SceneLoaderScript.getLoadedSceneName () + ":" + GameSettings.instance.menuScene);
		Debug.Log (SceneLoaderScript.getLoadedSceneName () == GameSettings.instance.menuScene);
		// True when the loaded scene's name equals the configured menu scene.
		return SceneLoaderScript.getLoadedSceneName () == GameSettings.instance.menuScene;
	}

	public bool isInHomePosition(){
		return currentHomePosition != null;
	}
}
