/*
 * Shows the game-over screen and routes its buttons. The static setDeathReason stores a message
 * for the reason, and OnEnable copies it into the text mesh, so it must be called before the menu
 * is enabled. Update then watches the shared InputManager.clickedButton for this menu's buttons.
 */
using UnityEngine;

public class DeathMenuScript : MonoBehaviour {
	
	public TextMesh gameOverReasonText;
	/// <summary>
	/// Static, so the message outlives the menu object and any scene restart; a reason with no
	/// matching branch below leaves the previous message in place.
	/// </summary>
	private static string deathReasonText = string.Empty;
	
	void OnEnable() {
		gameOverReasonText.text = deathReasonText; 
	}
	
	void Update() {

		if(InputManager.clickedButton == null) {
			return;
		}

		// Each case clears clickedButton first so no other reader of the shared field acts on the
		// same click, then shows the loading menu before leaving or reloading the scene.
		switch(InputManager.clickedButton) {
			case "DeathMenu_MainMenuButton":
				InputManager.clickedButton = null;
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				SceneLoaderScript.loadSceneAsync(GameSettings.instance.menuScene);
				break;
			case "DeathMenu_RestartButton":
				InputManager.clickedButton = null;
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				SceneLoaderScript.restartScene();
				break;
			case "DeathMenu_TryAgainButton":
				InputManager.clickedButton = null;
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				SceneLoaderScript.restartScene();
				break;
			case "DeathMenu_RefreshButton":
				InputManager.clickedButton = null;
				MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
				// The corpse count bar is refreshed from the inventory before the scene restarts.
				MenuController<GameMenuController>.instance.refreshCorpseCountBar(PlayerModel.instance.inventory.animals.Count);
				SceneLoaderScript.restartScene();
				break;
		}
	}
	
	public static void setDeathReason(GameManager.GameOverReason reason) {
		
		if(reason == GameManager.GameOverReason.Death) {
			deathReasonText = "YOU ARE DEAD";
		} else if (reason == GameManager.GameOverReason.Time) {
			deathReasonText = "TIME PASSED";
		} else if (reason == GameManager.GameOverReason.Sink) {
			deathReasonText = "YOU SINKED IN THE WATER";
		} else if (reason == GameManager.GameOverReason.Fall) {
			deathReasonText = "You fall from to high";
		}
	}
}
