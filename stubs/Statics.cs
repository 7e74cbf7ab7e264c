// Stand-in for Unity's static services (UnityEngine): Time, Input, GUI, Screen, Application,
// Resources, PlayerPrefs and iPhoneUtils. Host-facing calls are written to Engine.Log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum RuntimePlatform { IPhonePlayer, Android }
	public enum iPhoneMovieControlMode { Full }
	public enum EventType { Repaint }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static Touch? touch;
		internal static bool mouseDown, mouseUp;
		internal static KeyCode key;
		public static Vector3 mousePosition;
		/// <summary>
		/// At most one touch exists and GetTouch ignores its index, unlike Unity's multi-touch
		/// input.
		/// </summary>
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch.Value; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void OpenURL(string url) { Engine.Write("OpenURL " + url); }
		public static void Quit() { Engine.Write("Quit"); }
	}

	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode mode) { Engine.Write("PlayMovie " + path); }
	}

	// One OnGUI pass a frame, recorded in Engine.Drawn.
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		internal static Vector2 offset;
		internal static float angle;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		internal static void Reset() { skin = null; color = Color.white; offset = new Vector2(); angle = 0; groups.Clear(); }

		static Rect Record(string kind, string name, Rect r)
		{
			Rect onScreen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			Engine.Drawn.Add(new Drawn { Kind = kind, Name = name, Skin = skin?.name, Rect = onScreen, Angle = angle, Alpha = color.a });
			return onScreen;
		}

		public static void DrawTexture(Rect r, Texture t) { Record("texture", t?.name, r); }
		public static bool Button(Rect r, Texture t) { return Clicked(Record("button", t?.name, r)); }
		public static bool Button(Rect r, string text) { return Clicked(Record("button", text, r)); }

		// True when the mouse was released inside it this frame; the click is then used up.
		static bool Clicked(Rect r)
		{
			if (!Input.mouseUp || Engine.clickUsed) return false;
			if (!r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) return false;
			Engine.clickUsed = true;
			return true;
		}

		public static void BeginGroup(Rect r) { Record("group", "", r); groups.Push(offset); offset = new Vector2(offset.x + r.x, offset.y + r.y); }
		public static void EndGroup() { offset = groups.Pop(); }
	}

	// The one OnGUI pass a frame is the repaint.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only the angle is summed and the pivot is ignored, whereas Unity rotates GUI.matrix
		/// about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) { GUI.angle += angle; }
	}

	// Reads Resources/<name>.png beside the running program; width and height from the PNG header.
	public static class Resources
	{
		public static Object Load(string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".png");
			// Any other asset type gives null here, unlike Unity, where Resources.Load returns any
			// kind of asset.
			if (!File.Exists(path)) return null;
			byte[] b = File.ReadAllBytes(path);
			int w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
			return new Texture2D(w, h) { name = name };
		}
		/// <summary>
		/// Does nothing here, while Unity frees assets no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	// Kept in the text file Engine.PrefsPath, written on each Set.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedFrom != Engine.PrefsPath)
			{
				loadedFrom = Engine.PrefsPath;
				values = File.Exists(loadedFrom)
					? File.ReadAllLines(loadedFrom).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
			return values;
		}

		static string Get(string key) { Values().TryGetValue(key, out string v); return v; }
		static void Set(string key, string value)
		{
			Values()[key] = value;
			// Unity writes to disk on PlayerPrefs.Save or on quit; here no Save call is needed for
			// a value to reach the file.
			File.WriteAllLines(Engine.PrefsPath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}
}
