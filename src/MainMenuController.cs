using UnityEngine;

/// <summary>
/// Main menu scene: "MyRoom", "Weapons", "Settings", "Map", "LoadingMenu".
/// </summary>
public class MainMenuController : MenuController<MainMenuController>
{
	public InfoPopupScript infoPopup;

	void Update()
	{
		if (InputManager.clickedButton == "BackButton")
		{
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			openNextMenu("MyRoom");
		}
	}
}
