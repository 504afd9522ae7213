// Stand-in of the Unity 4 engine (UnityEngine), not the engine itself: settings store, screen,
// input, application, log and resources. What the game asks of the engine is recorded in
// Application.log for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum SystemLanguage { English, French, Spanish, German, Italian, Portuguese, Unknown }

	// An in-memory store that lasts across level loads.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int v;
			return ints.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Input
	{
		// The keys the host holds this frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class Application
	{
		public static List<string> log = new List<string> ();
		public static string loadedLevelName;
		// The level to load at the end of the frame.
		public static string levelToLoad;
		public static bool quitting;

		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable ("LANG") ?? "";
				string[] codes = { "en", "fr", "es", "de", "it", "pt" };
				int i = Array.IndexOf (codes, lang.Length >= 2 ? lang.Substring (0, 2) : lang);
				return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
			}
		}

		public static void LoadLevel (string name)
		{
			log.Add ("load " + name);
			levelToLoad = name;
		}

		public static void Quit ()
		{
			log.Add ("quit");
			quitting = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Application.log.Add ("log " + message);
		}
	}

	public static class Resources
	{
		// The art is missing: a blank placeholder named after the path.
		public static Object Load (string path, Type type)
		{
			return new Texture { name = path };
		}
	}
}
