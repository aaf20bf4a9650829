/*
 * Fills the pause menu's title and hint for the current game mode and routes its buttons. OnEnable
 * reads GameManager's mode and goal and, in hunt-season mode, the season's start hint. Update
 * handles clicks through the shared InputManager.clickedButton: each button clears the click,
 * plays a click sound, then opens another menu or loads a scene.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public TextMesh titleText;
	public TextMesh descriptionText;

	void OnEnable() {
		if(GameManager.instance.gameMode == GameManager.GameMode.Free) {
			titleText.text = "Open World Hunt";
			// A goal position other than zero is taken to mean there is a target to reach, so the
			// hint says to go to the market.
			if(GameManager.instance.goalPosition != Vector3.zero) {
				descriptionText.text = "Go to market";
			} else {
				descriptionText.text = "Kill animals and \ngrab their corpses \nto sell in market";
			}
		} else {//HuntSeason
			titleText.text = "Hunt Season";
			descriptionText.text = HuntSeasonManager.instance.getHuntSeason().hintOnStart;
		}
	}

	void Update() {

		// With no click this frame the menu has nothing to do.
		if(InputManager.clickedButton == null) {
			return;
		}

		switch(InputManager.clickedButton) {
			case "PauseMenu_MainMenuButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				// The loading menu is shown before the async scene load starts.
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				SceneLoaderScript.loadSceneAsync(GameSettings.instance.menuScene);
				break;
			case "PauseMenu_MapMenuButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				MenuController<GameMenuController>.instance.openNextMenu("MapMenu", true);
				break;
			case "PauseMenu_SettingsMenuButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				MenuController<GameMenuController>.instance.openNextMenu("SettingsMenu", true);
				break;
			case "PauseMenu_ResumeButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				// Resume and Play both return to the "UI" menu.
				MenuController<GameMenuController>.instance.openNextMenu("UI", true);
				break;
			case "PauseMenu_RestartButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				// Restart also shows the loading menu before reloading the current scene.
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				SceneLoaderScript.restartScene();
				break;
			case "PauseMenu_PlayButton":
				InputManager.clickedButton = null;
				SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
				MenuController<GameMenuController>.instance.openNextMenu("UI", true);
				break;
		}
	}
}
