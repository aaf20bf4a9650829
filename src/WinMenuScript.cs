/*
 * Shows the hunt-season prize when the win menu opens, credits it to the player and routes its two
 * buttons.
 */
using UnityEngine;

public class WinMenuScript : MonoBehaviour {

	public TextMesh killsToWinText;
	public TextMesh prizeMoneyText;
	
	void Update() {
		// Both buttons clear the click, show the loading menu and load the menu scene.
		if(InputManager.clickedButton == null) {
			return;
		}
		
		switch(InputManager.clickedButton) {
		case "WinMenu_MainMenuButton":
			InputManager.clickedButton = null;
			MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
			SceneLoaderScript.loadSceneAsync(GameSettings.instance.menuScene);
			break;
		case "WinMenu_CheckButton":
			InputManager.clickedButton = null;
			MenuController<GameMenuController>.instance.openNextMenu("LoadingMenu", true);
			SceneLoaderScript.loadSceneAsync(GameSettings.instance.menuScene);
			break;
		}
	}

	void OnEnable() {
		// With no prize money, the texts are left unchanged and nothing is credited.
		if(HuntSeasonManager.instance.getHuntSeason().prizeMoney > 0) {
			killsToWinText.text = HuntSeasonManager.instance.getHuntSeason().killsToWin.ToString();
			prizeMoneyText.text = HuntSeasonManager.instance.getHuntSeason().prizeMoney.ToString() + "$";

			// The money is added on each enable of this menu.
			PlayerModel.instance.addMoney(HuntSeasonManager.instance.getHuntSeason().prizeMoney);

			// The rating dialog is delayed by 1 second and shown only while rating is not done.
			Invoke("showRatingDialog", 1.0f);
		}
	}

	void showRatingDialog() {
		if(!RateUsUtil.isRatingDone()) {
			RateUsUtil.showDialog();
		}
	}
}
