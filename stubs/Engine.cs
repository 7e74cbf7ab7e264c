// Stand-in for the Unity player loop: the host registers scenes, loads them, feeds touches and keys
// and runs frames; what the phone would show (URLs, movie, quit, print) goes to Engine.Log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	// One GUI.DrawTexture, GUI.Button or GUI.BeginGroup of the last frame.
	public struct Drawn
	{
		public string Kind, Name, Skin;
		public Rect Rect;
		public float Angle, Alpha;
		public override string ToString() { return $"{Kind} {Name} {Rect}" + (Skin != null ? " skin " + Skin : "") + (Angle != 0 ? $" angle {Angle}" : "") + (Alpha != 1 ? $" alpha {Alpha:0.##}" : ""); }
	}

	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Drawn> Drawn = new List<Drawn>();
		public static string PrefsPath = "PlayerPrefs.txt";

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Queue<(TouchPhase phase, Vector2 at)> touches = new Queue<(TouchPhase, Vector2)>();
		static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool held;
		internal static bool building, clickUsed;
		internal static string pendingLoad;

		public static void Write(string line) { Log.Add(line); Console.WriteLine(line); }

		// The active objects of the scene, in creation order.
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.active && !g.destroyed); } }
		static List<T> All<T>() { return Objects.SelectMany(g => g.components).OfType<T>().ToList(); }

		internal static void Add(GameObject g) { g.inScene = true; objects.Add(g); }

		// Takes an object and its children out of the scene.
		public static GameObject Prefab(GameObject g)
		{
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		// Removes every scene object and runs the scene's builder; Awake follows for all its scripts.
		public static void Load(string scene)
		{
			if (!Scenes.TryGetValue(scene, out Action build)) throw new ArgumentException("no scene " + scene);
			foreach (GameObject g in objects.ToList()) Kill(g);
			objects.Clear();
			touching.Clear();
			building = true;
			try { build(); } finally { building = false; }
			foreach (GameObject g in objects.ToList()) AwakeNow(g);
		}

		internal static void AwakeNow(GameObject g)
		{
			foreach (Component c in g.components.ToList()) AwakeNow(c);
			foreach (Transform child in g.transform.children.ToList()) AwakeNow(child.gameObject);
		}

		internal static void AwakeNow(Component c)
		{
			if (c is MonoBehaviour m && !m.awoken && m.gameObject.inScene)
			{
				m.awoken = true;
				Send(m, "Awake", null);
			}
		}

		public static void Touch(TouchPhase phase, Vector2 screen) { touches.Enqueue((phase, screen)); }
		public static void Key(KeyCode key) { keys.Enqueue(key); }

		// Clears the scene, input, log and clock.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			objects.Clear(); toDestroy.Clear(); touches.Clear(); keys.Clear(); touching.Clear();
			Log.Clear(); Drawn.Clear();
			pendingLoad = null; held = false;
			Input.touch = null; Input.key = KeyCode.None; Input.mouseDown = Input.mouseUp = false;
			Time.time = 0; Time.timeScale = 1;
		}

		public static void Frame()
		{
			ApplyInput();
			// Each frame advances a fixed 0.02 seconds times Time.timeScale, unlike Unity, where
			// deltaTime is the measured time of the frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Scripts())
			{
				if (!m.started) { m.started = true; Send(m, "Start", null); }
				if (Alive(m)) Send(m, "Update", null);
			}
			Physics();
			Drawn.Clear();
			clickUsed = false;
			// OnGUI runs once a frame here, while Unity calls it several times a frame, for layout
			// and for each event.
			foreach (MonoBehaviour m in Scripts()) { GUI.Reset(); Send(m, "OnGUI", null); }
			foreach (AudioSource a in All<AudioSource>()) a.left -= 0.02f;
			foreach (Object o in toDestroy.ToList()) Kill(o);
			toDestroy.Clear();
			if (pendingLoad != null)
			{
				string scene = pendingLoad;
				pendingLoad = null;
				Load(scene);
			}
		}

		static void ApplyInput()
		{
			Input.mouseDown = Input.mouseUp = false;
			Input.key = keys.Count > 0 ? keys.Dequeue() : KeyCode.None;
			if (touches.Count > 0)
			{
				var (phase, at) = touches.Dequeue();
				Input.touch = new UnityEngine.Touch { phase = phase, position = at };
				Input.mousePosition = new Vector3(at.x, at.y, 0);
				Input.mouseDown = phase == TouchPhase.Began;
				Input.mouseUp = phase == TouchPhase.Ended;
				held = !Input.mouseUp;
			}
			else if (held) Input.touch = new UnityEngine.Touch { phase = TouchPhase.Stationary, position = Input.touch.Value.position };
			else Input.touch = null;
		}

		static List<MonoBehaviour> Scripts() { return All<MonoBehaviour>(); }
		static bool Alive(Component c) { return c && c.gameObject.active && c.gameObject.inScene && !c.gameObject.destroyed; }

		// Rigidbodies fall and move; overlapping colliders get OnTriggerEnter, then OnTriggerStay.
		static void Physics()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody rb in All<Rigidbody>())
			{
				if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f * dt, 0);
				rb.transform.position = rb.transform.position + rb.velocity * dt;
			}
			List<Collider> cols = All<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<(Collider a, Collider b, bool enter)>();
			for (int i = 0; i < cols.Count; i++)
			{
				Bounds bi = cols[i].bounds;
				for (int j = i + 1; j < cols.Count; j++)
				{
					if (!cols[i].attachedRigidbody && !cols[j].attachedRigidbody) continue;
					Bounds bj = cols[j].bounds;
					// Overlap is tested on x and y bounds only, with z ignored. Any overlap counts
					// as a trigger contact whether or not a collider is set as a trigger, unlike
					// Unity. No OnTriggerExit is ever sent, and overlapping bodies are not pushed
					// apart.
					if (bi.max.x < bj.min.x || bj.max.x < bi.min.x || bi.max.y < bj.min.y || bj.max.y < bi.min.y) continue;
					now.Add((cols[i], cols[j]));
					events.Add((cols[i], cols[j], !touching.Contains((cols[i], cols[j]))));
				}
			}
			touching = now;
			foreach (var (a, b, enter) in events)
			{
				string message = enter ? "OnTriggerEnter" : "OnTriggerStay";
				if (Alive(a) && Alive(b)) Broadcast(a.gameObject, message, b);
				if (Alive(a) && Alive(b)) Broadcast(b.gameObject, message, a);
			}
		}

		internal static void Destroy(Object o) { if (o && !toDestroy.Contains(o)) toDestroy.Add(o); }

		/// <summary>
		/// Destroyed objects and components get no OnDestroy or OnDisable message here, unlike
		/// Unity.
		/// </summary>
		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		internal static void Broadcast(GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				if (m && g.active) Send(m, message, arg);
		}

		// Calls the message method found by name on the script's class or its bases, most derived first.
		internal static void Send(MonoBehaviour m, string message, object arg)
		{
			Type type = m.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
				messages[(type, message)] = method;
			}
			if (method == null) return;
			try { method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static bool IsNamed(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}
	}
}
