// Stand-in for the Unity 4 engine (UnityEngine): time, input, the application, the screen,
// PlayerPrefs (kept in a file between runs) and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		// The step of the frame scaled by timeScale.
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>
	/// Only Escape is defined, unlike Unity's KeyCode, which lists every key.
	/// </summary>
	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		// True only in the frame the key went down.
		public static bool GetKeyDown(KeyCode key) {
			return PlayerLoop.keysDown.Contains(key);
		}
	}

	public static class Application {
		public static bool runInBackground { get; set; }
		public static string loadedLevelName { get; internal set; } = "";

		// Scenes are not part of this project, so nothing is loaded in place of what goes.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			PlayerLoop.Unload();
		}

		public static void Quit() {
			PlayerLoop.hasQuit = true;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		/// <summary>
		/// Stays a fixed 960 by 640 until SetResolution, unlike Unity, which reports the real
		/// screen size.
		/// </summary>
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static int sleepTimeout { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path) {
			file = path;
			values.Clear();
			if (File.Exists(path)) {
				foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))) {
					string v = pair.Value.Substring(1);
					values[pair.Key] = pair.Value[0] == 'i' ? int.Parse(v, CultureInfo.InvariantCulture)
						: pair.Value[0] == 'f' ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
			}
		}

		/// <summary>
		/// Values reach the file only through this call, whereas Unity also writes them when the
		/// application quits.
		/// </summary>
		public static void Save() {
			File.WriteAllText(file, JsonSerializer.Serialize(values.ToDictionary(p => p.Key,
				p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		static T Get<T>(string key, T defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key) {
			return Get(key, 0);
		}

		public static float GetFloat(string key) {
			return Get(key, 0f);
		}

		public static string GetString(string key) {
			return Get(key, "");
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
