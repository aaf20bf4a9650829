/*
 * Builds, in code, the prefabs and the two scenes that the game scripts look up by name, type and
 * field. register hands Engine a callback that makes the prefabs and registers mainMenu and
 * gameWorld as the builders for GameSettings' menu and game scene names. The prefabs are kept in
 * static fields, and gameWorld's spawners read boar, wolf and pigeon from them, so that callback
 * must have run before the game scene is built. The small helpers make named objects, buttons,
 * texts and triggers; each menu hangs off a canvas at the UI camera's x and y, one unit further on
 * z. Host touches objects through these same names and through the camera named UICamera.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: the prefabs and the two scenes, built in code with just the objects, names
/// and fields that the scripts look up. Menus are flat panels one unit in front of the UI camera.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Far above the hunting ground, which lies around (-1089, 0, -1096), so the menus never share
	/// space with the world.
	/// </summary>
	public static readonly Vector3 uiCameraPosition = new Vector3(0, 1000, 0);

	/// <summary>
	/// Set only inside the build callback; bullet also marks that registration has happened.
	/// </summary>
	static GameObject bullet, hitSound, explosion, radar, boar, wolf, pigeon;

	/// <summary>Registers the prefabs and both scene builders; runs once.</summary>
	public static void register()
	{
		// bullet is assigned only in the build callback, so once that has run, later calls return
		// without registering anything twice.
		if (bullet != null) {
			return;
		}
		Engine.build(() => {
			bullet = asset("Bullet");
			bullet.AddComponent<AS_Bullet>();
			hitSound = asset("HitSound");
			hitSound.AddComponent<AS_SoundOnHit>().Sounds = new[] { clip("bulletHit") };
			explosion = asset("Explosion");
			radar = asset("Radar");
			// One prefab per weapon, under the path HandledWeapons/ plus the weapon's name.
			foreach (Weapon weapon in Weapons.instance.getWeapons()) {
				Resources.register("HandledWeapons/" + weapon.name, weaponPrefab(weapon));
			}
			// Prices 150, 200 and 50; the ground animals also get a head zone and the bird does
			// not.
			boar = groundAnimal("Boar", "boar", 150);
			wolf = groundAnimal("Wolf", "wolf", 200);
			pigeon = bird("Pigeon", "pigeon", 50);
		});
		Engine.registerScene(GameSettings.instance.menuScene, mainMenu);
		Engine.registerScene(GameSettings.instance.gameScene, gameWorld);
	}

	// ---------- helpers ----------

	public static GameObject make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		// With a parent, SetParent keeps local coordinates, so x, y and z end up relative to the
		// parent; without one they are a world position.
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent, false);
			// The layer is copied only when the object is made; button sets UI afterwards, and
			// children made under a button then inherit UI.
			go.layer = parent.gameObject.layer;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Starts inactive. GameObject.Find skips inactive objects, so Host can't touch these until a
	/// script shows them.
	/// </summary>
	static GameObject hidden(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = make(name, parent, x, y);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Engine.asset takes the new object and its returned value is what the prefab fields hold.
	/// </summary>
	static GameObject asset(string name) { return Engine.asset(new GameObject(name)); }

	static T add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>A touchable object of the UI layer: a name and a box to hit.</summary>
	static GameObject button(string name, Transform parent, float x, float y, float width = 0.16f, float height = 0.08f)
	{
		GameObject go = make(name, parent, x, y);
		// Set after make, so it replaces the layer copied from the parent.
		go.layer = LayerMask.NameToLayer("UI");
		// Flat on z: a hit box of width by height in canvas units, 0.16 by 0.08 by default.
		add<BoxCollider>(go).size = new Vector3(width, height, 0);
		return go;
	}

	static TextMesh text(string name, Transform parent, float x, float y, string value = "")
	{
		// The text starts empty unless given; Host.show lists only meshes whose text is not empty.
		TextMesh mesh = add<TextMesh>(make(name, parent, x, y));
		mesh.text = value;
		return mesh;
	}

	static BoxCollider trigger(GameObject go, float size)
	{
		BoxCollider box = add<BoxCollider>(go);
		box.isTrigger = true;
		// A cube with sides of size; the water later replaces this size with 8 by 4 by 8.
		box.size = Vector3.one * size;
		return box;
	}

	/// <summary>
	/// Only the name is set on the clip, texture and material these return.
	/// </summary>
	static AudioClip clip(string name) { return new AudioClip { name = name }; }

	static Texture2D texture(string name, int size = 64) { return new Texture2D(size, size) { name = name }; }

	static Material material(string name) { return new Material { name = name }; }

	static MeshRenderer renderer(string name, Transform parent)
	{
		return add<MeshRenderer>(make(name, parent));
	}

	// ---------- prefabs ----------

	static GameObject weaponPrefab(Weapon weapon)
	{
		GameObject go = asset(weapon.name);
		WeaponScript script = add<WeaponScript>(go);
		// Snipers get SniperAnimator; both are written through the WeaponAnimator fields below.
		WeaponAnimator animator = weapon.weaponType == Weapon.TYPE.sniper ? add<SniperAnimator>(go) : add<WeaponAnimator>(go);
		animator.animations = new WeaponAnimator.Animations { idlePose = "idle", shootPose = "shoot", reloadPose = "reload" };
		animator.timeSettings = new WeaponAnimator.TimeSettings { reloadTime = 1f };
		script.crosshairImg = texture("crosshair");
		// The scope texture is 512 wide, against 64 for the other textures.
		script.crosshairZoom = texture("scope", 512);
		// Every weapon shares the one bullet prefab made in register.
		script.bullets = bullet;
		script.SoundWeaponScriptFire = clip("shot");
		script.SoundReloadStart = clip("reloadStart");
		script.SoundReloadEnd = clip("reloadEnd");
		script.cameraPosZoomed = new Vector3(0, 0, 0.1f);
		return go;
	}

	static void hitZone<T>(GameObject animal, string name, Vector3 position, float radius, float height, string tag) where T : AS_BulletHiter
	{
		// The zone is a child of the animal, placed in its local space.
		GameObject zone = make(name, animal.transform, position.x, position.y, position.z);
		T hiter = add<T>(zone);
		hiter.hitSoundPrefab = hitSound;
		// No CapsuleCollider is added here; it is read right after T is added, so T must bring one
		// along, or capsule is null and setting radius throws.
		CapsuleCollider capsule = zone.GetComponent<CapsuleCollider>();
		capsule.radius = radius;
		capsule.height = height;
		// Heads get EnemyHead; the water kills objects with that tag instead of only damaging
		// them.
		zone.tag = tag;
	}

	static GameObject animal<T>(string name, string type, int price, string tag, float height) where T : AbstractAnimalScript
	{
		GameObject go = asset(name);
		go.tag = tag;
		go.layer = LayerMask.NameToLayer("Animal");
		CharacterController controller = add<CharacterController>(go);
		controller.radius = 0.4f;
		controller.height = height;
		// BirdScript animals move with FlyScript, all others with MoveScript.
		if (typeof(T) == typeof(BirdScript)) {
			add<FlyScript>(go);
		} else {
			add<MoveScript>(go);
		}
		// Added before T, so the Animation is present when the animal script's Awake fetches it.
		add<Animation>(go);
		T script = add<T>(go);
		script.specificationType = type;
		script.price = price;
		// Tall enough that a level shot from the player's eyes (1.8 m) hits it.
		hitZone<HitBody>(go, "Body", Vector3.zero, 0.6f, height + 1.6f, "Untagged");
		// die() activates this child; until then its 3-unit trigger and CorpseScript stay off.
		script.corpse = hidden("Corpse", go.transform);
		trigger(script.corpse, 3f);
		add<CorpseScript>(script.corpse);
		return go;
	}

	static GameObject groundAnimal(string name, string type, int price)
	{
		// Ground animals are tagged Enemy, which the water damages, and their controller is 1.2
		// tall.
		GameObject go = animal<AnimalScript>(name, type, price, "Enemy", 1.2f);
		// A head capsule of radius 0.5 and height 1 at 1.2 up and 0.9 forward, a separate target
		// from the body.
		hitZone<HitHead>(go, "Head", new Vector3(0, 1.2f, 0.9f), 0.5f, 1f, "EnemyHead");
		return go;
	}

	/// <summary>
	/// Birds are tagged Bird with a 0.6 controller and have no head zone.
	/// </summary>
	static GameObject bird(string name, string type, int price) { return animal<BirdScript>(name, type, price, "Bird", 0.6f); }

	// ---------- parts of both scenes ----------

	static GameObject uiCamera()
	{
		// Host.touch finds this object by the name UICamera and projects each target through its
		// Camera.
		GameObject go = make("UICamera", null, uiCameraPosition.x, uiCameraPosition.y, uiCameraPosition.z);
		add<Camera>(go);
		add<InputManager>(go);
		return go;
	}

	static void soundEffects()
	{
		// Writes into the clicks and gamePlay groups, so SoundEffects must create them itself.
		SoundEffects sounds = add<SoundEffects>(make("SoundEffects"));
		sounds.clicks.buttonClick3 = clip("buttonClick3");
		sounds.clicks.buttonClickFail = clip("buttonClickFail");
		sounds.clicks.buySound = clip("buySound");
		sounds.clicks.switchClick = clip("switchClick");
		sounds.gamePlay.headShotShout = clip("headShotShout");
	}

	static Transform canvas(string name)
	{
		// Each call makes a new root at uiCameraPosition plus one unit on z.
		return make(name, null, uiCameraPosition.x, uiCameraPosition.y, uiCameraPosition.z + 1).transform;
	}

	static InfoPopupScript infoPopup()
	{
		// Hidden under its own Popup canvas, 0.3 above the centre; each scene builds exactly one.
		GameObject go = hidden("InfoPopup", canvas("Popup"), 0, 0.3f);
		InfoPopupScript popup = add<InfoPopupScript>(go);
		popup.titleText = text("PopupTitle", go.transform, 0, 0.05f);
		popup.infoText = text("PopupText", go.transform, 0, -0.05f);
		return popup;
	}

	/// <summary>
	/// Every back button bears the same name; GameObject.Find("BackButton") returns only an active
	/// one, so which one Host touches depends on which menu is showing.
	/// </summary>
	static void backButton(GameObject menu) { button("BackButton", menu.transform, -0.85f, -0.45f); }

	static GameObject myRoom(Transform parent, string name, bool inMainMenu)
	{
		GameObject menu = make(name, parent);
		// The main menu's room shows at start; the hunt's HomeMenu starts hidden.
		menu.SetActive(inMainMenu);
		MyRoomMenuScript room = add<MyRoomMenuScript>(menu);
		room.moneyText = text("MoneyText", menu.transform, -0.8f, 0.45f);
		room.rankText = text("RankText", menu.transform, -0.8f, 0.35f);
		room.effectivityText = text("EffectivityText", menu.transform, -0.8f, 0.25f);
		room.passedDistanceText = text("PassedDistanceText", menu.transform, -0.8f, 0.15f);
		room.distanceUnitText = text("DistanceUnitText", menu.transform, -0.6f, 0.15f);
		room.totalSoldAnimalsText = text("TotalSoldAnimalsText", menu.transform, -0.8f, 0.05f);
		room.timePlayingText = text("TimePlayingText", menu.transform, -0.8f, -0.05f);
		// The save and enter buttons share one position.
		room.saveButton = button("SaveButton", menu.transform, 0.6f, -0.4f);
		room.letMeInButton = button("MyRoomMenu_EnterButton", menu.transform, 0.6f, -0.4f);
		button("MyRoomMenu_WeaponsButton", menu.transform, 0.6f, 0.3f);
		button("MyRoomMenu_MapButton", menu.transform, 0.6f, 0.15f);
		button("MyRoomMenu_SettingsButton", menu.transform, 0.6f, 0f);
		// In the main menu the room leads to the hunt season; in the hunt it gets a back button
		// instead.
		if (inMainMenu) {
			button("MyRoomMenu_HuntSeasonButton", menu.transform, 0.6f, -0.2f);
		} else {
			backButton(menu);
		}
		// The same order names the head icons (boarHead, wolfHead, pigeonHead) and places the icon
		// renderers at x -0.3, -0.1 and 0.1.
		room.animals = new[] { "boar", "wolf", "pigeon" };
		room.animalsHeadIcons = room.animals.Select(a => (Texture)texture(a + "Head")).ToArray();
		room.animalLockIcon = texture("lock");
		room.animalsIconRenderer = room.animals.Select((a, i) => {
			AnimalIconRendererScript icon = add<AnimalIconRendererScript>(make("AnimalIcon" + i, menu.transform, -0.3f + i * 0.2f, -0.3f));
			icon.iconRenderer = add<MeshRenderer>(icon.gameObject);
			icon.countText = text("AnimalCount" + i, icon.transform, 0, -0.08f);
			return icon;
		}).ToArray();
		return menu;
	}

	/// <summary>
	/// One inactive model per weapon, named after it and in Weapons order, so list index i is
	/// weapon i.
	/// </summary>
	static void weaponModels(Transform parent, List<GameObject> list)
	{
		foreach (Weapon weapon in Weapons.instance.getWeapons()) {
			list.Add(hidden(weapon.name, parent));
		}
	}

	static GameObject weaponsMenu(Transform parent, string name)
	{
		GameObject menu = hidden(name, parent);
		WeaponSelectorScript selector = add<WeaponSelectorScript>(menu);
		selector.leftArrow = button("WeaponSelector_LeftArrowButton", menu.transform, -0.8f, 0.1f);
		selector.rightArrow = button("WeaponSelector_RightArrowButton", menu.transform, 0.8f, 0.1f);
		button("WeaponSelector_PlayButton", menu.transform, 0.75f, -0.4f);
		backButton(menu);

		WeaponViewerScript viewer = add<WeaponViewerScript>(make("WeaponViewer", menu.transform));
		viewer.weaponName = text("WeaponName", viewer.transform, 0, 0.4f);
		viewer.weaponPrice = text("WeaponPrice", viewer.transform, 0, 0.33f);
		viewer.weaponClipSize = text("WeaponClipSize", viewer.transform, 0, 0.26f);
		viewer.weaponContainer = make("WeaponContainer", viewer.transform, 0, 0.1f);
		viewer.WeaponList = new List<GameObject>();
		weaponModels(viewer.weaponContainer.transform, viewer.WeaponList);
		// The left and right positions lie 0.5 either side of the default, at the container's
		// height.
		viewer.defaultPosition = new Vector3(0, 0.1f, 0);
		viewer.rightPosition = new Vector3(0.5f, 0.1f, 0);
		viewer.leftPosition = new Vector3(-0.5f, 0.1f, 0);
		viewer.unsetpos = 0.1f;
		selector.viewer = viewer;

		WeaponSliderScript slider = add<WeaponSliderScript>(make("WeaponSlider", menu.transform, 0, -0.25f));
		slider.ordinaryScale = Vector3.one * 0.05f;
		slider.nearScale = Vector3.one * 0.06f;
		slider.currentScale = Vector3.one * 0.07f;
		// One slide per weapon at x = (i - 3) * 0.07: slide 0 sits at -0.21 and slide 3 at the
		// centre.
		slider.slideList = Enumerable.Range(0, Weapons.instance.getWeapons().Count).Select(i => {
			// The box is 1 by 1, but the scale below makes it 0.05 across.
			GameObject slide = button("WeaponSlide" + i, slider.transform, (i - 3) * 0.07f, 0, 1, 1);
			slide.transform.localScale = slider.ordinaryScale;
			return slide;
		}).ToList();
		selector.slider = slider;
		return menu;
	}

	static GameObject settingsMenu(Transform parent, string name)
	{
		GameObject menu = hidden(name, parent);
		SettingsMenuScript settings = add<SettingsMenuScript>(menu);
		// The TextMesh sits on the button itself, so the setting's label and its touch box are one
		// object.
		settings.realDays = button("SettingsMenu_RealDaysButton", menu.transform, -0.6f, 0.3f).AddComponent<TextMesh>();
		settings.fastDays = button("SettingsMenu_FastDaysButton", menu.transform, -0.2f, 0.3f).AddComponent<TextMesh>();
		settings.day = button("SettingsMenu_DayButton", menu.transform, 0.2f, 0.3f).AddComponent<TextMesh>();
		settings.night = button("SettingsMenu_NightButton", menu.transform, 0.6f, 0.3f).AddComponent<TextMesh>();
		// The icon is a child of the sound button, so it moves and hides with it.
		settings.soundDisabledIcon = make("SoundDisabledIcon", button("SettingsMenu_SoundButton", menu.transform, -0.6f, 0.1f).transform);
		// The slider's own transform is its background; its length of 0.6 matches the hit box
		// width.
		SensitivityValueSlider sensitivity = add<SensitivityValueSlider>(button("SensitivitySlider", menu.transform, 0.2f, 0.1f, 0.6f, 0.06f));
		sensitivity.background = sensitivity.transform;
		sensitivity.knob = make("SensitivityKnob", sensitivity.transform).transform;
		sensitivity.length = 0.6f;
		backButton(menu);
		return menu;
	}

	/// <summary>The two widgets that no menu script owns: a check box and a value slider.</summary>
	static void widgets(GameObject menu)
	{
		CheckBoxScript check = add<CheckBoxScript>(button("SettingsMenu_CheckBox", menu.transform, -0.6f, -0.15f, 0.06f, 0.06f));
		check.checkBoxBackground = check.transform;
		check.checkBoxMark = make("CheckMark", check.transform);
		check.valueText = text("CheckBoxText", check.transform, 0.1f, 0);
		check.trueValue = "ON";
		check.falseValue = "OFF";
		// The range runs from 0 to 10 with 5 as default, multiplied by 100 and shown in the money
		// format.
		SliderScript slider = add<SliderScript>(button("SettingsMenu_Slider", menu.transform, 0.2f, -0.15f, 0.6f, 0.06f));
		slider.sliderBackground = slider.transform;
		slider.sliderKnob = make("SliderKnob", slider.transform).transform;
		slider.valueText = text("SliderText", slider.transform, 0.4f, 0);
		slider.range = new Vector2(0, 10);
		slider.defaultValue = 5;
		slider.multiplyBy = 100;
		slider.sliderLenght = 0.6f;
		// Empty, so there are no named values to show.
		slider.valueNames = new string[0];
		slider.valueFormat = "money";
	}

	static GameObject mapMenu(Transform parent, string name)
	{
		GameObject menu = hidden(name, parent);
		add<BigMapPlayerScript>(make("MapPlayerMarker", menu.transform));
		backButton(menu);
		return menu;
	}

	/// <summary>
	/// The only text set at build time, so Host.show lists it only once the menu is shown.
	/// </summary>
	static void loadingMenu(Transform parent) { text("LoadingText", hidden("LoadingMenu", parent).transform, 0, 0, "Loading..."); }

	// ---------- the main menu ----------

	static void mainMenu()
	{
		uiCamera();
		soundEffects();
		Transform root = canvas("MainMenu");
		// The popup built here is the one the controller shows.
		add<MainMenuController>(root.gameObject).infoPopup = infoPopup();
		myRoom(root, "MyRoom", true);
		GameObject weapons = weaponsMenu(root, "Weapons");
		// Starts with an empty slide list, 0.1 below the weapons menu's origin.
		SliderViewerScript slides = add<SliderViewerScript>(make("WeaponSlides", weapons.transform, 0, -0.1f));
		slides.slideList = new List<GameObject>();
		weaponModels(slides.transform, new List<GameObject>());
		// Read after make has placed it, so the default is (0, -0.1, 0).
		slides.defaultPosition = slides.transform.localPosition;
		slides.unsetpos = 0.1f;
		widgets(settingsMenu(root, "Settings"));
		mapMenu(root, "Map");
		loadingMenu(root);
	}

	// ---------- the hunt ----------

	static void gameWorld()
	{
		// The hunt's UI camera also carries the event handler.
		add<GamePlayEventHandler>(uiCamera());
		soundEffects();
		add<EcosystemScript>(make("Ecosystem"));
		Transform root = canvas("GameMenu");
		// hud fills this controller's fields, so it must run before anything reads them.
		GameMenuController menus = add<GameMenuController>(root.gameObject);
		hud(root, menus);
		pauseMenu(root);
		deathMenu(root);
		winMenu(root);
		backButton(weaponsMenu(root, "WeaponsMenu"));
		mapMenu(root, "MapMenu");
		settingsMenu(root, "SettingsMenu");
		myRoom(root, "HomeMenu", false);
		backButton(hidden("MarketMenu", root));
		loadingMenu(root);
		// PaymentController shows its message through the main menu's popup, during a hunt too.
		add<MainMenuController>(make("Popups")).infoPopup = infoPopup();
		player();
		world();
	}

	static void hud(Transform root, GameMenuController menus)
	{
		Transform ui = make("UI", root).transform;
		button("PauseButton", ui, 0.85f, 0.45f);
		button("ScopeButton", ui, 0.85f, 0.25f);
		button("BinokularsButton", ui, 0.85f, 0.1f);
		button("ShootButton", ui, 0.75f, -0.3f, 0.2f, 0.2f);
		button("ReloadButton", ui, 0.45f, -0.45f);
		// Jump and sit hang under this block, so showing or hiding it switches both.
		menus.actionBlock = make("ActionBlock", ui);
		button("JumpButton", menus.actionBlock.transform, 0.45f, -0.25f);
		button("SitStandButton", menus.actionBlock.transform, 0.2f, -0.45f);
		// Behind the buttons, so that they take the touches that begin on them.
		button("LookPad", ui, 0.4f, 0, 1.2f, 1.1f).transform.localPosition = new Vector3(0.4f, 0, 0.05f);

		// The joystick is both a touch box and the controller's joystick object; its stick is a
		// child scaled to 0.1.
		menus.joystick = button("ButtonJoystick", ui, -0.7f, -0.3f, 0.3f, 0.3f);
		JoystickHandler joystick = add<JoystickHandler>(menus.joystick);
		joystick.stickTransform = make("Stick", joystick.transform).transform;
		joystick.stickTransform.localScale = Vector3.one * 0.1f;
		// Starts hidden; the controller reaches it through zoomSlider.
		GameObject zoom = button("ZoomSlider", ui, -0.6f, -0.3f, 0.6f, 0.06f);
		zoom.SetActive(false);
		menus.zoomSlider = add<ZoomValueSlider>(zoom);
		menus.zoomSlider.background = zoom.transform;
		menus.zoomSlider.knob = make("ZoomKnob", zoom.transform).transform;
		menus.zoomSlider.length = 0.6f;

		menus.clip = text("ClipText", ui, 0.55f, -0.1f);
		menus.ammo = text("AmmoText", ui, 0.7f, -0.1f);
		menus.corpseCountText = text("CorpseCount", ui, -0.85f, 0.3f);
		menus.killsCountText = text("KillsCount", ui, -0.85f, 0.2f);
		menus.hintsScript = add<HintsBarScript>(text("Hint", ui, 0, 0.3f).gameObject);
		menus.healthBar = add<HealthBarScript>(make("HealthBar", ui, -0.85f, 0.45f));
		menus.healthBar.healthProgressBar = add<ProgressBarIconicScript>(menus.healthBar.gameObject);
		menus.healthBar.healthProgressBar.bar = make("HealthBarFill", menus.healthBar.transform).transform;
		menus.scope = renderer("Scope", ui);
		menus.scope.enabled = false;
		menus.binokulars = renderer("Binokulars", ui);
		menus.binokulars.enabled = false;
		// The money text is a child of ui, not of PlayerInfo.
		add<PlayerInfoScript>(make("PlayerInfo", ui)).money = text("PlayerMoney", ui, -0.5f, 0.45f);

		// On the menus' root, with the timer and the clock both at (0, 0.45); each has its text
		// and shadow text at one spot.
		DayTimeActivatorScript clock = add<DayTimeActivatorScript>(root.gameObject);
		TimerScript timer = add<TimerScript>(make("Timer", ui, 0, 0.45f));
		timer.timerText = text("TimerText", timer.transform, 0, 0);
		timer.shadowText = text("TimerShadow", timer.transform, 0, 0);
		clock.timer = timer.gameObject;
		DayTimeScript dayTime = add<DayTimeScript>(make("DayTime", ui, 0, 0.45f));
		dayTime.timeText = text("DayTimeText", dayTime.transform, 0, 0);
		dayTime.shadowText = text("DayTimeShadow", dayTime.transform, 0, 0);
		clock.dayTime = dayTime.gameObject;

		// On the menus' root, so that it runs while the home room is open too; its panels stay in the HUD.
		PanelController panel = add<PanelController>(root.gameObject);
		Transform panels = make("Panels", ui).transform;
		menus.panel = panel;
		panel.grabCorpsePanel = make("GrabCorpsePanel", panels);
		button("GrabCorpseButton", panel.grabCorpsePanel.transform, 0, -0.2f);
		panel.marketPositionPanel = make("MarketPanel", panels);
		Transform market = panel.marketPositionPanel.transform;
		panel.marketTotalPriceText = text("MarketTotal", market, 0, 0.15f);
		panel.marketGetPriceText = text("MarketGet", market, 0, 0.1f);
		panel.marketPanelInfoLeftText = text("MarketInfoLeft", market, -0.2f, 0.05f);
		panel.marketPanelInfoRightText = text("MarketInfoRight", market, 0.2f, 0.05f);
		button("SellAllButton", market, -0.1f, -0.1f);
		button("EnterMarketButton", market, 0.1f, -0.1f);
		panel.homePositionPanel = make("HomePanel", panels);
		panel.homeOwnedPanelCost = text("HomeCost", panel.homePositionPanel.transform, 0, 0.1f);
		button("BuyButton", panel.homePositionPanel.transform, 0, -0.1f);
		panel.homeOwnedPositionPanel = make("HomeOwnedPanel", panels);
		// A second SaveButton in the hunt; Find returns whichever one is active.
		button("SaveButton", panel.homeOwnedPositionPanel.transform, -0.1f, -0.1f);
		button("EnterHomeButton", panel.homeOwnedPositionPanel.transform, 0.1f, -0.1f);
	}

	/// <summary>
	/// Buttons are named menu_button and stacked from y 0.2 down by 0.12: PauseMenu_ResumeButton at
	/// 0.2, its RestartButton at 0.08, down to SettingsMenuButton at -0.28.
	/// </summary>
	static GameObject menuWithButtons(Transform root, string name, params string[] buttons)
	{
		GameObject menu = hidden(name, root);
		for (int i = 0; i < buttons.Length; i++) {
			button(name + "_" + buttons[i], menu.transform, 0, 0.2f - i * 0.12f);
		}
		return menu;
	}

	static void pauseMenu(Transform root)
	{
		PauseMenuScript pause = add<PauseMenuScript>(menuWithButtons(root, "PauseMenu", "ResumeButton", "RestartButton", "MainMenuButton", "MapMenuButton", "SettingsMenuButton"));
		pause.titleText = text("PauseTitle", pause.transform, 0, 0.45f);
		pause.descriptionText = text("PauseDescription", pause.transform, 0, 0.35f);
	}

	static void deathMenu(Transform root)
	{
		DeathMenuScript death = add<DeathMenuScript>(menuWithButtons(root, "DeathMenu", "RestartButton", "MainMenuButton"));
		death.gameOverReasonText = text("GameOverReason", death.transform, 0, 0.4f);
	}

	static void winMenu(Transform root)
	{
		WinMenuScript win = add<WinMenuScript>(menuWithButtons(root, "WinMenu", "MainMenuButton"));
		win.killsToWinText = text("KillsToWin", win.transform, 0, 0.4f);
		win.prizeMoneyText = text("PrizeMoney", win.transform, 0, 0.3f);
	}

	static void player()
	{
		// Starts at GameManager's default position with the Player tag and layer; the water
		// damages the Player tag.
		GameObject go = make("Player", null, GameManager.instance.defaultPlayerPosition.x, GameManager.instance.defaultPlayerPosition.y, GameManager.instance.defaultPlayerPosition.z);
		go.tag = "Player";
		go.layer = LayerMask.NameToLayer("Player");
		add<CharacterController>(go);
		FPSController fps = add<FPSController>(go);
		WeaponHandlerScript weapons = add<WeaponHandlerScript>(go);
		add<PlayerScript>(go);
		// The eyes are 0.8 above the origin; the weapon camera follows them, and the held weapon
		// sits at (0.2, -0.2, 0.5) in front of it.
		fps.FPSCamera = add<Camera>(make("FPSCamera", go.transform, 0, 0.8f, 0));
		weapons.weaponCamera = add<Camera>(make("WeaponCamera", fps.FPSCamera.transform));
		weapons.parentTransform = make("WeaponHolder", weapons.weaponCamera.transform, 0.2f, -0.2f, 0.5f).transform;
	}

	/// <summary>Everything within a walk of the player's default position (-1089, 0, -1096).</summary>
	static void world()
	{
		// 20 units ahead on z of the player's start, a 6-unit trigger tagged Market.
		trigger(make("Market", null, -1089, 0, -1076), 6f).gameObject.tag = "Market";

		// 20 units along +x, a 4-unit trigger for the home spot.
		GameObject home = make("HomeSpot", null, -1069, 0, -1096);
		trigger(home, 4f);
		add<Animator>(home);
		HomePositionScript spot = add<HomePositionScript>(home);
		spot.bottom = renderer("Bottom", home.transform);
		spot.light = renderer("Light", home.transform);
		spot.iconSide1 = renderer("IconSide1", home.transform);
		spot.iconSide2 = renderer("IconSide2", home.transform);
		spot.activeBottom = texture("activeBottom");
		spot.activeLight = texture("activeLight");
		spot.activeIconSide = texture("activeIconSide");
		spot.inactiveBottom = texture("inactiveBottom");
		spot.inactiveLight = texture("inactiveLight");
		spot.inactiveIconSide = texture("inactiveIconSide");

		// 20 units along -x.
		GameObject water = make("Water", null, -1109, 0, -1096);
		trigger(water, 8f).size = new Vector3(8, 4, 8);
		FluidSurfaceScript fluid = add<FluidSurfaceScript>(water);
		// 10 damage at frequency 1 to Player and Enemy tags.
		fluid.damage = 10;
		fluid.damageFrequency = 1;
		fluid.damageTags = new List<string> { "Player", "Enemy" };
		fluid.deathTags = new List<string> { "EnemyHead" };

		// 150 units ahead on z with up to 8 boars and wolves; the bird spawner is 150 units along
		// +x with up to 4 pigeons.
		spawner("GroundSpawner", new Vector3(-1089, 0, -946), new[] { boar, wolf }, 8);
		spawner("BirdSpawner", new Vector3(-939, 0, -1096), new[] { pigeon }, 4).speedNoise = 20;

		// 10 units either side of the start in x, 10 behind it in z.
		targetPoint("TargetPointA", -1079);
		targetPoint("TargetPointB", -1099);

		GameObject sun = make("Sun");
		SunLightScript sunLight = add<SunLightScript>(sun);
		sunLight.sun = add<Light>(sun);
		sunLight.sun.flare = new Flare { name = "sunFlare" };
		// Four skyboxes in the order night, morning, day, evening.
		sunLight.skyBoxeMaterials = new[] { material("nightSky"), material("morningSky"), material("daySky"), material("eveningSky") };

		GameObject ambient = make("AmbientSound", null, -1089, 0, -1086);
		add<AudioSource>(ambient);
		AmbientSoundsScript sounds = add<AmbientSoundsScript>(ambient);
		sounds.sounds = new[] { clip("birdsSinging") };
		// Birdsong plays at frequency 10 from hour 5 to hour 21.
		sounds.frequency = 10;
		sounds.startHour = 5;
		sounds.endHour = 21;

		// The radar prefab is the asset made in register.
		add<RadarLoaderScript>(make("RadarLoader")).huntSeasonRadarPrefab = radar;
	}

	static BornScript spawner(string name, Vector3 position, GameObject[] characters, int limit)
	{
		BornScript born = add<BornScript>(make(name, null, position.x, position.y, position.z));
		born.characters = characters;
		born.animalLimit = limit;
		// Births between 1 and 4 and a birth radius of 10 by 10.
		born.bornFrequency = new Vector2(1, 4);
		born.bornRadius = new Vector2(10, 10);
		// Every field of these new parameter sets is zero, so each animal keeps its own timing and
		// radii.
		born.animalTimingParams = new AbstractAnimalScript.Timing();
		born.animalRadiusParams = new AbstractAnimalScript.Radius();
		return born;
	}

	static void targetPoint(string name, float x)
	{
		GameObject go = make(name, null, x, 0, -1106);
		trigger(go, 2f);
		EnemyTargetPosition target = add<EnemyTargetPosition>(go);
		// A smoke particle child; the shared explosion prefab is given to the target point.
		target.smokeFx = add<ParticleSystem>(make("Smoke", go.transform));
		target.explosionPrefab = explosion;
	}
}
