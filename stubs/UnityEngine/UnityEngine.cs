// Plain stand-in for the Unity engine, so that the game's scripts build and run here: only the members
// that the scripts call, plus the few that the example (which does Unity's part) uses to drive them.
// It draws, plays and renders nothing; GUI calls are recorded so that the example can print them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class Texture2D : Object {}
	public class AudioClip : Object {}
	public class WaitForSeconds { public WaitForSeconds(float seconds) {} }

	public enum KeyCode { Escape }
	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) {}
		public static void StartActivityIndicator() {}
		public static void StopActivityIndicator() {}
	}

	public class GameObject : Object {
		/// <summary>The objects of the loaded scene, in the order the example built them.</summary>
		public static List<GameObject> all = new List<GameObject>();
		public List<MonoBehaviour> components = new List<MonoBehaviour>();
		public Transform transform = new Transform();
		public bool activeSelf = true;

		public GameObject(string name) { this.name = name; all.Add(this); }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>As in Unity, only active objects are found.</summary>
		public static GameObject Find(string name) { return all.Find(g => g.activeSelf && g.name == name); }

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		static Vector3 Scale(Vector3 a, float s) { return new Vector3(a.x * s, a.y * s, a.z * s); }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? Scale(this, 1 / m) : new Vector3(); } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta)
				return target;
			Vector3 step = Scale(toTarget, maxDistanceDelta / distance);
			return new Vector3(current.x + step.x, current.y + step.y, current.z + step.z);
		}

		public override string ToString() { return string.Format(Mathf.invariant, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation by z, then x, then y degrees, as Unity applies Euler angles.</summary>
		internal static Quaternion Euler(Vector3 angles)
		{
			return Mul(Mul(Axis(0, angles.y), Axis(1, angles.x)), Axis(2, angles.z));
		}

		static Quaternion Axis(int axis, float degrees)
		{
			float half = degrees * (float)Math.PI / 360, s = (float)Math.Sin(half), c = (float)Math.Cos(half);
			return axis == 0 ? new Quaternion(0, s, 0, c) : axis == 1 ? new Quaternion(s, 0, 0, c) : new Quaternion(0, 0, s, c);
		}

		static Quaternion Mul(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>The rotation whose forward is the direction and whose up leans to up; a zero direction gives the identity.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			Vector3 u = Vector3.Cross(f, r).normalized;
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = 1;
			if (dot < 0) { dot = -dot; sign = -1; }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float theta = (float)Math.Acos(dot), sin = (float)Math.Sin(theta);
				wa = (float)Math.Sin(wa * theta) / sin;
				wb = (float)Math.Sin(t * theta) / sin;
			}
			wb *= sign;
			Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public override string ToString() { return string.Format(Mathf.invariant, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w); }
	}

	public static class Mathf {
		internal static readonly IFormatProvider invariant = System.Globalization.CultureInfo.InvariantCulture;
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Time {
		/// <summary>Lasts across scene loads, as in Unity.</summary>
		public static float timeScale = 1;
		public static float time;
		/// <summary>Each frame is 0.02 s of real time.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Input {
		/// <summary>The key that the example releases in this frame, if any.</summary>
		public static KeyCode? released;
		public static bool GetKeyUp(KeyCode key) { return released == key; }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
		public override string ToString() { return string.Format(Mathf.invariant, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height); }
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static GUISkin skin;
		/// <summary>The click of this pass, in pixels from the top left; the first button that holds it takes it.</summary>
		public static float[] click;
		/// <summary>The controls drawn in the current pass: kind, rect, and texture name or text.</summary>
		public static List<string> drawn = new List<string>();

		static void Record(string kind, Rect rect, string content) { drawn.Add(kind + " " + rect + " " + content); }

		public static bool Button(Rect rect, Texture2D image, GUIStyle style)
		{
			Record("Button", rect, image != null ? image.name : style.normal.background?.name);
			if (click == null || !rect.Contains(click[0], click[1]))
				return false;
			click = null;
			return true;
		}

		public static void Label(Rect rect, string text, GUIStyle style) { Record("Label", rect, text); }
		public static void DrawTexture(Rect rect, Texture2D image) { Record("DrawTexture", rect, image?.name); }
		public static void Box(Rect rect, string text, GUIStyle style) { Record("Box", rect, text + style.normal.background?.name); }
	}

	public static class Resources {
		/// <summary>No art ships: every path gives a blank placeholder texture named after it.</summary>
		public static Object Load(string path) { return new Texture2D { name = path }; }
	}

	public static class PlayerPrefs {
		/// <summary>The saved values, in memory for the run.</summary>
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void Save() {}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip?.name + " at " + position); }
	}

	public static class Application {
		/// <summary>The scenes in build order, set by the example.</summary>
		public static string[] levels = new string[0];
		public static string loadedLevelName = "";
		/// <summary>The scene asked for in this frame; the example loads it at the frame's end.</summary>
		public static string requested;
		public static int loadedLevel { get { return Array.IndexOf(levels, loadedLevelName); } }
		public static void LoadLevel(string name) { requested = name; }
		public static void LoadLevel(int index) { requested = levels[index]; }
	}
}
