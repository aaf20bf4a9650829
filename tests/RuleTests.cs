/*
 * Checks the game's rules mostly on its models and utilities directly, entering a hunt only for
 * input, population and HUD behaviour. Time of day is a fraction of a day from 0 to 1, converted
 * to clock text. Timers run on the simulated clock and stop while TimerUtil is paused.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the game rests on: time of day, timers, units, weapons, input, limits.</summary>
public class RuleTests : Play
{
	[Fact]
	public void TimeOfDayFollowsTheModeAndTheSeasonOnlyInASeason()
	{
		DayTimeModel day = DayTimeModel.instance;
		// Always-day is noon, 0.5; always-night is midnight, 0.
		Assert.Equal(0.5f, day.getDayTimeCustomParameter(GameSettings.TimeMode.ALWAYS_DAY));
		Assert.Equal(0f, day.getDayTimeCustomParameter(GameSettings.TimeMode.ALWAYS_NIGHT));
		// REAL is the seconds so far today over 86400; the small tolerance covers time passing
		// between the two reads.
		float real = (float)DateTime.Now.TimeOfDay.TotalSeconds / 86400;
		Assert.InRange(day.getDayTimeCustomParameter(GameSettings.TimeMode.REAL), real - 0.001f, real + 0.001f);
		// FAST_DAYS runs a full day every 1440 real seconds.
		float fast = (float)(DateTime.Now.TimeOfDay.TotalSeconds % 1440) / 1440;
		Assert.InRange(day.getDayTimeCustomParameter(GameSettings.TimeMode.FAST_DAYS), fast - 0.01f, fast + 0.01f);

		HuntSeasonModel season = HuntSeasonManager.instance.getHuntSeason();
		GameSettings.instance.setTimeMode(GameSettings.TimeMode.ALWAYS_NIGHT);
		// Outside a season the setting decides, even when a season is passed in.
		Assert.Equal(0f, day.getDayTimeParameter(season));
		GameManager.instance.gameMode = GameManager.GameMode.HuntSeason;
		// In HuntSeason mode the season's own dayTime is used, and a null season falls back to the
		// setting.
		Assert.Equal(season.dayTime, day.getDayTimeParameter(season));
		Assert.Equal(0f, day.getDayTimeParameter(null));

		// (14 × 60 + 5) / 1440 gives 14:05.
		Assert.Equal("14:05", day.getTimeString((14 * 60 + 5) / 1440f));
		Assert.Equal("23:59", day.getTimeString(1439 / 1440f));
	}

	[Fact]
	public void ATimerRunsOnceAtATimeAndStandsStillWhilePaused()
	{
		TimerUtil timer = new TimerUtil();
		Assert.True(timer.startTimer(1));
		// A second start is refused while a timer is running.
		Assert.False(timer.startTimer(5));
		wait(0.5f);
		TimerUtil.paused = true;
		wait(2);
		Assert.False(timer.isTimeFinished());
		TimerUtil.release();
		wait(0.4f);
		// Paused seconds do not count: 0.5 + 0.4 = 0.9 is still short of 1 second.
		Assert.False(timer.isTimeFinished());
		wait(0.2f);
		// 0.5 + 0.4 + 0.2 = 1.1 seconds finishes the timer.
		Assert.True(timer.isTimeFinished());
		timer.reset();
		Assert.False(timer.isTimeFinished());
		// reset clears the timer so it can start again.
		Assert.True(timer.startTimer(1));
	}

	[Fact]
	public void DistanceIsInKilometresOrMilesAndMoneyHasThousands()
	{
		Assert.Equal(1.5f, UnitConverter.distanceTo(1500));
		GameSettings.instance.setSpeedType(GameSettings.SpeedType.MPH);
		Assert.Equal(2f, UnitConverter.distanceTo(2 * 1609.344f), 4);
		Assert.Equal("1,250$", StringFormatter.formatMoney(1250));
		// 51 hours back reads as 2 days and 3 hours.
		Assert.Equal("2d 3h", DateTimeUtil.getTimestampForHuman(DateTimeUtil.getToUnixTimestamp(DateTime.Now.AddHours(-51))));
		Assert.Equal("5m", DateTimeUtil.getTimestampForHuman(DateTimeUtil.getToUnixTimestamp(DateTime.Now.AddMinutes(-5))));
	}

	[Fact]
	public void WeaponsAreFoundByNameAndIndexWithTheDefaultWhereTheMenusStart()
	{
		// Each weapon's id is also its index.
		Assert.All(Weapons.instance.getWeapons(), w => Assert.Same(w, Weapons.instance.getByIndex(w.id)));
		Assert.Equal(3, Weapons.instance.getByName(GameManager.instance.defaultWeaponName).id);
		Assert.Equal(3, GameManager.instance.getSelectedWeaponId());
		// Every value of Weapon.TYPE is used by at least one weapon.
		Assert.Equal(Enum.GetValues(typeof(Weapon.TYPE)).Length, Weapons.instance.getWeapons().Select(w => w.weaponType).Distinct().Count());
		// The order entries, sorted by key, name the weapons in list order.
		Assert.Equal(Weapons.instance.getWeapons().Select(w => w.name), Weapons.instance.getOrder().OrderBy(p => p.Key).Select(p => p.Value));
	}

	[Fact]
	public void JoystickAndLookPadWorkAtOnceAndASidewaysStickTurns()
	{
		hunt();
		Vector3 start = player.transform.position;
		// While the stick is held it turns the body; the look pad still pitches the view.
		Host.touch("ButtonJoystick", 0, 100, 1);
		Host.touch("LookPad", 0, -256, 0.5f);
		wait(1.1f);
		// With both touches held, the body moves forward more than 2 units while the view pitches.
		Assert.True(player.transform.position.z - start.z > 2);
		// A 256-pixel drag down pitches the camera 10 degrees.
		Assert.InRange(player.GetComponent<FPSController>().FPSCamera.transform.localEulerAngles.x, 9.9f, 10.1f);

		start = player.transform.position;
		// A sideways stick turns the body instead of moving it, so x stays where it was.
		Host.run("drag ButtonJoystick 100 0 1");
		float turned = player.transform.eulerAngles.y;
		Assert.True(turned > 20);
		Assert.Equal(start.x, player.transform.position.x, 2);
		wait(0.5f);
		// The heading holds once the stick is released.
		Assert.Equal(turned, player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ATouchReportsItsClickOnTheFirstFrameAndItsReleaseOnTheLast()
	{
		hunt();
		// A touch lasting three frames at 60 frames a second.
		Host.touch("LookPad", 0, 0, 3f / 60);
		wait(1f / 60);
		// Only the first frame reports the click.
		Assert.Equal("LookPad", InputManager.getTouch("LookPad").clickedButton);
		wait(1f / 60);
		Assert.Null(InputManager.getTouch("LookPad").clickedButton);
		// From the second frame on, the touch reports a held object.
		Assert.Equal("LookPad", InputManager.getTouch("LookPad").clickedHoldedObject);
		Assert.Equal("LookPad", InputManager.clickedButton);
		wait(2f / 60);
		// The release frame reports the button going up and clears the global click.
		Assert.Equal("LookPad", InputManager.getTouch("LookPad").clickedButtonUp);
		Assert.Null(InputManager.clickedButton);
		wait(1f / 60);
		// One frame later the release is gone as well.
		Assert.Null(InputManager.getTouch("LookPad").clickedButtonUp);
	}

	[Fact]
	public void TheSeasonsAnimalMayNumberTwiceItsShare()
	{
		hunt("MyRoomMenu_HuntSeasonButton");
		// In a season the boar's population multiplier is 2.
		Assert.Equal(2, EcosystemScript.instance.getPopulationInfo("boar").multiplier);
		wait(90);
		// After 90 seconds there are 5 to 8 boars and 1 to 4 wolves.
		Assert.InRange(all<AbstractAnimalScript>().Count(a => a.specificationType == "boar"), 5, 8);
		Assert.InRange(all<AbstractAnimalScript>().Count(a => a.specificationType == "wolf"), 1, 4);
	}

	[Fact]
	public void HintsFadeAndTheHealthBarKeepsWithinItsEnds()
	{
		hunt();
		MenuController<GameMenuController>.instance.showHint("Saved");
		// A hint starts fully opaque, is partly faded after a second and gone by three.
		Assert.Equal(1, find("Hint").GetComponent<TextMesh>().color.a);
		wait(1);
		Assert.InRange(find("Hint").GetComponent<TextMesh>().color.a, 0.01f, 0.99f);
		wait(2);
		Assert.True(find("Hint").GetComponent<TextMesh>().color.a <= 0);
		HealthBarScript bar = MenuController<GameMenuController>.instance.healthBar;
		bar.setHealth(150);
		// Values above 100 or below 0 are clamped, so the bar's width stays between 0 and 1.
		Assert.Equal(1, find("HealthBarFill").transform.localScale.x);
		bar.setHealth(-20);
		Assert.Equal(0, find("HealthBarFill").transform.localScale.x);
	}
}
