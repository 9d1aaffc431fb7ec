// Stand-in for the game engine (UnityEngine): clock, input, application, log, saved settings,
// resources, screen and immediate-mode GUI. What a device would show or do is printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Plain fields that change only when written; Unity advances them itself every frame.
		/// </summary>
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape, Return, Pause, C }
	public enum DeviceOrientation { Portrait, FaceDown }

	/// <summary>
	/// Read by the scripts; set by the host between frames. A key is down for one frame and held
	/// until Release.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.Portrait;
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		static bool mouseDown, mouseHeld;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked; Unity also reports the other buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static void Press(KeyCode key) { down.Add(key); held.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); }
		public static void Pointer(bool pressed) { mouseDown = pressed && !mouseHeld; mouseHeld = pressed; }
		internal static void EndFrame() { down.Clear(); mouseDown = false; }
		internal static void Clear() { down.Clear(); held.Clear(); mouseDown = mouseHeld = false; }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool quitting;
		public static void OpenURL(string url) { Console.WriteLine("[link] " + url); }
		/// <summary>
		/// Only sets quitting and prints; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { quitting = true; Console.WriteLine("[quit]"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
		public static void LogException(Exception e) { Console.WriteLine("[exception] " + e); }
	}

	/// <summary>
	/// Saved settings, kept in a file beside the program so that they last across runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(path)) foreach (string line in File.ReadAllLines(path)) values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}
		/// <summary>
		/// Each write saves the file at once; Unity writes to disk on Save or on quit.
		/// </summary>
		static void Set(string key, string value) { Values()[key] = value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) { return Values().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values().TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Values().Clear(); Save(); }
		public static void Save() { File.WriteAllLines(path, Values().Select(p => p.Key + "\t" + p.Value)); }
	}

	/// <summary>
	/// Loads a file from the Resources folder beside the program by its path without extension.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			if (asset is TextAsset text) text.text = File.ReadAllText(file);
			return asset;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, which reports the real window.
		/// </summary>
		public static int width = 1125, height = 2436;
	}

	public enum TextAnchor { LowerRight }
	public class GUIStyleState { public Color textColor = Color.white; }
	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			// Prints the text instead of drawing it, ignoring position, alignment and font size.
			if (style.normal.textColor.a > 0f) Console.WriteLine("[gui] " + text);
		}
	}
}
