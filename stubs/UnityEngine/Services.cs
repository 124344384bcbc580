// Stand-in for the Unity engine's services: Time, PlayerPrefs (saved in the persistent data folder),
// Debug, Application, SceneManagement.SceneManager, AsyncOperation, SystemInfo, Input and WWW
// (which reads a local file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at one sixtieth of a second in this stub, whereas Unity reports the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static bool dirty;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { dirty |= values.Remove(key); }

		static void Set(string key, object value)
		{
			values[key] = value;
			dirty = true;
		}

		// Written at the end of each frame that changed a value.
		public static void Save()
		{
			if (!dirty) return;
			dirty = false;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values.ToDictionary(kv => kv.Key, kv =>
				kv.Value is int i ? "i" + i : kv.Value is float f ? "f" + f.ToString("R", CultureInfo.InvariantCulture) : "s" + kv.Value)));
		}

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			dirty = false;
			if (!File.Exists(FilePath)) return;
			foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
			{
				string v = kv.Value.Substring(1);
				values[kv.Key] = kv.Value[0] == 'i' ? int.Parse(v) : kv.Value[0] == 'f' ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.scene; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.scene]; } }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(name); }
		public static string persistentDataPath { get; internal set; }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		// The game runs on Android.
		public static bool isMobilePlatform { get { return true; } }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		/// <summary>
		/// Returns the machine name here, where Unity returns a device-specific identifier string.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public enum KeyCode { T, Y }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public class WWW
	{
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
		}

		/// <summary>
		/// True at once in this stub, because the constructor has already read the file, while
		/// Unity's WWW stays false until its download ends.
		/// </summary>
		public bool isDone { get { return true; } }
		public string text { get; private set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Null for a scene that is not in the build's list.
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.Load(sceneName); }
	}
}
