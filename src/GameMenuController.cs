using UnityEngine;

/// <summary>
/// The hunt's HUD ("UI") and menus; the pause menu pauses the timers, and the map and settings
/// opened from it keep that pause until "UI" opens again.
/// </summary>
public class GameMenuController : MenuController<GameMenuController>
{
	public enum ZoomMode { NONE, SCOPE, BINOKULARS }

	public ZoomMode zoomMode = ZoomMode.NONE;
	public PanelController panel;
	public HealthBarScript healthBar;
	public HintsBarScript hintsScript;
	public MeshRenderer scope;
	public MeshRenderer binokulars;
	public TextMesh clip;
	public TextMesh ammo;
	public TextMesh corpseCountText;
	public TextMesh killsCountText;
	public GameObject joystick;
	public ZoomValueSlider zoomSlider;
	/// <summary>
	/// HUD buttons hidden while zoomed.
	/// </summary>
	public GameObject actionBlock;

	const float startZoom = 50f;

	void Update()
	{
		switch (InputManager.clickedButton)
		{
		case "PauseButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			openNextMenu("PauseMenu");
			break;
		case "ScopeButton":
			InputManager.clickedButton = null;
			toogleZoomState(zoomMode == ZoomMode.SCOPE ? ZoomMode.NONE : ZoomMode.SCOPE);
			break;
		case "BinokularsButton":
			InputManager.clickedButton = null;
			toogleZoomState(zoomMode == ZoomMode.BINOKULARS ? ZoomMode.NONE : ZoomMode.BINOKULARS);
			break;
		case "BackButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			openNextMenu("UI");
			break;
		}
	}

	public override void openNextMenu(string name, bool closeCurrent = true)
	{
		base.openNextMenu(name, closeCurrent);
		if (name == "UI")
		{
			TimerUtil.release();
		}
		else
		{
			if (name == "PauseMenu")
			{
				TimerUtil.paused = true;
			}
			// The HUD that drives them is hidden now, so the player stops.
			InputManager.moveDirection = InputManager.lookDirection = Vector2.zero;
		}
	}

	// Leaving the hunt leaves no pause behind, so the next scene runs at full speed.
	void OnDestroy()
	{
		TimerUtil.release();
	}

	public void showHint(string hint)
	{
		hintsScript.show(hint);
	}

	public void refreshCorpseCountBar(int count)
	{
		corpseCountText.text = count.ToString();
	}

	public void refreshKillsCountBar(string text)
	{
		killsCountText.text = text;
	}

	/// <summary>
	/// The mode is set before the weapon zooms, as WeaponScript.zoom reads it for binoculars.
	/// </summary>
	public void toogleZoomState(ZoomMode mode)
	{
		bool zoomed = mode != ZoomMode.NONE;
		zoomMode = mode;
		zoomSlider.setValue(startZoom);
		showZoomSlider(zoomed);
		showJoystick(!zoomed);
		toggleActionBlock(!zoomed);
		PlayerScript.instance.GetComponent<WeaponHandlerScript>().zoom(zoomed ? startZoom : 0f);
	}

	public void toggleActionBlock(bool state)
	{
		actionBlock.SetActive(state);
	}

	public void showJoystick(bool state)
	{
		joystick.SetActive(state);
		if (!state)
		{
			InputManager.moveDirection = InputManager.lookDirection = Vector2.zero;
		}
	}

	public void showZoomSlider(bool state)
	{
		zoomSlider.gameObject.SetActive(state);
	}

	public void openWinMenu()
	{
		openNextMenu("WinMenu");
	}

	public void openDeathMenu()
	{
		openNextMenu("DeathMenu");
	}
}
