/*
 * Handles the weapon menu's arrow, slide and play buttons. Browsing updates currentWeaponIndex and
 * pushes it to the viewer and the slider. Play buys the weapon if needed and records it as
 * selected. It then loads the game scene from the main menu, or swaps the player's weapon in place
 * during gameplay.
 */
using UnityEngine;

public class WeaponSelectorScript : MonoBehaviour
{

    public GameObject leftArrow;
    public GameObject rightArrow;
    public WeaponSliderScript slider;
    public WeaponViewerScript viewer;
    private int weaponCount;
    /// <summary>
    /// Starts at 3, the same start index WeaponSliderScript and WeaponViewerScript use, so all
    /// three agree before the first click.
    /// </summary>
    private int currentWeaponIndex = 3;
    private float tuchMoveLength;

    // Use this for initialization
    void Start()
    {
        weaponCount = Weapons.instance.getWeapons().Count;
    }

    // Update is called once per frame
    void Update()
    {
		string menuAction = InputManager.clickedButton;
		switch ( menuAction )
		{
		case "WeaponSelector_RightArrowButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			// Wraps around: with 5 weapons, index 4 goes to 0, and the left arrow takes 0 to 4.
			currentWeaponIndex = (currentWeaponIndex < weaponCount - 1) ? currentWeaponIndex + 1 : 0;
			viewer.newWeaponIndex = currentWeaponIndex;
			slider.setCurretnPosition(currentWeaponIndex);
			SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);

            break;

        case "WeaponSelector_LeftArrowButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			currentWeaponIndex = (currentWeaponIndex > 0) ? currentWeaponIndex - 1 : weaponCount - 1;
			viewer.newWeaponIndex = currentWeaponIndex;
			slider.setCurretnPosition(currentWeaponIndex);
			Debug.Log("sdfgdsafg");
			SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);

            break;
		case "WeaponSelector_PlayButton":
			InputManager.clickedButton = null;
			Weapon weapon = Weapons.instance.getByIndex(currentWeaponIndex);
			if ( weapon.isBought == 0 )
			{
				// Read before Pay, because a successful Pay lowers the balance.
				bool enoughMoney = PlayerModel.instance.haveEnoughMoney(weapon.price);
				new PaymentController { money = weapon.price }.Pay(weapon.name);
				// If the balance was too low, Pay only played the fail sound, and nothing is
				// selected or loaded.
				if ( !enoughMoney ) break;
				weapon.isBought = 1;
			}
			GameManager.instance.setSelectedWeaponId(weapon.id);
			if ( GameManager.instance.isInMainMenu() )
			{
				MenuController<MainMenuController>.instance.openNextMenu("LoadingMenu");
				SceneLoaderScript.loadSceneAsync(GameSettings.instance.gameScene);
			}
			else
			{
				PlayerScript.instance.GetComponent<WeaponHandlerScript>().loadWeaponById(weapon.id);
				MenuController<GameMenuController>.instance.openNextMenu("UI");
			}
			break;
		default:
			if ( menuAction != null && menuAction.StartsWith( "WeaponSlide" ) )
			{
				InputManager.clickedButton = null;
				// Only the last character is parsed, so slide names must end in a single digit;
				// for example, "WeaponSlide4" selects index 4.
				currentWeaponIndex = int.Parse ( menuAction.Substring(menuAction.Length - 1 , 1) );
				viewer.newWeaponIndex = currentWeaponIndex;
				slider.setCurretnPosition(currentWeaponIndex);
			}
			break;
		}
        
    }
}
