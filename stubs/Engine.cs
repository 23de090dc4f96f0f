// Stand-in for the engine's core (UnityEngine): objects, components, behaviours, coroutines, time and
// the frame loop. It renders nothing; a host program builds the scene, calls Engine.frame and reads
// what would show and sound through Engine.snapshot and Engine.on_event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> on_event = Console.WriteLine;
		public static List<Coroutine> coroutines = new List<Coroutine>();
		public static int frame_count;
		static HashSet<Behaviour> awoken = new HashSet<Behaviour>();
		static HashSet<Behaviour> started = new HashSet<Behaviour>();

		public static void reset(int width, int height)
		{
			objects.Clear();
			coroutines.Clear();
			awoken.Clear();
			started.Clear();
			frame_count = 0;
			Time.time = 0;
			Screen.width = width;
			Screen.height = height;
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
		}

		public static IEnumerable<Component> active_components()
		{
			return objects.Where(o => o.active).SelectMany(o => o.components);
		}

		static List<Behaviour> live_behaviours()
		{
			return active_components().OfType<Behaviour>().Where(b => b.enabled).ToList();
		}

		static void call(Behaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (info == null) return;
			try {
				info.Invoke(behaviour, null);
			} catch (TargetInvocationException e) {
				on_event("exception in " + behaviour.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		/// <summary>
		/// Awake for every behaviour not yet awoken, then Start for every one not yet started, so each
		/// Start sees what all the Awakes set.
		/// </summary>
		public static void begin()
		{
			foreach (Behaviour b in live_behaviours().Where(b => awoken.Add(b))) call(b, "Awake");
			foreach (Behaviour b in live_behaviours().Where(b => started.Add(b))) call(b, "Start");
		}

		/// <summary>
		/// One frame: Update, the coroutines that are due, animation time, then OnGUI. While a
		/// download is pending, frames keep to real time so that it takes its time as on a device.
		/// </summary>
		public static void frame(params Touch[] touches)
		{
			begin();
			Input.touches = touches;
			if (touches.Length > 0) Input.mousePosition = touches[touches.Length - 1].position;
			GUI.tap = touches.Where(t => t.phase == TouchPhase.Began).Select(t => (Vector2?)new Vector2(t.position.x, Screen.height - t.position.y)).FirstOrDefault();
			foreach (Behaviour b in live_behaviours()) call(b, "Update");
			foreach (Coroutine c in coroutines.ToList()) if (c.due()) c.step();
			coroutines.RemoveAll(c => c.done);
			foreach (Animation a in live_behaviours().OfType<Animation>()) a.advance(Time.deltaTime);
			GUI.drawn.Clear();
			foreach (Behaviour b in live_behaviours()) call(b, "OnGUI");
			bool downloading = coroutines.Any(c => c.waiting is WWW && !((WWW)c.waiting).isDone);
			frame_count++;
			Time.time = frame_count * Time.deltaTime;
			if (downloading) Thread.Sleep(33);
		}

		/// <summary>
		/// What a person would see and hear now: each active object's visible parts, then what OnGUI
		/// drew in the last frame.
		/// </summary>
		public static List<string> snapshot()
		{
			List<string> lines = new List<string>();
			foreach (GameObject o in objects.Where(o => o.active)) {
				foreach (Component c in o.components) {
					string shown = c.describe();
					if (shown != null) lines.Add(o.name + ": " + shown);
				}
			}
			foreach (GUI.Drawn d in GUI.drawn) lines.Add("GUI " + d.kind + " \"" + d.text.Replace("\n", "\\n") + "\" at " + d.rect);
			return lines;
		}
	}

	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public virtual Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public virtual T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public virtual Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public virtual T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public virtual Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public virtual Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public virtual T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>What this part shows or sounds, for the snapshot; null when nothing.</summary>
		public virtual string describe()
		{
			return null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public virtual Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			Engine.coroutines.Add(coroutine);
			coroutine.step();
			return coroutine;
		}

		public virtual Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// A routine that runs up to each yield: null waits a frame, WaitForSeconds simulated time, a WWW
	/// until it is done.
	/// </summary>
	public class Coroutine
	{
		IEnumerator routine;
		public object waiting;
		public bool done;
		int stepped_frame;
		float resume_time;

		public Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		public virtual bool due()
		{
			if (waiting is WaitForSeconds) return Time.time >= resume_time;
			if (Engine.frame_count == stepped_frame) return false;
			return !(waiting is WWW) || ((WWW)waiting).isDone;
		}

		public virtual void step()
		{
			stepped_frame = Engine.frame_count;
			try {
				done = !routine.MoveNext();
			} catch (Exception e) {
				done = true;
				Engine.on_event("exception in coroutine: " + e);
			}
			waiting = done ? null : routine.Current;
			if (waiting is WaitForSeconds) resume_time = Time.time + ((WaitForSeconds)waiting).seconds;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.on_event("log " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Engine.on_event("open URL " + url);
		}
	}
}
