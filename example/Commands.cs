using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The typed commands with which the host plays the game.</summary>
public static class Commands
{
	/// <summary>Registers the scenes, builds the first one and runs its first frame.</summary>
	public static void Start(string scene)
	{
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		try
		{
			switch (words[0])
			{
				case "wait":
					// Seconds become frames of 1/60 s: "wait 0.5" gives Round(0.5 * 60) = 30
					// frames, and anything under half a frame runs none.
					for (int i = (int)Math.Round(Number(rest) / Host.FrameTime); i > 0; i--) Host.Frame();
					break;
				case "click":
					if (!Host.Click(rest)) Console.WriteLine("Nothing here takes " + rest);
					break;
				case "gui":
					// Press is set before the frame; if it is still set afterwards, no drawn
					// button took it.
					Host.press = rest;
					Host.Frame();
					if (Host.press != null) Console.WriteLine("No button " + rest + " was drawn");
					Host.press = null;
					break;
				case "type":
					string[] field = rest.Split(' ', 2);
					// "type 2 hello world" puts "hello world" into field 2; a field left non-zero
					// after the frame was never drawn.
					Host.field = int.Parse(field[0]);
					Host.typed = field.Length > 1 ? field[1] : string.Empty;
					Host.Frame();
					if (Host.field != 0) Console.WriteLine("No field " + field[0] + " was drawn");
					Host.field = 0;
					break;
				case "key":
					// An unknown key name throws ArgumentException, which the catch below prints.
					Host.key = Enum.Parse<KeyCode>(rest);
					Host.Frame();
					Host.key = null;
					break;
				case "axis":
					// Axis and tilt run no frame and stay in effect until changed.
					Host.axis = Number(rest);
					break;
				case "tilt":
					Host.tilt = Number(rest);
					break;
				case "release":
					// An object without an EasyButton gives a NullReferenceException, which is
					// caught and printed.
					Find(rest).GetComponent<EasyButton>().Release();
					break;
				case "slide":
					string[] slider = rest.Split(' ');
					Find(slider[0]).GetComponent<UISlider>().sliderValue = Number(slider[1]);
					break;
				case "scene":
					Application.LoadLevel(rest);
					Host.Frame();
					Host.Frame();
					break;
				case "show":
					Show();
					break;
				case "":
					break;
				default:
					Console.WriteLine("Unknown command " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("Cannot " + line + ": " + e.Message);
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same on any machine.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		// Only active objects match, and the first of several with the same name wins.
		return Host.Objects.FirstOrDefault(o => o.activeSelf && o.name == name) ?? throw new ArgumentException("no active object " + name);
	}

	static void Show()
	{
		Console.WriteLine("Level " + Application.loadedLevelName);
		foreach (GameObject o in Host.Objects.Where(o => o.activeSelf))
		{
			// The first of label text (newlines escaped to keep one line), texture name, slider
			// value or place is shown.
			string shown = o.GetComponent<UILabel>()?.text.Replace("\n", "\\n") ?? o.GetComponent<UITexture>()?.mainTexture?.name
				?? o.GetComponent<UISlider>()?.sliderValue.ToString(CultureInfo.InvariantCulture) ?? Place(o.transform);
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null) shown = (shown == null ? string.Empty : shown + ", ") + "volume " + audio.volume.ToString(CultureInfo.InvariantCulture);
			Console.WriteLine("  " + o.name + (shown == null ? string.Empty : ": " + shown));
		}
		foreach (string drawn in Host.drawn) Console.WriteLine("  GUI " + drawn.Replace("\n", "\n      "));
		foreach (var pref in Host.Prefs) Console.WriteLine("  PlayerPrefs " + pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
	}

	static string Place(Transform t)
	{
		// w of 0.99999 is about half a degree of turn, so the identity rotation (w = 1) counts as
		// unturned.
		bool turned = Math.Abs(t.rotation.w) < 0.99999f;
		// An unturned object at the origin shows nothing, and its line is just the name.
		if (!turned && Vector3.Distance(t.position, Vector3.zero) == 0) return null;
		return "at " + t.position + (turned ? " turned " + t.rotation : string.Empty);
	}
}
