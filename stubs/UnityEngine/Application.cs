// Stand-in for Unity's application services: Application (platform, language, level loads,
// OpenURL, Quit), Time, Debug, PlayerPrefs kept in memory, Resources, Handheld and QualitySettings.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		WindowsPlayer
	}

	// The names are Unity's own: the game parses them as its language names.
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
		English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic,
		Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		// Set by the host or a test, as the device would be.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName = string.Empty;

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name, null);
		}

		public static void LoadLevel(int index)
		{
			// Unity would load the scene at that build index; here nothing loads and only this
			// error is logged.
			Debug.LogError("Level " + index + " is not known by its index here");
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Engine.LoadLevel(name, operation);
			return operation;
		}

		public static void OpenURL(string url)
		{
			// Unlike Unity, nothing is opened; the address is only recorded in Engine.openedURLs.
			Engine.openedURLs.Add(url);
		}

		public static void Quit()
		{
			// Unlike Unity, the app keeps running; the request is only recorded for the host to
			// read.
			Engine.quitRequested = true;
		}
	}

	public static class Time
	{
		static float scaledTime, delta, realTime;
		static int frames;

		public static float timeScale = 1f;

		public static float time {
			get { return scaledTime; }
		}

		public static float deltaTime {
			get { return delta; }
		}

		/// <summary>
		/// Unlike Unity's wall clock, this advances only by the seconds each Engine.Step is given.
		/// </summary>
		public static float realtimeSinceStartup {
			get { return realTime; }
		}

		public static int frameCount {
			get { return frames; }
		}

		internal static void Advance(float seconds)
		{
			delta = seconds * timeScale;
			scaledTime += delta;
			realTime += seconds;
			frames++;
		}

		internal static void Reset()
		{
			scaledTime = delta = realTime = 0f;
			frames = 0;
			timeScale = 1f;
		}
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write("Log: ", message);
		}

		public static void Log(object message, Object context)
		{
			Write("Log: ", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogWarning(object message, Object context)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		public static void LogError(object message, Object context)
		{
			Write("Error: ", message);
		}

		internal static void Write(string kind, object message)
		{
			string line = kind + message;
			Engine.log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		// Writes every key to Engine.prefsFile, a line each: key, type (I or S), value.
		public static void Save()
		{
			if (Engine.prefsFile == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(Escape(pair.Key) + "\t" + (pair.Value is int ? "I" : "S") + "\t" + Escape(pair.Value.ToString()));
			File.WriteAllLines(Engine.prefsFile, lines);
		}

		// Reads back what Save wrote to Engine.prefsFile, when that file exists.
		public static void Load()
		{
			if (Engine.prefsFile == null || !File.Exists(Engine.prefsFile))
				return;
			foreach (string line in File.ReadAllLines(Engine.prefsFile)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[0]);
				if (parts[1] == "I")
					values[key] = int.Parse(parts[2]);
				else
					values[key] = Unescape(parts[2]);
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AssetBundle : Object
	{
	}

	public static class Resources
	{
		// What the host or a test registered under the path, else a file shipped in the game's
		// Resources folder as a TextAsset, else null.
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.resources.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!File.Exists(file))
				return null;
			TextAsset textAsset = new TextAsset();
			textAsset.name = Path.GetFileName(path);
			textAsset.text = File.ReadAllText(file);
			return textAsset;
		}

		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Unlike Unity, nothing is unloaded; the returned operation is already complete.
			AsyncOperation operation = new AsyncOperation();
			operation.Complete();
			return operation;
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full,
		Minimal,
		CancelOnInput,
		Hidden
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			// No movie plays; the path is only recorded.
			Engine.playedMovie = path;
			return true;
		}

		public static void Vibrate()
		{
			Engine.vibrations++;
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct LayerMask
	{
		static Dictionary<string, int> layers = Defaults();

		// Unity's built-in layers, and a free slot for each layer the project's settings name.
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!layers.TryGetValue(layerName, out layer)) {
				// Unity returns -1 for a name the project does not define. Here each new name gets
				// the next number from 8, so with the four defaults the first new name gets 8 and
				// the next gets 9.
				layer = 8 + layers.Count - 4;
				layers[layerName] = layer;
			}
			return layer;
		}

		internal static void Reset()
		{
			layers = Defaults();
		}

		static Dictionary<string, int> Defaults()
		{
			Dictionary<string, int> d = new Dictionary<string, int>();
			d["Default"] = 0;
			d["TransparentFX"] = 1;
			d["Ignore Raycast"] = 2;
			d["Water"] = 4;
			return d;
		}
	}
}
