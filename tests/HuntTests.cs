/*
 * Plays whole hunts through the shared Play helpers. Each test enters the world with hunt(),
 * drives it with taps, drags and waits on the simulated clock, and then reads the results back
 * from text meshes, scene objects, the player and PlayerModel. Play's constructor resets the
 * engine, the preferences and the GameManager and PlayerModel singletons first, so every test
 * starts from a first run with 1000 money and the default rifle in a free hunt. The expected
 * numbers are written out rather than computed, so positions, prices and field-of-view ranges here
 * must change along with the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The hunt from the player's side.</summary>
public class HuntTests : Play
{
	/// <summary>
	/// A point 20 units west of the free hunt's spawn at x -1089; standing here opens the home
	/// panel.
	/// </summary>
	static readonly Vector3 homeSpot = new Vector3(-1069, 1, -1096);
	/// <summary>
	/// A point a further 40 units west that the tests treat as water: a hunter standing here takes
	/// damage, and animals moved beside it drown.
	/// </summary>
	static readonly Vector3 water = new Vector3(-1109, 1, -1096);

	[Fact]
	public void EnterStartsAFreeHuntWithTheDefaultRifleLoaded()
	{
		// hunt() taps Enter, then the weapons menu's Play, and waits 2 seconds, so the world has
		// loaded before anything is asserted.
		hunt();
		Assert.Equal("game_world", SceneLoaderScript.getLoadedSceneName());
		Assert.IsType<FreeType>(GameManager.instance.gameTypeHandler);
		Assert.Equal(-1089, player.transform.position.x);
		Assert.Equal(-1096, player.transform.position.z);
		Assert.NotNull(find("AWC G2"));
		// The clip holds 5 rounds and the reserve holds 250; the shooting test counts down from
		// these numbers.
		Assert.Equal("5", text("ClipText"));
		Assert.Equal("250", text("AmmoText"));
		// A free hunt shows the day clock and no season countdown.
		Assert.True(open("DayTime"));
		Assert.False(open("Timer"));
	}

	[Fact]
	public void JoystickWalksPastItsDeadZoneAndLookPadTurnsBySensitivity()
	{
		hunt();
		Vector3 start = player.transform.position;
		// A 1-pixel drag stays inside the stick's dead zone, so the position must not move at all.
		Host.run("drag ButtonJoystick 0 1 0.5");
		Assert.Equal(start, player.transform.position);
		// A 100-pixel drag held for 2 seconds walks forward along +z. The 5 to 10 range leaves
		// room for frame timing instead of fixing a speed.
		Host.run("drag ButtonJoystick 0 100 2");
		float walked = player.transform.position.z - start.z;
		Assert.InRange(walked, 5, 10);
		// The distance the model tracks must match the z change to two decimals, which holds
		// because the walk is straight along z.
		Assert.Equal(walked, PlayerModel.instance.passedDistance, 2);

		// 256 pixels at the default sensitivity turn 10 degrees; at 100 percent, twice as much.
		Host.run("drag LookPad 256 0 0.5");
		Assert.Equal(10, player.transform.eulerAngles.y, 1);
		Preffs.setSettingSensetivity(100);
		Host.run("drag LookPad 256 0 0.5");
		// The second 256-pixel drag adds 20 degrees at 100 percent, on top of the first drag's 10,
		// for 30 in total.
		Assert.Equal(30, player.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void AShotSpendsARoundAndCoolsDownAnEmptyClipReloadsAndTheScopeZooms()
	{
		hunt();
		tap("ShootButton");
		Assert.Equal("4", text("ClipText"));
		// A tap straight after a shot falls inside the cooldown, so the clip stays at 4.
		tap("ShootButton");
		Assert.Equal("4", text("ClipText"));
		// 1.6 seconds is long enough for the cooldown to end.
		wait(1.6f);
		tap("ShootButton");
		Assert.Equal("3", text("ClipText"));
		wait(1.6f);
		// A reload fills the clip from 3 back to 5 and takes those 2 rounds from the reserve: 250
		// - 2 = 248.
		tap("ReloadButton");
		wait(1.5f);
		Assert.Equal("5", text("ClipText"));
		Assert.Equal("248", text("AmmoText"));
		// Four shots with cooldowns between them bring the clip from 5 to 1, and the next tap
		// empties it.
		for (int i = 0; i < 4; i++) {
			tap("ShootButton");
			wait(1.6f);
		}
		tap("ShootButton");
		Assert.Equal("0", text("ClipText"));
		// An empty clip reloads by itself within 1.2 seconds and takes 5 more rounds: 248 - 5 =
		// 243.
		wait(1.2f);
		Assert.Equal("5", text("ClipText"));
		Assert.Equal("243", text("AmmoText"));

		Camera view = player.GetComponent<FPSController>().FPSCamera;
		tap("ScopeButton");
		// The scope opens halfway between 3 and 60 degrees: 3 + 57 × 0.5 = 31.5. The joystick is
		// hidden while the scope is up.
		Assert.Equal(3 + 57 * 0.5f, view.fieldOfView);
		Assert.False(open("ButtonJoystick"));
		// The slider zooms further: 100 pixels right of its middle is 76.7 percent.
		Host.run("drag ZoomSlider 100 0 0.3");
		// At 76.7 percent zoom the view is 3 + 57 × 0.233 ≈ 16.3 degrees, checked to whole
		// degrees.
		Assert.Equal(3 + 57 * (1 - 0.767f), view.fieldOfView, 0);
		tap("ScopeButton");
		// Closing the scope restores the plain 60-degree view and brings the joystick back.
		Assert.Equal(60, view.fieldOfView);
		Assert.True(open("ButtonJoystick"));
		tap("BinokularsButton");
		// The binoculars have their own 5 to 60 range and also open at half zoom: 5 + 27.5 = 32.5.
		Assert.Equal(5 + 55 * 0.5f, view.fieldOfView);
	}

	[Fact]
	public void AWeaponChosenDuringAHuntIsPaidThenLoaded()
	{
		hunt();
		// Opens the weapons menu through the game menu controller, on top of the running hunt.
		MenuController<GameMenuController>.instance.openNextMenu("WeaponsMenu");
		tap("WeaponSlide0");
		// The hunt runs on under the weapons menu, and its viewer moves.
		wait(1);
		Assert.False(TimerUtil.paused);
		Assert.Equal("Pistol :", text("WeaponName"));
		// Playing an unbought pistol charges its price, 1000 - 300 = 700, shows the purchase popup
		// and replaces the rifle model with the pistol.
		tap("WeaponSelector_PlayButton");
		wait(0.1f);
		Assert.True(open("UI"));
		Assert.Equal(700, PlayerModel.instance.money);
		Assert.Equal("You have bought Pistol\nfor 300$", text("PopupText"));
		Assert.NotNull(find("Pistol"));
		Assert.Null(find("AWC G2"));
	}

	[Fact]
	public void MarketShowsTotalsAndSellsAll()
	{
		hunt();
		// Three corpses worth 150 + 150 + 200 = 500 go straight into the inventory without being
		// hunted.
		PlayerModel.instance.addToInventory(new AnimalModel { price = 150, specificationType = "boar" });
		PlayerModel.instance.addToInventory(new AnimalModel { price = 150, specificationType = "boar" });
		PlayerModel.instance.addToInventory(new AnimalModel { price = 200, specificationType = "wolf" });
		// A spot 20 units north of the spawn lies inside the market's trigger, which opens the
		// panel within a frame or so.
		player.transform.position = new Vector3(-1089, 1, -1076);
		wait(0.1f);
		Assert.True(open("MarketPanel"));
		Assert.Equal("Total: 500$", text("MarketTotal"));
		// Corpses are grouped by type, each with a count and a subtotal: boar in the left column,
		// wolf in the right.
		Assert.Equal("boar x2 = 300$\n", text("MarketInfoLeft"));
		Assert.Equal("wolf x1 = 200$\n", text("MarketInfoRight"));

		// Selling is expected to print a rating-dialog call, which printed() captures from the
		// console.
		Assert.Contains("rating dialog", printed(() => tap("SellAllButton")));
		// Money goes from 1000 + 500 to 1500. PlayerPrefs keeps a sold count for each type, and
		// the total across all types is 3.
		Assert.Equal(1500, PlayerModel.instance.money);
		Assert.Equal(2, PlayerPrefs.GetInt("sold_count_boar"));
		Assert.Equal(3, PlayerModel.instance.getTotalSoldAnimalsCount());
		Assert.Empty(PlayerModel.instance.inventory.animals);
		Assert.Equal("0", text("CorpseCount"));
		Assert.Equal("Total: 0$", text("MarketTotal"));
		// A second Sell All with nothing left to sell is expected to print an interstitial
		// request.
		Assert.Contains("interstitial", printed(() => tap("SellAllButton")));

		// Going back to the spawn leaves the trigger, which closes the panel.
		player.transform.position = GameManager.instance.defaultPlayerPosition;
		wait(0.1f);
		Assert.False(open("MarketPanel"));
	}

	[Fact]
	public void AHomeIsBoughtThenHealsAndSavesWhatTheNextHuntRestores()
	{
		hunt();
		player.transform.position = homeSpot;
		wait(0.1f);
		Assert.Equal("200$", text("HomeCost"));
		// A body other than the player entering another spot leaves the player's spot for sale.
		GameObject otherSpot = (GameObject)UnityEngine.Object.Instantiate(find("HomeSpot"), homeSpot + new Vector3(0, 0, 30), Quaternion.identity);
		// The stray is a new object that is not the player, so only the copied spot's trigger
		// should respond to it.
		new GameObject("Stray").AddComponent<CharacterController>().transform.position = otherSpot.transform.position;
		wait(0.1f);
		// Buying takes the 200 price from 1000, retags the spot HomeOwned and switches the floor
		// to its active texture.
		tap("BuyButton");
		Assert.Equal(800, PlayerModel.instance.money);
		Assert.True(open("HomeOwnedPanel"));
		Assert.Equal("HomeOwned", find("HomeSpot").tag);
		Assert.Equal("activeBottom", find("Bottom").GetComponent<MeshRenderer>().material.mainTexture.name);

		player.transform.position = GameManager.instance.defaultPlayerPosition;
		wait(0.1f);
		// 40 damage taken away from home leaves 60 health. Coming back home heals to 100 and fills
		// the bar.
		player.gameObject.SendMessage("doDamage", 40);
		player.transform.position = homeSpot;
		wait(0.1f);
		Assert.Equal(100, player.health);
		Assert.Equal(1, find("HealthBarFill").transform.localScale.x);

		// A corpse and a 90-degree heading are set before Save, so the restart can show that both
		// were stored.
		PlayerModel.instance.addToInventory(new AnimalModel { price = 150, specificationType = "boar" });
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		tap("SaveButton");
		tap("PauseButton");
		// After the restart the player appears at the saved home spot instead of the default
		// spawn, with the saved heading and inventory.
		tap("PauseMenu_RestartButton");
		wait(1);
		Assert.Equal(homeSpot.x, player.transform.position.x, 3);
		Assert.Equal(homeSpot.z, player.transform.position.z, 3);
		Assert.Equal(90, player.transform.eulerAngles.y, 3);
		Assert.Equal("boar", PlayerModel.instance.inventory.animals.Single().specificationType);

		// The home room's Save stores too.
		tap("EnterHomeButton");
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		tap("SaveButton");
		// Back leaves the home room, so the pause button can then be reached for the restart.
		tap("BackButton");
		tap("PauseButton");
		tap("PauseMenu_RestartButton");
		wait(1);
		Assert.Equal(180, player.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void AHomeIsNotSoldForTooLittleMoney()
	{
		hunt();
		// 100 is less than the home's 200 price.
		PlayerModel.instance.money = 100;
		player.transform.position = homeSpot;
		wait(0.1f);
		// A refused purchase only plays the fail sound; the money, the spot's tag and the sale
		// panel stay as they were.
		Assert.Contains("buttonClickFail", printed(() => tap("BuyButton")));
		Assert.Equal(100, PlayerModel.instance.money);
		Assert.Equal("Home", find("HomeSpot").tag);
		Assert.True(open("HomePanel"));
	}

	[Fact]
	public void DeathMenuTellsWhyAndItsButtonsRestartOrLeave()
	{
		hunt();
		player.gameObject.SendMessage("doDamage", 30);
		// 30 damage out of 100 leaves the bar 0.7 wide.
		Assert.Equal(0.7f, find("HealthBarFill").transform.localScale.x, 3);
		// 80 more damage takes health below zero, and the death menu appears within about a
		// second.
		player.gameObject.SendMessage("doDamage", 80);
		wait(1.1f);
		Assert.True(open("DeathMenu"));
		Assert.Equal("YOU ARE DEAD", text("GameOverReason"));
		// The first end stands: a later win or death changes nothing.
		GameManager.instance.doWinAction();
		GameManager.instance.doDeathAction(GameManager.GameOverReason.Time);
		wait(1.1f);
		Assert.Equal("YOU ARE DEAD", text("GameOverReason"));
		Assert.False(open("WinMenu"));

		tap("DeathMenu_RestartButton");
		wait(0.5f);
		// Restart brings back full health and the game UI.
		Assert.Equal(100, player.health);
		Assert.True(open("UI"));
		// Placing the player 40 units up gives a fall that kills on landing within 3 seconds, with
		// its own reason text.
		player.transform.position = new Vector3(-1089, 40, -1096);
		wait(3);
		Assert.Equal("You fall from to high", text("GameOverReason"));
		tap("DeathMenu_MainMenuButton");
		wait(0.1f);
		// Main Menu on the death menu returns to My room.
		Assert.True(open("MyRoom"));
	}

	[Fact]
	public void StandingInWaterHurtsOnItsFrequencyUntilTheHunterSinks()
	{
		hunt();
		player.transform.position = water;
		wait(0.5f);
		// The first 10-point hit lands within half a second and the next one a second later: 90,
		// then 80.
		Assert.Equal(90, player.health);
		wait(1);
		Assert.Equal(80, player.health);
		// Nine more seconds in the water end the hunt by drowning.
		wait(9);
		Assert.Equal("YOU SINKED IN THE WATER", text("GameOverReason"));
	}

	[Fact]
	public void HuntSeasonStartsAtItsPlaceAndPaysItsPrizeOnceWhenItsKillsAreReached()
	{
		// The season button uses the same weapons-menu Play, but starts a HuntSeasonType at the
		// season's own spawn.
		hunt("MyRoomMenu_HuntSeasonButton");
		Assert.IsType<HuntSeasonType>(GameManager.instance.gameTypeHandler);
		Assert.Equal(new Vector3(-1070, 1, -1080), player.transform.position);
		Assert.Equal("Kill 3 animals in 5 minutes", text("Hint"));
		Assert.Equal("0/3", text("KillsCount"));
		wait(0.5f);
		Assert.Equal("04:58", text("TimerText"));
		// A season adds a radar and has no home spot.
		Assert.NotNull(find("Radar(Clone)"));
		Assert.Null(find("HomeSpot"));
		tap("PauseButton");
		Assert.Equal("Hunt Season", text("PauseTitle"));
		Assert.Equal("Kill 3 animals in 5 minutes", text("PauseDescription"));
		tap("PauseMenu_ResumeButton");

		// Three animals drown in the water: three kills.
		wait(10);
		// Ten seconds give the spawner time to place animals. The first three tagged Enemy are
		// moved into the water 2 units apart.
		AbstractAnimalScript[] prey = all<AbstractAnimalScript>().Where(a => a.tag == "Enemy").Take(3).ToArray();
		for (int i = 0; i < prey.Length; i++) {
			prey[i].transform.position = water + new Vector3(i * 2 - 2, -0.4f, 0);
		}
		TextMesh kills = find("KillsCount").GetComponent<TextMesh>();
		Assert.False(RateUsUtil.isRatingDone());
		wait(2.5f);
		// Three kills meet the goal, and the win pays the 500 prize: 1000 + 500 = 1500.
		Assert.Equal("3/3", kills.text);
		Assert.True(open("WinMenu"));
		Assert.Equal("500$", text("PrizeMoney"));
		Assert.Equal(1500, PlayerModel.instance.money);
		wait(2);
		// Two seconds later the money is unchanged, so the prize was paid only once, and the
		// rating is now marked as done.
		Assert.Equal(1500, PlayerModel.instance.money);
		Assert.True(RateUsUtil.isRatingDone());
		tap("WinMenu_MainMenuButton");
		wait(0.1f);
		Assert.True(open("MyRoom"));
	}

	[Fact]
	public void TheSeasonTimersEndLosesWithTimePassed()
	{
		hunt("MyRoomMenu_HuntSeasonButton");
		// Restarting the timer at 3 seconds makes the season run out within the test.
		find("Timer").GetComponent<TimerScript>().startTimer(3);
		wait(1.5f);
		Assert.Equal("10 seconds remaining", text("Hint"));
		wait(3);
		Assert.True(open("DeathMenu"));
		// Running out of time ends the hunt through the death menu, with the time reason.
		Assert.Equal("TIME PASSED", text("GameOverReason"));
	}

	[Fact]
	public void PauseMenuFollowsTheModeAndItsButtonsWork()
	{
		hunt();
		tap("PauseButton");
		// The pause button also pauses TimerUtil, which is what stops the countdowns.
		Assert.True(TimerUtil.paused);
		Assert.Equal("Open World Hunt", text("PauseTitle"));
		Assert.Equal("Kill animals and \ngrab their corpses \nto sell in market", text("PauseDescription"));
		tap("PauseMenu_ResumeButton");
		Assert.True(open("UI"));
		Assert.False(TimerUtil.paused);

		// Once a goal position is set, the pause description shows the goal instead of the mode's
		// text.
		GameManager.instance.goalPosition = find("Market").transform.position;
		tap("PauseButton");
		Assert.Equal("Go to market", text("PauseDescription"));
		tap("PauseMenu_MapMenuButton");
		Assert.True(open("MapMenu"));
		tap("BackButton");
		Assert.True(open("UI"));
		tap("PauseButton");
		tap("PauseMenu_SettingsMenuButton");
		Assert.True(open("SettingsMenu"));
		tap("BackButton");
		tap("PauseButton");
		PlayerScript before = player;
		tap("PauseMenu_RestartButton");
		wait(0.1f);
		// Restart builds a new player object, so the reference taken before it must differ.
		Assert.NotSame(before, player);
		Assert.True(open("UI"));
		tap("PauseButton");
		tap("PauseMenu_MainMenuButton");
		wait(0.1f);
		Assert.Equal("main_menu", SceneLoaderScript.getLoadedSceneName());
		// Leaving for the main menu loads main_menu and clears the pause.
		Assert.False(TimerUtil.paused);

		// A pause stands the season's countdown and its animals still; resume sets them going.
		hunt("MyRoomMenu_HuntSeasonButton");
		// spawned() waits up to 20 seconds for the spawner's first pigeon.
		AbstractAnimalScript bird = spawned("pigeon");
		string countdown = text("TimerText");
		tap("PauseButton");
		Vector3 position = bird.transform.position;
		// Thirty paused seconds move neither the bird nor the countdown text.
		wait(30);
		Assert.Equal(position, bird.transform.position);
		tap("PauseMenu_ResumeButton");
		Assert.Equal(countdown, text("TimerText"));
		wait(2);
		Assert.NotEqual(position, bird.transform.position);
		Assert.NotEqual(countdown, text("TimerText"));
	}

	[Fact]
	public void ClockSunAndAmbientSoundsFollowTheTimeOfDay()
	{
		// The time mode is set before hunt(), so the world loads already in daylight.
		GameSettings.instance.setTimeMode(GameSettings.TimeMode.ALWAYS_DAY);
		hunt();
		Light sun = find("Sun").GetComponent<Light>();
		Assert.Equal("12:00", text("DayTimeText"));
		Assert.Equal(1, sun.intensity);
		Assert.NotNull(sun.flare);
		Assert.Equal("daySky", RenderSettings.skybox.name);
		Assert.Equal(new Vector3(40, 0, 0), sun.transform.eulerAngles);
		// Within 12 seconds at the spawn by day, the bird-song sound is printed.
		Assert.Contains("birdsSinging", printed(() => wait(12)));

		// 404 units south of the spawn the bird song is not heard.
		player.transform.position = new Vector3(-1089, 1, -1500);
		Assert.DoesNotContain("birdsSinging", printed(() => wait(12)));

		// Switching to night while the hunt runs changes the clock, the sun and the sky, and
		// silences the birds even at the spawn.
		GameSettings.instance.setTimeMode(GameSettings.TimeMode.ALWAYS_NIGHT);
		player.transform.position = GameManager.instance.defaultPlayerPosition;
		Assert.DoesNotContain("birdsSinging", printed(() => wait(12)));
		Assert.Equal("00:00", text("DayTimeText"));
		Assert.Equal(0, sun.intensity);
		Assert.Null(sun.flare);
		Assert.Equal("nightSky", RenderSettings.skybox.name);
	}
}
