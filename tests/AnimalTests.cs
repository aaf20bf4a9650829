/*
 * xUnit tests that play the game through helpers inherited from Play, such as hunt, wait, tap,
 * find, spawned and shootAt. They then check animal counts, states, health, kills, the inventory
 * and target points. Results are read from the scripts themselves and from the singletons
 * EcosystemScript.instance, PlayerModel.instance and GameManager.instance. Each test starts either
 * with hunt() or by tapping the room-menu and weapon-selector buttons, and then moves objects or
 * changes parameters directly before it waits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Spawning, senses, hits, kills, corpses, water and target points.</summary>
public class AnimalTests : Play
{
	/// <summary>
	/// Keeps the scripts returned by all&lt;AbstractAnimalScript&gt;() whose specificationType
	/// equals the given kind, such as "boar", "wolf" or "pigeon".
	/// </summary>
	static AbstractAnimalScript[] animals(string type) { return all<AbstractAnimalScript>().Where(a => a.specificationType == type).ToArray(); }

	/// <summary>
	/// A FreeType that counts its enterPositionEvent calls; the target-point test installs it as
	/// GameManager.instance.gameTypeHandler to count how often the game type is told.
	/// </summary>
	class Recorder : FreeType
	{
		public int events;
		public override void enterPositionEvent() { events++; }
	}

	[Fact]
	public void SpawnersKeepToTheirLimitsAroundThemAndBirdsFly()
	{
		hunt();
		wait(40);
		Vector3 ground = find("GroundSpawner").transform.position;
		foreach (string type in new[] { "boar", "wolf", "pigeon" }) {
			Assert.InRange(animals(type).Length, 1, 4);
			// The ecosystem's own count for each kind must match the scripts found, so spawning
			// and population bookkeeping stay in step.
			Assert.Equal(animals(type).Length, EcosystemScript.instance.getPopulationInfo(type).count);
		}
		Assert.All(animals("boar"), a => Assert.InRange(Vector3.Distance(a.transform.position, ground), 0, 90));
		// Each pigeon's position is remembered so that, one second later, every one of them can be
		// checked to have moved while staying between 19 and 31 high.
		Dictionary<AbstractAnimalScript, Vector3> before = animals("pigeon").ToDictionary(a => a, a => a.transform.position);
		wait(1);
		Assert.All(before, pair => {
			Assert.InRange(pair.Key.transform.position.y, 19, 31);
			Assert.NotEqual(pair.Value, pair.Key.transform.position);
		});
	}

	[Fact]
	public void NothingSpawnsNearThePlayerInAFreeHunt()
	{
		tap("MyRoomMenu_EnterButton");
		tap("WeaponSelector_PlayButton");
		// The player is put 100 units along z from the ground spawner; after 15 seconds no boar
		// may exist, while pigeons still spawn.
		player.transform.position = find("GroundSpawner").transform.position + new Vector3(0, 1, 100);
		wait(15);
		Assert.Empty(animals("boar"));
		Assert.NotEmpty(animals("pigeon"));
	}

	[Fact]
	public void BirdsTakeTheSpawnersParametersAndNoise()
	{
		tap("MyRoomMenu_EnterButton");
		tap("WeaponSelector_PlayButton");
		BornScript spawner = find("BirdSpawner").GetComponent<BornScript>();
		// The spawner's buddyFeel is changed before any bird exists, so every bird carrying 50
		// shows that birds take the spawner's values when they spawn.
		spawner.animalRadiusParams.buddyFeel = 50;
		wait(12);
		Assert.All(animals("pigeon"), bird => {
			Assert.Equal(50, bird.radiusParams.buddyFeel);
			Assert.Equal(40, bird.radiusParams.visibility);
			Assert.InRange(bird.GetComponent<FlyScript>().speed.x, 1.6f, 2.4f);
			Assert.InRange(bird.GetComponent<FlyScript>().speed.y, 4.8f, 7.2f);
			Assert.Equal(40, bird.GetComponent<FlyScript>().speed.z);
		});
	}

	[Fact]
	public void GroundAnimalsLookWalkAndRunFromAVisiblePlayer()
	{
		hunt();
		AbstractAnimalScript boar = spawned("boar");
		HashSet<string> states = new HashSet<string>();
		// 600 steps of 1/60 second give ten seconds, and every state the boar passes through is
		// collected.
		for (int i = 0; i < 600; i++) {
			wait(1f / 60);
			states.Add(boar.state);
		}
		Assert.Contains("look", states);
		Assert.Contains("walk", states);
		// The player is placed 20 units from the boar along x; half a second later the boar must
		// be running, and after two more seconds it must be over 22 units away.
		player.transform.position = boar.transform.position + new Vector3(20, 0.4f, 0);
		wait(0.5f);
		Assert.Equal("run", boar.state);
		wait(2);
		Assert.True(Vector3.Distance(boar.transform.position, player.transform.position) > 22);
	}

	[Fact]
	public void AHitAlarmsBuddiesAndMakesTheAnimalAimAndAttack()
	{
		hunt();
		AbstractAnimalScript wolf = spawned("wolf");
		AbstractAnimalScript buddy = spawned("boar");
		// The buddy cannot see the player, so only the alarm can make it run.
		buddy.radiusParams.visibility = -1000;
		Assert.NotEqual("run", buddy.state);
		// Ahead of the wolf, which is shot from behind.
		buddy.transform.position = wolf.transform.position + wolf.transform.forward * 5;
		shootAt(wolf, 4, 180);
		wait(0.1f);
		Assert.Equal(70, wolf.health);
		Assert.Equal("damage", wolf.state);
		Assert.Equal("run", buddy.state);
		List<string> states = new List<string>();
		// Up to 900 steps of 1/60 second, that is 15 seconds, stopping at the first step that
		// leaves the player below 100 health, so the list ends at the wolf's first attack.
		for (int i = 0; i < 900 && player.health == 100; i++) {
			wait(1f / 60);
			states.Add(wolf.state);
		}
		Assert.Contains("aim", states);
		Assert.Contains("attack", states);
		Assert.InRange(player.health, 76, 85);
		Assert.Equal(player.health / 100, find("HealthBarFill").transform.localScale.x, 3);
	}

	[Fact]
	public void AKilledAnimalCountsOnceAndItsCorpseIsGrabbedForTheMarket()
	{
		hunt();
		AbstractAnimalScript boar = spawned("boar");
		AbstractAnimalScript wolf = spawned("wolf");
		// printed collects the console output of both shots; the second shot must produce
		// headShotShout, and a third shot on the dead boar below must not shout again or add a
		// kill.
		string output = printed(() => {
			shootAt(boar, 4);
			wait(1.6f);
			shootAt(boar, 4);
			wait(2);
		});
		Assert.Contains("headShotShout", output);
		Assert.True(boar.health < 1);
		Assert.Equal(1, PlayerModel.instance.killsCount);
		// The population count minus the boars still alive must be 0, so the dead boar no longer
		// counts.
		Assert.Equal(0, EcosystemScript.instance.getPopulationInfo("boar").count - animals("boar").Count(a => a.health > 0));
		Assert.DoesNotContain("headShotShout", printed(() => {
			shootAt(boar, 4);
			wait(1);
		}));
		Assert.Equal(1, PlayerModel.instance.killsCount);
		// A hit on a buddy leaves the corpse down.
		wait(1);
		// The wolf is set five units behind the boar along its own forward before it is shot, and
		// the corpse must stay in "freeze".
		wolf.transform.position = boar.transform.position - wolf.transform.forward * 5;
		shootAt(wolf, 4, 180);
		wait(0.1f);
		Assert.Equal(70, wolf.health);
		Assert.Equal("freeze", boar.state);

		// The player is moved one unit from the corpse so the grab panel opens.
		player.transform.position = boar.transform.position + new Vector3(1, 0.4f, 0);
		wait(0.1f);
		Assert.True(open("GrabCorpsePanel"));
		tap("GrabCorpseButton");
		wait(0.1f);
		AnimalModel grabbed = PlayerModel.instance.inventory.animals.Single();
		Assert.Equal(150, grabbed.price);
		Assert.Equal("boar", grabbed.specificationType);
		Assert.Equal("1", text("CorpseCount"));
		Assert.Equal(find("Market").transform.position, GameManager.instance.goalPosition);
		// Uses Object's implicit bool conversion, which is false for a destroyed object, so the
		// grabbed corpse must be gone.
		Assert.False(boar);
		Assert.False(open("GrabCorpsePanel"));
	}

	[Fact]
	public void WaterKillsAnAnimalWhoseHeadGoesUnder()
	{
		hunt();
		AbstractAnimalScript boar = spawned("boar");
		boar.transform.position = new Vector3(-1109, 0.6f, -1096);
		wait(2);
		Assert.Equal(0, boar.health);
		Assert.Equal(1, PlayerModel.instance.killsCount);
	}

	[Fact]
	public void TargetPointsSmokeExplodeOnceLeaveTheListAndTellTheGameType()
	{
		hunt();
		Recorder type = new Recorder();
		GameManager.instance.gameTypeHandler = type;
		EnemyTargetPosition a = find("TargetPointA").GetComponent<EnemyTargetPosition>();
		Vector3 nearA = a.transform.position + new Vector3(3, 0, 0);
		Assert.Equal(a.transform, EnemyTargetPosition.getNearTargetPosition(nearA));
		// After 30 damage the smoke has 5 particles and after 80 it has 30; two more hits of 50
		// must leave exactly one Explosion(Clone) and a single game-type event.
		a.doDamage(30, null);
		Assert.Equal(5, a.smokeFx.maxParticles);
		a.doDamage(50, null);
		Assert.Equal(30, a.smokeFx.maxParticles);
		a.doDamage(50, null);
		a.doDamage(50, null);
		Assert.Single(all<GameObject>(), g => g.name == "Explosion(Clone)");
		Assert.Equal(1, type.events);
		// Once A has exploded it is out of the list, so B becomes the nearest point to nearA.
		Assert.Equal(find("TargetPointB").transform, EnemyTargetPosition.getNearTargetPosition(nearA));

		// A wolf set on top of B must raise the game-type events to 2.
		spawned("wolf").transform.position = find("TargetPointB").transform.position + new Vector3(0, 0.6f, 0);
		wait(0.1f);
		Assert.Equal(2, type.events);

		// A point without smoke still explodes, leaves the list and tells the game type.
		EnemyTargetPosition b = find("TargetPointB").GetComponent<EnemyTargetPosition>();
		// With no smoke effect, 100 damage must still explode B and empty the list, so no target
		// point is near nearA any more.
		b.smokeFx = null;
		b.doDamage(100, null);
		Assert.Equal(3, type.events);
		Assert.Null(EnemyTargetPosition.getNearTargetPosition(nearA));
	}
}
