using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the main menu and runs frames while it reads typed commands, turning them into
/// touches on the objects they name.
/// </summary>
public static class Host
{
	/// <summary>A touch in progress: where it began, how far it moves and for how many frames.</summary>
	class Gesture
	{
		public int finger;
		public Vector2 from;
		public Vector2 move;
		public int frames;
		public int frame;
	}

	static List<Gesture> gestures = new List<Gesture>();
	static int nextFinger;

	public static void start()
	{
		Scenes.register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(GameSettings.instance.menuScene);
		Engine.frame();
	}

	/// <summary>Runs frames for the given time, feeding the touches in progress.</summary>
	public static void wait(float seconds)
	{
		for (int i = 0; i < Math.Max(1, Mathf.RoundToInt(seconds * 60)); i++) {
			List<Touch> touches = new List<Touch>();
			foreach (Gesture g in gestures.ToList()) {
				TouchPhase phase = g.frame == 0 ? TouchPhase.Began : g.frame >= g.frames ? TouchPhase.Ended : g.move == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
				touches.Add(new Touch { fingerId = g.finger, position = g.from + g.move * Math.Min(1f, (float)g.frame / Math.Max(1, g.frames - 1)), phase = phase });
				if (phase == TouchPhase.Ended) {
					gestures.Remove(g);
				}
				g.frame++;
			}
			Input.setTouches(touches.ToArray());
			Engine.frame();
		}
	}

	/// <summary>
	/// Begins a touch on the visible object of that name, moving it by (dx, dy) pixels over the
	/// time and ending it then; it runs with the next frames.
	/// </summary>
	public static void touch(string name, float dx, float dy, float seconds)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) {
			throw new ArgumentException("nothing on screen is named " + name);
		}
		Vector3 screen = GameObject.Find("UICamera").GetComponent<Camera>().WorldToScreenPoint(target.GetComponent<Collider>().bounds.center);
		gestures.Add(new Gesture { finger = nextFinger++, from = screen, move = new Vector2(dx, dy), frames = Math.Max(1, Mathf.RoundToInt(seconds * 60)) });
	}

	/// <summary>Runs one typed command; false once the player quits.</summary>
	public static bool run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		Func<int, float> number = i => float.Parse(words[words.Length - i], CultureInfo.InvariantCulture);
		Func<int, string> name = rest => string.Join(" ", words.Skip(1).Take(words.Length - 1 - rest));
		switch (words[0]) {
		case "tap":
			touch(name(0), 0, 0, 1f / 60);
			wait(2f / 60);
			break;
		case "hold":
			touch(name(1), 0, 0, number(1));
			wait(number(1) + 1f / 60);
			break;
		case "drag":
			touch(name(3), number(3), number(2), number(1));
			wait(number(1) + 1f / 60);
			break;
		case "wait":
			wait(number(1));
			break;
		case "show":
			Console.WriteLine(show());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: tap NAME, hold NAME SECONDS, drag NAME DX DY SECONDS, wait SECONDS, show, quit");
			break;
		}
		return true;
	}

	/// <summary>Every text on screen, then the player and the animals with their positions.</summary>
	public static string show()
	{
		List<string> lines = UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != "")
			.Select(t => t.name + ": " + t.text.Replace("\n", " | ")).ToList();
		if (PlayerScript.instance) {
			lines.Add("Player at " + PlayerScript.instance.transform.position + " facing " + Mathf.RoundToInt(PlayerScript.instance.transform.eulerAngles.y) + ", health " + PlayerScript.instance.health);
		}
		foreach (AbstractAnimalScript animal in UnityEngine.Object.FindObjectsOfType<AbstractAnimalScript>()) {
			lines.Add(animal.specificationType + " at " + animal.transform.position + ", " + animal.state + ", health " + animal.health);
		}
		return string.Join("\n", lines);
	}

	public static void Main()
	{
		start();
		Console.WriteLine("Hunting game. Commands: tap NAME, hold NAME SECONDS, drag NAME DX DY SECONDS, wait SECONDS, show, quit");
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				if (!run(line)) {
					break;
				}
			} catch (Exception e) {
				Console.WriteLine(e.Message);
			}
		}
		PlayerPrefs.Save();
	}
}
