/*
 * Settings menu that previews each time mode's clock and handles the sound and time-mode buttons.
 * The always-night and always-day values are read once in Awake, while the real and fast values
 * are re-read every frame. All four are formatted into their labels before any click is handled. A
 * clicked button is consumed by setting InputManager.clickedButton to null, and the choice is
 * saved through GameSettings.
 */
using UnityEngine;

public class SettingsMenuScript : MonoBehaviour 
{
	public TextMesh realDays;
	public TextMesh night;
	public TextMesh day;
	public TextMesh fastDays;

	public GameObject soundDisabledIcon;

	private float realDaysParam;
	private float nightParam;
	private float dayParam;
	private float fastDayParam;

	void Awake ( )
	{
		nightParam = DayTimeModel.instance.getDayTimeCustomParameter( GameSettings.TimeMode.ALWAYS_NIGHT );
		dayParam = DayTimeModel.instance.getDayTimeCustomParameter( GameSettings.TimeMode.ALWAYS_DAY );
	}

	void OnEnable ( )
	{
		// Reading the setting also applies the stored volume, so the icon and the audio agree when
		// the menu opens.
		toogleAudioEnabled( GameSettings.instance.getSettingAudioEnabled() == 1 ? true : false );
	}
	
	// Update is called once per frame
	void Update () 
	{
		realDaysParam = DayTimeModel.instance.getDayTimeCustomParameter( GameSettings.TimeMode.REAL );
		fastDayParam = DayTimeModel.instance.getDayTimeCustomParameter( GameSettings.TimeMode.FAST_DAYS );
		
		realDays.text = DayTimeModel.instance.getFullTimeString(realDaysParam);
		night.text = DayTimeModel.instance.getFullTimeString(nightParam);
		day.text = DayTimeModel.instance.getFullTimeString(dayParam);
		fastDays.text = DayTimeModel.instance.getFullTimeString(fastDayParam);
		
		// Labels refresh even on frames with no click, because this return comes after them.
		if( InputManager.clickedButton == null)
		{
			return;
		}

		switch ( InputManager.clickedButton )
		{
		case "SettingsMenu_SoundButton":
			InputManager.clickedButton = null; // without it will re-open weapon menu immediatly after switching to gameplay (weapons are part of UI in gameplay)
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			// Toggle: a stored 1 becomes 0 and shows the icon; any other value becomes 1.
			if ( GameSettings.instance.getSettingAudioEnabled() == 1 )
			{
				GameSettings.instance.setSettingAudioEnabled(0);
				toogleAudioEnabled( false );
			}
			else
			{
				GameSettings.instance.setSettingAudioEnabled(1);
				toogleAudioEnabled( true );
			}
			break;
		case "SettingsMenu_RealDaysButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			GameSettings.instance.setTimeMode(GameSettings.TimeMode.REAL);
			break;
		case "SettingsMenu_FastDaysButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			GameSettings.instance.setTimeMode(GameSettings.TimeMode.FAST_DAYS);
			break;
		case "SettingsMenu_DayButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			GameSettings.instance.setTimeMode(GameSettings.TimeMode.ALWAYS_DAY);
			break;
		case "SettingsMenu_NightButton":
			InputManager.clickedButton = null;
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
			GameSettings.instance.setTimeMode(GameSettings.TimeMode.ALWAYS_NIGHT);
			break;
		default:
			break;
		}
	}

	private void toogleAudioEnabled ( bool state )
	{
		// The icon is visible only while sound is off.
		soundDisabledIcon.SetActive(!state);
	}
}
