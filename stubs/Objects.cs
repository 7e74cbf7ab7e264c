// Stand-in for Unity's object model (UnityEngine): Object, GameObject, components, transforms,
// rigidbodies, box colliders, renderers, camera, animation, audio, textures and GUI skins.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		// A destroyed object is null and false, as in Unity.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.AwakeNow(clone);
			if (original is GameObject) return clone;
			return clone.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object o) { Engine.Destroy(o); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool isActive = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Add(this);
		}

		// Unity 3: the object's own flag.
		public bool active { get { return isActive; } set { isActive = value; } }
		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public static GameObject FindWithTag(string tag) { return Engine.Objects.FirstOrDefault(g => g.tag == tag); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c && Engine.IsNamed(c.GetType(), type)); }
		public Component GetComponentInChildren(Type type)
		{
			Component own = GetComponent(type);
			if (own) return own;
			foreach (Transform child in transform.children)
			{
				Component found = child.gameObject.GetComponentInChildren(type);
				if (found) return found;
			}
			return null;
		}

		public Component AddComponent(string type) { return AddComponent(Engine.FindType(type)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (inScene && !Engine.building) Engine.AwakeNow(c);
			return c;
		}

		public void SendMessage(string method) { Engine.Broadcast(this, method, null); }

		// A copy of this object and its children, components by MemberwiseClone.
		internal GameObject Clone(Transform parent)
		{
			// A name that already ends in (Clone) is kept, so cloning a clone of "a" gives
			// a(Clone), where Unity would give a(Clone)(Clone); children keep their names, as in
			// Unity.
			GameObject g = new GameObject(name.EndsWith("(Clone)") || parent != null ? name : name + "(Clone)") { tag = tag, isActive = isActive };
			g.transform.CopyLocal(transform, parent);
			foreach (Component c in components.Skip(1).Where(c => c))
				g.components.Add(c.CloneFor(g));
			foreach (Transform child in transform.children.ToList()) child.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

		internal virtual Component CloneFor(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Engine.Write("print: " + message); }
		internal override Component CloneFor(GameObject g)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(g);
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal void CopyLocal(Transform from, Transform parent)
		{
			localPos = from.localPos; localScl = from.localScl; localRot = from.localRot;
			if (parent != null) { parentT = parent; parent.children.Add(this); }
		}

		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }
		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
			set
			{
				if (parentT == null) { localPos = value; return; }
				Vector3 s = parentT.lossyScale, p = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
				localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).Normalized(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		// Applied at once as one 0.02 s physics step would apply it.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity = velocity + force / mass * 0.02f; break;
				case ForceMode.Acceleration: velocity = velocity + force * 0.02f; break;
				case ForceMode.Impulse: velocity = velocity + force / mass; break;
				default: velocity = velocity + force; break;
			}
		}
	}

	public class Collider : Component
	{
		internal virtual Vector3 Size { get { return Vector3.one; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}

		// The axis-aligned box around the rotated, scaled collider.
		public Bounds bounds
		{
			get
			{
				Vector3 h = Vector3.Scale(Size, transform.lossyScale) / 2, c = transform.position;
				Quaternion r = transform.rotation;
				Vector3 ax = r * new Vector3(h.x, 0, 0), ay = r * new Vector3(0, h.y, 0), az = r * new Vector3(0, 0, h.z);
				Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds { min = c - e, max = c + e };
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Bounds b = bounds;
			return new Vector3(Math.Clamp(p.x, b.min.x, b.max.x), Math.Clamp(p.y, b.min.y, b.max.y), Math.Clamp(p.z, b.min.z, b.max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material[] shared = { new Material() };
		/// <summary>
		/// Returns the one material itself, unlike Unity, where reading renderer.material gives
		/// this renderer its own copy of the shared material.
		/// </summary>
		public Material material { get { return shared[0]; } set { shared[0] = value; } }
		public Material[] materials { get { return shared; } }
		internal override Component CloneFor(GameObject g)
		{
			Renderer c = (Renderer)base.CloneFor(g);
			c.shared = new[] { new Material { mainTexture = material.mainTexture } };
			return c;
		}
	}

	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	// Perspective, looking along +z from the object's position.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get { return Engine.Objects.Where(g => g.tag == "MainCamera").Select(g => (Camera)g.GetComponent(typeof(Camera))).FirstOrDefault(c => c); }
		}
		float HalfHeight(float distance) { return distance * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		/// <summary>
		/// The camera's rotation is never read, while Unity's ScreenToWorldPoint follows it; s.z is
		/// taken as the distance along +z.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float hh = HalfHeight(s.z), hw = hh * Screen.width / Screen.height;
			return transform.position + new Vector3((s.x / Screen.width * 2 - 1) * hw, (s.y / Screen.height * 2 - 1) * hh, s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 d = w - transform.position;
			float hh = HalfHeight(d.z), hw = hh * Screen.width / Screen.height;
			return new Vector3((d.x / hw + 1) / 2 * Screen.width, (d.y / hh + 1) / 2 * Screen.height, d.z);
		}
	}

	public class Animation : Behaviour
	{
		string playing;
		public void CrossFade(string animation) { playing = animation; }
		/// <summary>
		/// Stays true for the last name passed to CrossFade, with no end; in Unity a clip that is
		/// not looping stops counting as playing when it finishes.
		/// </summary>
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays its clip for clip.length seconds; loop keeps it playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		internal float left;
		bool on;
		public bool isPlaying { get { return on && clip != null && (loop || left > 0); } }
		public void Play() { on = true; left = clip != null ? clip.length : 0; }
		public void Stop() { on = false; }
	}

	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }
	public class GUISkin : Object { public GUIStyle button = new GUIStyle(); }
}
