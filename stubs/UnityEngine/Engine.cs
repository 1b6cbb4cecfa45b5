// Stand-in for UnityEngine, the engine (not here): the player's frame loop and its static services.
// Engine is the HOST side, which Unity's player would be: the example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public static Action<string> sceneBuilder;
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;
		internal static string levelToLoad;
		internal static string buttonDown;
		static string pressed;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// one frame: Start once, then FixedUpdate and Update of the active scripts, then the coroutines; a level load last
		public static void frame(float seconds) {
			frameCount++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			buttonDown = pressed;
			pressed = null;
			List<MonoBehaviour> scripts = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(running)) {
				if (!script.started) {
					script.started = true;
					call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts.Where(running)) {
				call(script, "FixedUpdate");
			}
			foreach (MonoBehaviour script in scripts.Where(running)) {
				call(script, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray().Where(c => c.ready)) {
				coroutine.resume();
			}
			buttonDown = null;
			if (levelToLoad != null) {
				load();
			}
		}

		// the button is down during the next frame
		public static void press(string button) {
			pressed = button;
		}

		public static GameObject find(string name) {
			return scene.Find(g => g.name == name);
		}

		public static GameObject newest(string tag) {
			return scene.FindLast(g => g.tag == tag && g.activeInHierarchy);
		}

		// a prefab is kept out of the scene: its copies run, it doesn't
		public static GameObject prefab(GameObject original) {
			scene.Remove(original);
			foreach (Transform child in original.transform.children) {
				prefab(child.gameObject);
			}
			return original;
		}

		static bool running(MonoBehaviour script) {
			return script.alive && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void load() {
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject g in scene.ToArray()) {
				g.destroy();
			}
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			sceneBuilder(name);
		}

		// calls a method, public or private, with no parameter or with the value
		internal static void call(object target, string method, object value = null) {
			string key = target.GetType().FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info)) {
				info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				methods[key] = info;
			}
			if (info == null) {
				return;
			}
			try {
				info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public static class Input {
		public static bool GetButtonDown(string buttonName) {
			return buttonName == Engine.buttonDown;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;

		// takes effect at the end of the frame
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}
	}

	public static class QualitySettings {
		public static int vSyncCount = 1;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Debug {
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}
	}

	// kept in memory for the life of the process
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key) {
			object value;
			return prefs.TryGetValue(key, out value) ? value as string ?? "" : "";
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		// HOST: repeatable runs
		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		// the maximum excluded
		public static int Range(int min, int max) {
			return min >= max ? min : generator.Next(min, max);
		}

		// the maximum included
		public static float Range(float min, float max) {
			return min + (max - min) * generator.Next(0, 1000001) / 1000000f;
		}
	}

	public static class Mathf {
		public static float Max(params float[] values) {
			return values.Max();
		}

		public static float Clamp(float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}

		public static int Clamp(int value, int min, int max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}
}
