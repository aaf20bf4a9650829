/*
 * Checks My room and the menus that open from it, staying out of a hunt except for the map marker
 * check. Each test starts on a first run in My room. Tests that seed preferences open the map menu
 * and come back before reading the stats, so that My room shows the new values. Purchases are read
 * from the money, the weapon's isBought flag and the printed sound names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu, its weapons and settings, widgets and map.</summary>
public class MenuTests : Play
{
	[Fact]
	public void MyRoomShowsAFirstRunAndOpensItsMenus()
	{
		// First-run values: 1000 money and zero rank, effectivity, distance and playing time, with
		// kilometres as the unit.
		Assert.Equal("1000", text("MoneyText"));
		Assert.Equal("0", text("RankText"));
		Assert.Equal("0%", text("EffectivityText"));
		Assert.Equal("0", text("PassedDistanceText"));
		Assert.Equal("KM", text("DistanceUnitText"));
		Assert.Equal("0m", text("TimePlayingText"));
		// An animal's icon stays locked until that type has been sold.
		Assert.Equal("lock", find("AnimalIcon0").GetComponent<MeshRenderer>().material.mainTexture.name);
		// Each My room button replaces the room with its menu, and Back brings the room back.
		foreach ((string button, string menu) in new[] { ("MyRoomMenu_WeaponsButton", "Weapons"), ("MyRoomMenu_MapButton", "Map"), ("MyRoomMenu_SettingsButton", "Settings") }) {
			tap(button);
			Assert.True(open(menu));
			Assert.False(open("MyRoom"));
			tap("BackButton");
			Assert.True(open("MyRoom"));
		}
	}

	[Fact]
	public void MyRoomRanksKillsDistanceAndSales()
	{
		Preffs.setPlayerKillsCount(4);
		Preffs.setPlayerPassedDistance(12000);
		PlayerPrefs.SetInt("sold_count_boar", 3);
		PlayerPrefs.SetInt("sold_count_total", 3);
		tap("MyRoomMenu_MapButton");
		tap("BackButton");
		// round(4 / 30) + round(12000 / 5000) = 0 + 2
		Assert.Equal("2", text("RankText"));
		// Effectivity is sold over kills: 3 / 4 = 75 percent.
		Assert.Equal("75%", text("EffectivityText"));
		// 12000 metres shows as 12 kilometres.
		Assert.Equal("12", text("PassedDistanceText"));
		Assert.Equal("3", text("TotalSoldAnimalsText"));
		Assert.Equal("boarHead", find("AnimalIcon0").GetComponent<MeshRenderer>().material.mainTexture.name);
		Assert.Equal("3", text("AnimalCount0"));
		Assert.Equal("lock", find("AnimalIcon1").GetComponent<MeshRenderer>().material.mainTexture.name);

		GameSettings.instance.setSpeedType(GameSettings.SpeedType.MPH);
		tap("MyRoomMenu_MapButton");
		tap("BackButton");
		Assert.Equal("Miles", text("DistanceUnitText"));
		// 12000 / 1609.344 ≈ 7.46 miles, shown as 7.
		Assert.Equal("7", text("PassedDistanceText"));
	}

	[Fact]
	public void WeaponsMenuWrapsTheSelectionAndBuysTheWeaponPlayed()
	{
		tap("MyRoomMenu_WeaponsButton");
		Assert.Equal("AWC G2 :", text("WeaponName"));
		// The right arrow moves on to the pistol; the slide animation needs time to finish before
		// its details show.
		tap("WeaponSelector_RightArrowButton");
		wait(3);
		Assert.Equal("Pistol :", text("WeaponName"));
		Assert.Equal("300$", text("WeaponPrice"));
		Assert.Equal("8", text("WeaponClipSize"));
		Assert.False(find("WeaponContainer").transform.Find("AWC G2").gameObject.activeSelf);
		Assert.Equal(0.21f, find("WeaponSlider").transform.localPosition.x, 3);
		// The selected slide is drawn larger than its neighbour.
		Assert.True(find("WeaponSlide0").transform.localScale.x > find("WeaponSlide1").transform.localScale.x);
		tap("WeaponSelector_LeftArrowButton");
		wait(1);
		Assert.Equal("AWC G2 :", text("WeaponName"));

		// A slide tapped while another is held is the one chosen.
		Host.touch("WeaponSlide0", 0, 0, 1);
		wait(0.1f);
		tap("WeaponSlide1");
		wait(2);
		Assert.Equal("Shotgun :", text("WeaponName"));
		InfoPopupScript popup = MenuController<MainMenuController>.instance.infoPopup;
		// The shotgun costs 800 of the 1000, leaving 200. It is marked bought, and the world loads
		// about two seconds later.
		string output = printed(() => tap("WeaponSelector_PlayButton"));
		Assert.Contains("buySound", output);
		Assert.Equal(200, PlayerModel.instance.money);
		Assert.Equal(1, Weapons.instance.getByName("Shotgun").isBought);
		Assert.Equal("You have bought Shotgun\nfor 800$", popup.infoText.text);
		wait(2);
		Assert.Equal("game_world", SceneLoaderScript.getLoadedSceneName());
		Assert.NotNull(find("Shotgun"));
	}

	[Fact]
	public void AWeaponThatCostsMoreThanTheMoneyIsNeitherPaidNorPlayed()
	{
		tap("MyRoomMenu_WeaponsButton");
		// Slide 2 is the assault rifle, which costs more than the 1000 available.
		tap("WeaponSlide2");
		string output = printed(() => tap("WeaponSelector_PlayButton"));
		wait(0.5f);
		Assert.Contains("buttonClickFail", output);
		Assert.Equal(1000, PlayerModel.instance.money);
		Assert.Equal(0, Weapons.instance.getByName("Assault Rifle").isBought);
		Assert.True(open("Weapons"));
	}

	[Fact]
	public void SettingsSwitchSoundStoreSensitivityAndChooseTheTimeMode()
	{
		tap("MyRoomMenu_SettingsButton");
		tap("SettingsMenu_SoundButton");
		// The sound button mutes the listener, and a new start keeps it muted.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(open("SoundDisabledIcon"));
		// A new start keeps it off.
		AudioListener.volume = 1;
		Host.start();
		Assert.Equal(0, AudioListener.volume);
		tap("MyRoomMenu_SettingsButton");
		tap("SettingsMenu_SoundButton");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(open("SoundDisabledIcon"));

		// A quarter of the 0.6 wide track to the right of its middle (624 pixels a unit).
		Host.run("drag SensitivitySlider 94 0 0.3");
		// 94 / 624 ≈ 0.15 units is a quarter of the 0.6 track past its middle, so 50 + 25 = 75
		// percent, give or take one.
		Assert.InRange(Preffs.getSettingSensetivity(), 74, 76);
		Host.run("drag SensitivitySlider -500 0 0.3");
		// A drag far past the left end is clamped to 0.
		Assert.Equal(0, Preffs.getSettingSensetivity());

		Assert.Equal("00:00 Night", text("SettingsMenu_NightButton"));
		Assert.Equal("12:00 Day", text("SettingsMenu_DayButton"));
		// Each time button sets its own mode, checked through GameSettings.
		foreach ((string button, GameSettings.TimeMode mode) in new[] { ("SettingsMenu_NightButton", GameSettings.TimeMode.ALWAYS_NIGHT), ("SettingsMenu_DayButton", GameSettings.TimeMode.ALWAYS_DAY), ("SettingsMenu_RealDaysButton", GameSettings.TimeMode.REAL), ("SettingsMenu_FastDaysButton", GameSettings.TimeMode.FAST_DAYS) }) {
			tap(button);
			Assert.Equal(mode, GameSettings.instance.getTimeMode());
		}
	}

	[Fact]
	public void CheckBoxFlipsOnATapAndSliderMapsItsKnobToMoney()
	{
		tap("MyRoomMenu_SettingsButton");
		// The slider starts at 500$.
		Assert.Equal("500$", text("SliderText"));
		tap("SettingsMenu_CheckBox");
		Assert.Equal("ON", text("CheckBoxText"));
		Assert.True(open("CheckMark"));
		tap("SettingsMenu_CheckBox");
		Assert.Equal("OFF", text("CheckBoxText"));
		Assert.False(open("CheckMark"));
		// A drag far to the right is clamped to the top value, 1,000$.
		Host.run("drag SettingsMenu_Slider 500 0 0.2");
		Assert.Equal("1,000$", text("SliderText"));
		// A drag begins at the track's middle: 5 less 80 pixels (2.1 steps) rounds to 3.
		Host.run("drag SettingsMenu_Slider -80 0 0.2");
		Assert.Equal("300$", text("SliderText"));
	}

	[Fact]
	public void SliderViewerSlidesOutAndInToTheNewIndex()
	{
		tap("MyRoomMenu_WeaponsButton");
		SliderViewerScript viewer = find("WeaponSlides").GetComponent<SliderViewerScript>();
		// Setting nextSlideIndex directly starts the slide-out.
		viewer.nextSlideIndex = 2;
		wait(3);
		// After 3 seconds the viewer is well left of its rest position.
		Assert.True(viewer.transform.localPosition.x < viewer.defaultPosition.x - 0.1f);
		wait(20);
		Assert.True(viewer.transform.Find("Assault Rifle").gameObject.activeSelf);
		// After 20 more seconds it is back at rest, showing index 2's weapon.
		Assert.Equal(viewer.defaultPosition, viewer.transform.localPosition);
	}

	[Fact]
	public void MapMarkerStandsAtTheDefaultSpotThenFollowsThePlayer()
	{
		tap("MyRoomMenu_MapButton");
		Vector3 marker = find("MapPlayerMarker").transform.localPosition;
		// The map scale is world coordinate × 2.5 / 20000. Before any hunt, the marker uses the
		// default spot (-6071.85, -6431.18).
		Assert.Equal(2.5f * -6071.85f / 20000, marker.x, 4);
		Assert.Equal(2.5f * -6431.18f / 20000, marker.y, 4);
		tap("BackButton");
		hunt();
		tap("PauseButton");
		tap("PauseMenu_MapMenuButton");
		marker = find("MapPlayerMarker").transform.localPosition;
		// In a hunt, the player's world x and z map to the marker's x and y.
		Assert.Equal(2.5f * player.transform.position.x / 20000, marker.x, 4);
		Assert.Equal(2.5f * player.transform.position.z / 20000, marker.y, 4);
	}
}
