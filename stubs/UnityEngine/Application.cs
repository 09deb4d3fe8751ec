// Stands in for UnityEngine (Unity's engine): Application, Time, Screen, PlayerPrefs, Debug, Resources and their enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18,
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Application
	{
		internal static string level = "", pendingLevel;
		public static string loadedLevelName => level;
		public static void LoadLevel(string name) { pendingLevel = name; }
		public static string persistentDataPath => EngineHost.PersistentDataPath;
		public static void Quit() { EngineHost.QuitRequested = true; }
		/// <summary>
		/// Nothing is opened in this stub: the URL is only recorded and printed, while Unity hands
		/// it to the system.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); Console.WriteLine("OpenURL: " + url); }
	}

	public static class Time
	{
		internal const float Step = 1f / 30;
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/30 second times timeScale in this stub, so every stepped frame adds the same
		/// time; Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => Step * timeScale;
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width => EngineHost.ScreenWidth;
		public static int height => EngineHost.ScreenHeight;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	// kept in a file under persistentDataPath, one "type key value" line each (key and value escaped)
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;
		static string File => Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null && loadedFrom == File) return prefs;
				prefs = new Dictionary<string, object>();
				loadedFrom = File;
				if (System.IO.File.Exists(File))
					foreach (string[] p in System.IO.File.ReadAllLines(File).Select(l => l.Split(' ')).Where(p => p.Length == 3))
					{
						string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						prefs[k] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return prefs;
			}
		}
		internal static void Reload() { prefs = null; }

		static T Get<T>(string key, T def) { return Prefs.TryGetValue(key, out object v) && v is T t ? t : def; }
		/// <summary>
		/// Every Set rewrites the whole file at once, unlike Unity, which writes on Save or on
		/// quit.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void Save()
		{
			Directory.CreateDirectory(EngineHost.PersistentDataPath);
			System.IO.File.WriteAllLines(File, Prefs.Select(p => (p.Value is int ? "i " : p.Value is float ? "f " : "s ") + Uri.EscapeDataString(p.Key) + " "
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		// Resources/<name>.xml or .txt beside the program
		public static T Load<T>(string path) where T : Object
		{
			// Only TextAsset loads in this stub; Unity's Resources.Load also finds other asset
			// types.
			if (typeof(T) != typeof(TextAsset)) return null;
			string file = new[] { ".xml", ".txt", "" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(System.IO.File.Exists);
			return file == null ? null : (T)(Object)new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
		}
	}
}
