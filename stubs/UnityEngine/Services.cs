// Stand-in for the Unity engine: time, input, the device, the application, PlayerPrefs, logging,
// coroutine waits, file reads through WWW and the immediate-mode GUI, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.key == key; }

		/// <summary>
		/// Any axis but Horizontal reads 0 in this stub, while Unity reads every axis set up in its
		/// Input Manager and throws for an unknown name.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? Host.axis : 0; }

		public static Vector3 acceleration { get { return new Vector3(Host.tilt ?? 0, 0, 0); } }
	}

	public enum DeviceType { Handheld, Desktop }

	public static class SystemInfo
	{
		/// <summary>Desktop until the host tilts the device.</summary>
		public static DeviceType deviceType { get { return Host.tilt == null ? DeviceType.Desktop : DeviceType.Handheld; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// The stub gives a fixed 1280 by 720, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-runner");

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			// Unity's persistentDataPath is read-only, but this stub lets it be set.
			set { dataPath = value; }
		}

		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static string loadedLevelName { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.level = name; }

		/// <summary>
		/// Quit and OpenURL only print here, where Unity closes the player and opens the link.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); }

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
	}

	/// <summary>Ints and floats kept in PlayerPrefs.txt in Application.persistentDataPath, a line each.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		internal static string loadedFrom;

		static string FileName { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static Dictionary<string, object> All()
		{
			if (loadedFrom == Application.persistentDataPath) return prefs;
			loadedFrom = Application.persistentDataPath;
			prefs = new Dictionary<string, object>();
			if (File.Exists(FileName))
				foreach (string[] p in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
					prefs[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
			return prefs;
		}

		static void Set(string key, object value)
		{
			// The file is rewritten on every change, where Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			All()[key] = value;
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) { return All().ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0) { return All().TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0) { return All().TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetFloat(string key, float value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Reads the file at the path; bytes stays null when there is none.</summary>
	public class WWW
	{
		public readonly byte[] bytes;

		public WWW(string url)
		{
			if (File.Exists(url)) bytes = File.ReadAllBytes(url);
		}
	}

	/// <summary>Immediate mode: what is drawn is recorded for the host, and a button is true in the frame
	/// in which the host pressed it.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		internal static int fields;

		public static bool Button(Rect position, string text)
		{
			Host.drawn.Add("button: " + text.Trim());
			if (Host.press != text.Trim()) return false;
			Host.press = null;
			return true;
		}

		public static void Label(Rect position, string text) { Host.drawn.Add(text); }

		public static void Box(Rect position, string text) { Host.drawn.Add("box: " + text); }

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (++fields == Host.field)
			{
				text = Host.typed;
				Host.field = 0;
			}
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Host.drawn.Add("field " + fields + ": " + text);
			return text;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.Label(new Rect(), text); }
	}
}
