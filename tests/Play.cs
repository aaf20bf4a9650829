using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that example/ builds as a player would; every test starts from a first run.
/// </summary>
public abstract class Play : IDisposable
{
	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYER_PREFS", Path.Combine(Path.GetTempPath(), "hunting-test-prefs.txt"));
	}

	protected Play()
	{
		Engine.reset();
		PlayerPrefs.DeleteAll();
		foreach (Type type in new[] { typeof(GameManager), typeof(PlayerModel) }) {
			type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		TimerUtil.release();
		UnityEngine.Random.InitState(7);
		Host.start();
	}

	/// <summary>No script threw during the test.</summary>
	public void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	protected static void tap(string name) { Host.run("tap " + name); }

	protected static void wait(float seconds) { Host.wait(seconds); }

	protected static GameObject find(string name) { return GameObject.Find(name); }

	protected static string text(string name) { return find(name).GetComponent<TextMesh>().text; }

	protected static bool open(string menu) { return find(menu) != null; }

	/// <summary>From My room through the weapons menu's Play into the hunt, its rifle loaded.</summary>
	protected static void hunt(string enterButton = "MyRoomMenu_EnterButton")
	{
		tap(enterButton);
		tap("WeaponSelector_PlayButton");
		wait(2);
	}

	protected static PlayerScript player { get { return PlayerScript.instance; } }

	protected static T[] all<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }

	/// <summary>What the game printed (sounds, native calls, log) while the action ran.</summary>
	protected static string printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Stands the player at a distance from the animal, in front of it (side angle 0, at its head)
	/// or around it (at its body), facing it at eye height, and shoots once.
	/// </summary>
	protected static void shootAt(AbstractAnimalScript animal, float distance, float sideAngle = 0)
	{
		Vector3 target = animal.transform.Find(sideAngle == 0 ? "Head" : "Body").GetComponent<Collider>().bounds.center;
		Vector3 from = Quaternion.Euler(0, animal.transform.eulerAngles.y + sideAngle, 0) * Vector3.forward * distance;
		player.transform.position = new Vector3(target.x + from.x, 1, target.z + from.z);
		player.transform.rotation = Quaternion.LookRotation(new Vector3(-from.x, 0, -from.z));
		tap("ShootButton");
	}

	/// <summary>Waits for the spawner's first animals and returns the first of that type.</summary>
	protected static AbstractAnimalScript spawned(string type)
	{
		for (int i = 0; i < 20 && !all<AbstractAnimalScript>().Any(a => a.specificationType == type); i++) {
			wait(1);
		}
		return all<AbstractAnimalScript>().First(a => a.specificationType == type);
	}
}
