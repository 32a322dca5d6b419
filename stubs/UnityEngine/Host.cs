// Stand-in for the Unity engine: the host's side. Unity builds scenes and runs frames itself; here the
// example and the tests register what each scene holds, run frames and give input through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60;

		/// <summary>Input for the frames to come: the key held down, the Horizontal axis, a handheld's tilt,
		/// the OnGUI button to press, and the text to type into the field with that number (from 1).</summary>
		public static KeyCode? key;
		public static float axis;
		public static float? tilt;
		public static string press;
		public static int field;
		public static string typed;

		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<string> drawn = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static double now;
		internal static bool building;
		internal static string level;
		static int frames;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.All(); } }

		/// <summary>Registers what the scene of that name holds, built when the level loads.</summary>
		public static void Register(string name, Action build) { levels[name] = build; }

		/// <summary>An object kept out of the scene, for Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Starts over as a new run of the program: no objects or input, time 1, a fresh seed, PlayerPrefs read
		/// again from dataPath, where the databases are kept too.</summary>
		public static void Reset(string dataPath)
		{
			foreach (GameObject o in objects.ToList()) Remove(o);
			routines.Clear();
			touching.Clear();
			level = null;
			key = null;
			axis = 0;
			tilt = null;
			press = null;
			field = 0;
			Time.timeScale = 1;
			Random.generator = new System.Random(1);
			Application.persistentDataPath = dataPath;
			PlayerPrefs.loadedFrom = null;
		}

		/// <summary>Destroys every object not kept and builds the registered scene.</summary>
		public static void Load(string name)
		{
			if (!levels.TryGetValue(name, out Action build))
			{
				Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been registered");
				return;
			}
			Console.WriteLine("Loading level " + name);
			foreach (GameObject o in objects.Where(o => !o.kept).ToList()) Remove(o);
			touching.Clear();
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			build();
			building = false;
			foreach (GameObject o in objects.Skip(first).Where(o => o.activeSelf).ToList()) o.Wake();
			// What the scene's Awake destroys is removed before any Start runs.
			Flush();
		}

		/// <summary>Sends the message to every active object; false when none of them takes it.</summary>
		public static bool Click(string message)
		{
			bool received = false;
			foreach (GameObject o in Active()) received |= o.Send(message, null);
			return received;
		}

		/// <summary>One frame of 1/60 s.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			drawn = new List<string>();
			GUI.fields = 0;
			foreach (MonoBehaviour script in Running().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Touch();
			}
			Each("Update");
			foreach (Invocation due in invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(due)) continue;
				if (due.rate > 0) due.due += due.rate;
				else invokes.Remove(due);
				due.target.Call(due.method);
			}
			routines.RemoveAll(r => r.owner.gameObject.destroyed || !r.owner.gameObject.activeSelf);
			foreach (Routine routine in routines.Where(r => r.frame < frames && r.until <= now + 1e-6).ToList()) Resume(routine);
			Each("OnGUI");
			Flush();
			frames++;
			if (level == null) return;
			string next = level;
			level = null;
			Load(next);
		}

		internal static void Resume(Routine routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			// null and WWW resume in the next frame, WaitForSeconds once that much scaled time has passed.
			routine.frame = frames;
			routine.until = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		/// <summary>A script's exception is printed, as in Unity's console, and the frame goes on.</summary>
		internal static void Report(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }

		internal static List<GameObject> Active() { return objects.Where(o => o.activeSelf && !o.destroyed).ToList(); }

		static IEnumerable<MonoBehaviour> Running()
		{
			// Each script is checked again when its turn comes, as an earlier one may have disabled it.
			return Active().SelectMany(o => o.Scripts()).ToList().Where(s => s.enabled && s.gameObject.activeSelf && !s.gameObject.destroyed);
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour script in Running()) script.Call(method);
		}

		/// <summary>Triggers: OnTriggerEnter on the step two colliders come to overlap, then OnTriggerStay.</summary>
		static void Touch()
		{
			List<Collider> colliders = Active().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					overlapping.Add((a, b));
					a.gameObject.Send(message, b);
					b.gameObject.Send(message, a);
				}
			touching = overlapping;
		}

		static void Flush()
		{
			foreach (GameObject o in destroying.ToList()) Remove(o);
			destroying.Clear();
		}

		static void Remove(GameObject o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			foreach (MonoBehaviour script in o.Scripts()) script.Remove();
			objects.Remove(o);
			invokes.RemoveAll(i => i.target.gameObject == o);
		}
	}
}
