// Stand-in for the Unity engine's static services: Time, Application, PlayerPrefs (kept in a file
// under persistentDataPath), Resources (TextAssets read next to the program), Debug, Input, Random,
// Screen, and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1, maximumDeltaTime = 1f / 3f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// smoothDeltaTime is the plain deltaTime here, where Unity averages it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Engine.FrameTime;
			// deltaTime is not capped by maximumDeltaTime here, unlike Unity, which never lets it
			// exceed that value.
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameTime;
		}
		internal static void Reset()
		{
			timeScale = 1; maximumDeltaTime = 1f / 3f; deltaTime = 0; unscaledDeltaTime = 0;
			time = 0; realtimeSinceStartup = 0; frameCount = 0;
		}
	}

	public enum SystemLanguage { English }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		// Set by the environment variable GAME_DATA_PATH; saved progress lives there.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		/// <summary>
		/// dataPath is the same folder as persistentDataPath here, where in Unity it points at the
		/// game's own data folder.
		/// </summary>
		public static string dataPath { get { return persistentDataPath; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit()
		{
			if (Engine.quitRequested) return;
			Engine.SendToAll("OnApplicationQuit");
			Engine.quitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
		}
		static Store store;
		static string FilePath { get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}
		internal static void Reload() { store = null; }
		static void Remove(string key) { Data.strings.Remove(key); Data.ints.Remove(key); Data.floats.Remove(key); }

		/// <summary>
		/// Every set writes the whole store to disk at once, where Unity keeps changes in memory
		/// until Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }
		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Data.strings.ContainsKey(key) || Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(key); Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true })); }
		/// <summary>Every saved key and value, for the start's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All()
		{
			SortedDictionary<string, object> all = new SortedDictionary<string, object>();
			foreach (var p in Data.strings) all[p.Key] = p.Value;
			foreach (var p in Data.ints) all[p.Key] = p.Value;
			foreach (var p in Data.floats) all[p.Key] = p.Value;
			return all;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			// Only TextAssets load here, from .json or .txt files in a Resources folder beside the
			// program. Any other type gives null, where Unity loads any asset type.
			if (type != typeof(TextAsset)) return null;
			foreach (string ext in new[] { ".json", ".txt" })
			{
				string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset { name = System.IO.Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum KeyCode
	{
		Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		/// <summary>Holds a key down for the next frame, as the start's `key` command does.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
		internal static void Clear() { down.Clear(); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string key) { KeyCode k; return Enum.TryParse(key, true, out k) && down.Contains(k); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
