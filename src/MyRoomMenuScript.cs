using UnityEngine;

public class MyRoomMenuScript : MonoBehaviour 
{
	
	public TextMesh moneyText;
	public TextMesh rankText;
	public TextMesh totalSoldAnimalsText;
	public TextMesh timePlayingText;
	public TextMesh effectivityText;
	public TextMesh passedDistanceText;
	public TextMesh distanceUnitText;

	public GameObject saveButton;
	public GameObject letMeInButton;

	public string [] animals;
	public AnimalIconRendererScript [] animalsIconRenderer;
	public Texture [] animalsHeadIcons;

	public Texture animalLockIcon;

	void OnEnable ( )
	{
		moneyText.text = PlayerModel.instance.money.ToString();
		rankText.text = PlayerModel.instance.rank.ToString();
		int killsCount = Preffs.getPlayerKillsCount();
		// Sold count over kill count as a whole percent, truncated toward zero; 3 sold of 4 kills
		// shows "75%". With no kills it shows "0%" rather than dividing by zero.
		effectivityText.text = ( killsCount > 0 ? (int) ( (( float ) PlayerModel.instance.getTotalSoldAnimalsCount() / killsCount)*100) : 0 ) + "%";
		// Distance is converted and rounded, while the unit label below follows the speed setting,
		// so the two must agree on what KMH means.
		passedDistanceText.text =  Mathf.RoundToInt( UnitConverter.distanceTo(PlayerModel.instance.passedDistance) ).ToString();
		if ( GameSettings.instance.getSpeedType() == GameSettings.SpeedType.KMH )
		{
			distanceUnitText.text = "KM";
		}
		else
		{
			distanceUnitText.text = "Miles";
		}
		totalSoldAnimalsText.text = PlayerModel.instance.getTotalSoldAnimalsCount().ToString();
		timePlayingText.text = DateTimeUtil.getTimestampForHuman( Preffs.getPlayerFirstPlayedAt() );
		// Only one of Save or Let Me In is visible: Let Me In in the main menu, Save during
		// gameplay.
		if ( GameManager.instance.isInMainMenu() )
		{
			saveButton.SetActive (false);
			letMeInButton.SetActive (true);
		}
		else
		{
			saveButton.SetActive (true);
			letMeInButton.SetActive (false);
		}

		refreshSoldAnimals();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( InputManager.clickedButton == null)
		{
			return;
		}

		// Each handled case clears clickedButton before acting, so the same click is not handled
		// again next frame by another menu.
		switch ( InputManager.clickedButton )
		{
		case "MyRoomMenu_WeaponsButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			if ( GameManager.instance.isInMainMenu() )
			{
				MenuController<MainMenuController>.instance.openNextMenu("Weapons");
			}
			else
			{
				MenuController<GameMenuController>.instance.openNextMenu("WeaponsMenu", true);
			}
			break;
		case "MyRoomMenu_MapButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			if ( GameManager.instance.isInMainMenu() )
			{
				MenuController<MainMenuController>.instance.openNextMenu("Map");
			}
			else
			{
				MenuController<GameMenuController>.instance.openNextMenu("MapMenu", true);
			}
			break;
		case "MyRoomMenu_EnterButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			// Entering from the room always starts Free mode and goes through weapon selection
			// first.
			GameManager.instance.gameMode = GameManager.GameMode.Free;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			MenuController<MainMenuController>.instance.openNextMenu("Weapons");
			break;
		case "MyRoomMenu_HuntSeasonButton":
			InputManager.clickedButton = null;
			GameManager.instance.gameMode = GameManager.GameMode.HuntSeason;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			MenuController<MainMenuController>.instance.openNextMenu("Weapons");
			break;
		case "MyRoomMenu_SettingsButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			if ( GameManager.instance.isInMainMenu() )
			{
				MenuController<MainMenuController>.instance.openNextMenu("Settings");
			}
			else
			{
				MenuController<GameMenuController>.instance.openNextMenu("SettingsMenu", true);
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Icons pair with animals by index; renderers beyond the animals array are left untouched, and
	/// animalsHeadIcons must be at least as long as the animals that have sales.
	/// </summary>
	private void refreshSoldAnimals ( )
	{
		for ( int i = 0; i < animalsIconRenderer.Length; ++i )
		{
			if ( i < animals.Length ) 
			{
				// Count is read under the key "sold_count_" plus the animal name; a missing key
				// counts as zero and shows the lock icon.
				int soldCount = PlayerPrefs.GetInt("sold_count_" + animals[i], 0);
				if ( soldCount > 0 )
				{
					animalsIconRenderer[i].setup( soldCount, animalsHeadIcons[i]);
				}
				else
				{
					animalsIconRenderer[i].setLocked( animalLockIcon );
				}
			}
		}
	}
}
