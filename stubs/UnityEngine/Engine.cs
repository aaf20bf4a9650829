// Stand-in for the game engine's runtime (UnityEngine): the frame loop, time, scenes, resources,
// touches, player prefs and the log. `Engine` is the stand-in's own entry for the host program
// (example/ and the tests): it registers scene builders and prefabs and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string activeScene = "";
		static string pendingScene;
		static bool building;
		static List<Invocation> invocations = new List<Invocation>();
		static List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> pendingDestroys = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Script exceptions of the run, printed as they happen; the frame goes on, as in the engine.</summary>
		public static List<Exception> errors = new List<Exception>();

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float at;
			public float repeat;
			public IEnumerator routine;
		}

		internal static void register(GameObject go) { objects.Add(go); }

		public static void registerScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>
		/// Runs a builder of objects with Awake held back until it returns, as a loaded scene's
		/// objects wake only once all their fields are set.
		/// </summary>
		public static void build(Action builder)
		{
			int first = objects.Count;
			bool wasBuilding = building;
			building = true;
			try {
				builder();
			} finally {
				building = wasBuilding;
			}
			if (!building) {
				foreach (GameObject go in objects.Skip(first).ToList()) {
					if (go.activeInHierarchy && !go.everActive) {
						go.activationChanged(true);
					}
				}
			}
		}

		internal static bool isBuilding { get { return building; } }

		/// <summary>Marks an object as a prefab: it never runs and outlives scene loads.</summary>
		public static GameObject asset(GameObject go)
		{
			go.isAsset = true;
			return go;
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void frame()
		{
			Time.time += Time.deltaTime;

			List<MonoBehaviour> scripts = running();
			foreach (MonoBehaviour mb in scripts) {
				if (!mb.started && isRunning(mb)) {
					mb.started = true;
					safely(mb, "Start");
				}
			}
			scripts = scripts.Where(mb => mb.started).ToList();
			// A zero time scale stops the fixed steps, physics and their trigger messages with them.
			if (Time.timeScale > 0f) {
				// One fixed step runs per frame, whatever the time; Unity runs zero or several
				// fixed steps per frame to keep pace with fixedDeltaTime.
				each(scripts, "FixedUpdate");
				Physics.simulate(touching);
			}
			each(scripts, "Update");
			runInvocations();
			each(scripts, "LateUpdate");
			each(scripts, "OnGUI");
			processDestroys();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				destroyScene();
				activeScene = scene;
				// A scene name with no registered builder throws KeyNotFoundException out of
				// frame(); Unity instead logs an error and keeps the current scene.
				build(scenes[scene]);
			}
		}

		static List<MonoBehaviour> running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList()) {
				if (go.activeInHierarchy && !go.destroyRequested) {
					list.AddRange(go.components.OfType<MonoBehaviour>());
				}
			}
			return list;
		}

		static bool isRunning(MonoBehaviour mb)
		{
			return mb.enabled && mb.awoken && !mb.destroyRequested && !mb.gameObject.destroyRequested && mb.gameObject.activeInHierarchy;
		}

		static void each(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour mb in scripts) {
				if (isRunning(mb) && mb.has(message)) {
					safely(mb, message);
				}
			}
		}

		internal static void safely(MonoBehaviour mb, string message, object value = null)
		{
			try {
				mb.call(message, value);
			} catch (Exception e) {
				errors.Add(e);
				Console.Error.WriteLine("Exception in " + mb.GetType().Name + "." + message + ": " + e);
			}
		}

		internal static void invoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, at = Time.time + delay, repeat = repeat });
		}

		internal static void cancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == (object)target && i.routine == null && (method == null || i.method == method));
		}

		internal static void stepCoroutine(MonoBehaviour target, IEnumerator routine)
		{
			if (!target.coroutines.Contains(routine)) {
				return;
			}
			bool more;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				errors.Add(e);
				Console.Error.WriteLine("Exception in coroutine of " + target.GetType().Name + ": " + e);
				more = false;
			}
			if (!more) {
				target.coroutines.Remove(routine);
				return;
			}
			// Only WaitForSeconds delays; any other yielded value, a nested coroutine included,
			// resumes next frame, whereas Unity waits for a yielded coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			invocations.Add(new Invocation { target = target, routine = routine, at = Time.time + (wait != null ? wait.seconds : 0f), repeat = -1f });
		}

		static void runInvocations()
		{
			foreach (Invocation i in invocations.Where(i => i.at <= Time.time + 1e-4f).OrderBy(i => i.at).ToList()) {
				invocations.Remove(i);
				if (i.target.destroyed || i.target.gameObject.destroyed) {
					continue;
				}
				if (i.routine != null) {
					stepCoroutine(i.target, i.routine);
					continue;
				}
				if (i.repeat >= 0f) {
					i.at += Math.Max(i.repeat, Time.deltaTime);
					invocations.Add(i);
				}
				safely(i.target, i.method);
			}
		}

		internal static void destroyAtFrameEnd(Object obj) { pendingDestroys.Add(obj); }

		internal static void destroyLater(Object obj, float at) { delayedDestroys.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void processDestroys()
		{
			foreach (KeyValuePair<Object, float> due in delayedDestroys.Where(d => d.Value <= Time.time).ToList()) {
				delayedDestroys.Remove(due);
				Object.Destroy(due.Key);
			}
			while (pendingDestroys.Count > 0) {
				Object obj = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				if (obj.destroyed) {
					continue;
				}
				GameObject go = obj as GameObject;
				if (go == null) {
					destroyComponent((Component)obj, ((Component)obj).gameObject.activeInHierarchy);
					((Component)obj).gameObject.components.Remove((Component)obj);
					continue;
				}
				List<Transform> all = go.transform.hierarchy().ToList();
				bool[] active = all.Select(t => t.gameObject.activeInHierarchy).ToArray();
				for (int i = 0; i < all.Count; i++) {
					foreach (Component c in all[i].gameObject.components.ToList()) {
						destroyComponent(c, active[i]);
					}
					all[i].gameObject.destroyed = true;
					objects.Remove(all[i].gameObject);
				}
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove(go.transform);
				}
			}
		}

		static void destroyComponent(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken) {
				if (active && mb.enabled) {
					safely(mb, "OnDisable");
				}
				safely(mb, "OnDestroy");
				mb.coroutines.Clear();
			}
			c.destroyed = true;
			invocations.RemoveAll(i => i.target == (object)c);
		}

		internal static void loadScene(string name) { pendingScene = name; }

		// Every object but the prefabs goes, as on a scene load.
		static void destroyScene()
		{
			foreach (GameObject go in objects.Where(g => !g.transform.root.gameObject.isAsset && g.transform.parent == null).ToList()) {
				Object.Destroy(go);
			}
			processDestroys();
			touching.Clear();
		}

		/// <summary>Destroys every object of the scene and forgets pending work; prefabs stay.</summary>
		public static void reset()
		{
			destroyScene();
			invocations.Clear();
			delayedDestroys.Clear();
			pendingScene = null;
			activeScene = "";
			errors.Clear();
			Time.time = 0f;
			Input.setTouches();
		}
	}

	public static class Time
	{
		/// <summary>
		/// A settable field here, so the host and reset() can move it; Unity's Time.time is
		/// read-only and follows real time.
		/// </summary>
		public static float time;
		public static float timeScale = 1f;
		/// <summary>
		/// Fixed at 1/60 and read-only, unlike Unity's settable fixedDeltaTime, which is 0.02 by
		/// default.
		/// </summary>
		public static float fixedDeltaTime { get { return 1f / 60f; } }
		public static float unscaledDeltaTime { get { return 1f / 60f; } }
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>
		/// Has no effect in this stub; in Unity it caps the frame rate.
		/// </summary>
		public static int targetFrameRate = -1;
	}

	public static class Resources
	{
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>Stand-in only: the host registers the prefab served under a path.</summary>
		public static void register(string path, GameObject prefab) { prefabs[path] = Engine.asset(prefab); }

		public static Object Load(string path)
		{
			Object prefab;
			return prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		/// <summary>
		/// Does nothing here, unlike Unity, where it unloads unreferenced assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];

		/// <summary>Stand-in only: the host feeds the touches of the next frame.</summary>
		public static void setTouches(params Touch[] current) { touches = current; }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>
	/// Kept in a file (path from the environment variable PLAYER_PREFS, default PlayerPrefs.txt in
	/// the working folder), read at first use and written by Save().
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, object> all
		{
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							string[] parts = line.Split('\t');
							if (parts.Length != 3) {
								continue;
							}
							string value = Uri.UnescapeDataString(parts[2]);
							values[Uri.UnescapeDataString(parts[1])] = parts[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture)
								: parts[0] == "float" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
						}
					}
				}
				return values;
			}
		}

		static T get<T>(string key, T defaultValue)
		{
			object value;
			return all.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { all[key] = value; }
		public static void SetFloat(string key, float value) { all[key] = value; }
		public static void SetString(string key, string value) { all[key] = value; }
		public static void DeleteAll() { all.Clear(); }

		/// <summary>
		/// Only this call writes the file; Unity also writes preferences on quit, which this stub
		/// does not.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(path, all.Select(pair => (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t"
				+ Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public class AsyncOperation
	{
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame: the scene's objects go, the builder registered for the name runs.</summary>
		public static void LoadScene(string name) { Engine.loadScene(name); }

		public static AsyncOperation LoadSceneAsync(string name)
		{
			Engine.loadScene(name);
			// The returned operation has no members and the load is the same as LoadScene's;
			// Unity's reports progress and completion.
			return new AsyncOperation();
		}

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
