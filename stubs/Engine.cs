// Stand-in for the Unity engine, which can't run here: game objects, components, the messages a
// MonoBehaviour gets, coroutines, game time, and the host's frame that a playing scene would run.
// Written from what src/ calls; only those members and the few a host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part of the engine: the live objects, what the stand-ins report, and the frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		internal static readonly List<Routine> routines = new List<Routine>();
		/// <summary>What closes when the player dismisses a native overlay (a shown ad).</summary>
		internal static readonly List<Action> overlays = new List<Action>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		/// <summary>
		/// One frame of the given length: the game was paused under any overlay, which the player
		/// has now closed; then Start before a behaviour's first Update, then Update and OnGUI, then
		/// the coroutines and timed destroys that are due.
		/// </summary>
		public static void Frame(float seconds)
		{
			foreach (Action close in overlays.ToArray())
			{
				overlays.Remove(close);
				close();
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours(false))
				if (Runs(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in Behaviours(true))
					if (Runs(b))
						Call(b, message, null);
			foreach (Routine r in routines.ToArray())
				if (r.due <= Time.time)
					r.Step();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					Object.Destroy(d.Key);
				}
		}

		/// <summary>
		/// Clears the whole engine state, so that each test starts on an empty scene.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			log.Clear();
			routines.Clear();
			overlays.Clear();
			destroys.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.levels.Clear();
			Application.loadedLevelName = null;
			PlayerPrefs.values.Clear();
			SceneManagement.SceneManager.loadedOnTop.Clear();
			Advertisements.Advertisement.ready = false;
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b && b.started == started)
						list.Add(b);
			return list;
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.gameObject.alive && b.gameObject.activeSelf && b.enabled;
		}

		internal static void Call(object target, string method, object arg)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Report(string text)
		{
			Console.WriteLine(text);
			log.Add(text);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
	}

	public class Object
	{
		public string name;
		internal bool alive = true;
		internal bool kept;

		/// <summary>
		/// Copies the object and its components, field values and all, to that place, and wakes it.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component d = (Component)c.MemberwiseClone();
					if (d is MonoBehaviour b)
						b.started = false;
					copy.Add(d);
				}
			foreach (Component c in copy.components.ToArray())
				Engine.Call(c, "Awake", null);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject o && o.alive)
				foreach (Component c in o.components.ToArray())
					Engine.Call(c, "OnDestroy", null);
			obj.alive = false;
			Engine.objects.Remove(obj as GameObject);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.DestroyLater(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Engine.Call(c, "Awake", null);
			return c;
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		/// <summary>
		/// Calls the method on each component that has it, private or not.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield now, and on from there as its waits come due.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			new Routine(this, routine).Step();
		}
	}

	class Routine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator body;
		internal float due;

		internal Routine(MonoBehaviour owner, IEnumerator body)
		{
			this.owner = owner;
			this.body = body;
		}

		internal void Step()
		{
			Engine.routines.Remove(this);
			if (!owner.gameObject.alive || !body.MoveNext())
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			due = Time.time + (wait == null ? 0 : wait.seconds);
			Engine.routines.Add(this);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		/// <summary>Set by the host: whether a camera sees the body.</summary>
		public bool isVisible;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
