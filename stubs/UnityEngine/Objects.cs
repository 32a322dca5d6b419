// Stand-in for the Unity engine (namespace UnityEngine): game objects and the components that the
// game's scripts use. Not Unity: only what the scripts call, plus AddComponent for the host's scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Marks the object; it is removed at the end of the frame.</summary>
		public static void Destroy(GameObject obj) { Host.destroying.Add(obj); }

		/// <summary>Clones a prefab (or any object) with copies of its components into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component part = c.Copy();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			if (!Host.building) copy.Wake();
			return copy;
		}

		public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T { gameObject = this };
			components.Add(part);
			if (part is MonoBehaviour script && activeSelf && Host.objects.Contains(this) && !Host.building) script.Wake();
			return part;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			if (Host.building || !Host.objects.Contains(this)) return;
			if (value) Wake();
			else foreach (MonoBehaviour script in Scripts().Where(s => s.enabled)) script.Call("OnDisable");
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		/// <summary>Calls the method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Send(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Send(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in Scripts()) received |= script.Call(methodName, value);
			return received;
		}

		internal List<MonoBehaviour> Scripts() { return components.OfType<MonoBehaviour>().ToList(); }

		internal void Wake() { foreach (MonoBehaviour script in Scripts()) script.Wake(); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	/// <summary>Position and rotation in the world; the stand-in has no parents, so local equals world.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		/// <summary>The rotation as the angles, 0 to 360 degrees, that Quaternion.Euler takes.</summary>
		public Vector3 localEulerAngles
		{
			get
			{
				Quaternion q = rotation;
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
					Degrees(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
					Degrees(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
			}
		}

		static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		internal bool started;
		const BindingFlags Own = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		/// <summary>Calls the script's method of that name, if it has one; an exception is printed, as in Unity's console.</summary>
		internal bool Call(string method, object value = null)
		{
			MethodInfo found = GetType().GetMethod(method, Own);
			if (found == null) return false;
			try
			{
				found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
			catch (Exception e)
			{
				Host.Report(e);
			}
			return true;
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled) Call("OnEnable");
		}

		internal void Remove()
		{
			if (!awoken) return;
			if (enabled && gameObject.activeSelf) Call("OnDisable");
			Call("OnDestroy");
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Host.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		public bool IsInvoking(string methodName) { return Host.invokes.Exists(i => i.target == this && i.method == methodName); }

		/// <summary>Runs the routine to its first yield, then resumes it in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, body = routine }); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the active object tagged MainCamera.</summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip) { Console.WriteLine(gameObject.name + " plays " + clip.name + " at volume " + volume); }
	}

	/// <summary>A blank clip: a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>Keeps the name of the animation last cross-faded to.</summary>
	public class Animation : Behaviour
	{
		public string playing;

		public void CrossFade(string animation) { playing = animation; }
	}

	public class Animator : Behaviour { }

	/// <summary>A sphere trigger around the object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }
}
