// Stand-in for the Unity 4 engine: only the members that the game's scripts call, and what a host needs to run them
// (Engine, and the fields marked "host"). No renderer, physics or sound: a frame calls the scripts' messages in Unity's
// order, GUI records what it drew, AudioSource and Animation record what they play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// takes effect at the end of the frame
		public static void Destroy (Object obj) {
			if (obj != null) Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			// Awake waits for the next frame here, unlike Unity, which calls it inside
			// AddComponent on an active object.
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }

		// calls the method of that name on each script of the object
		public void SendMessage (string methodName, object value) {
			// If no script has the method, this stub passes silently, unlike Unity, whose
			// SendMessage logs an error.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>
		/// Goes to the trace listeners here, unlike Unity, which writes print to its console.
		/// </summary>
		public static void print (object message) { System.Diagnostics.Trace.WriteLine(message); }
		// runs to its first yield now, then on one step a frame; yield return null waits a frame
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) Engine.routines.Add((this, routine));
		}
		public void Invoke (string methodName, float time) { Engine.invokes.Add((this, methodName, time)); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll(i => i.b == this && i.method == methodName); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public Vector3 normalized { get { return n == N.Vector3.Zero ? this : new Vector3(N.Vector3.Normalize(n)); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.n * d); }
		public static Vector3 operator * (Quaternion rotation, Vector3 point) { return new Vector3(N.Vector3.Transform(point.n, rotation.q)); }
		public static float Distance (Vector3 a, Vector3 b) { return N.Vector3.Distance(a.n, b.n); }
		public static float Dot (Vector3 a, Vector3 b) { return N.Vector3.Dot(a.n, b.n); }
		public override string ToString () { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		public static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };

		// turns +z to forward, keeping +y up
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.n == N.Vector3.Zero) return identity;
			N.Vector3 f = N.Vector3.Normalize(forward.n), r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f)), u = N.Vector3.Cross(f, r);
			return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)) };
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		}
	}

	public struct Color {
		public static Color red, green;
	}

	// draws nothing here
	public static class Debug {
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static KeyCode? held; // host: the key held in the next frame
		public static Vector3? click; // host: where the next frame clicks, in GUI coordinates
		public static bool GetKey (KeyCode key) { return held == key; }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName, openedURL; // host: the URL opened
		public static bool quitted; // host: whether Quit was called
		internal static int next = -1;

		/// <summary>
		/// Only raises a flag here, unlike a Unity build, which ends the application.
		/// </summary>
		public static void Quit () { quitted = true; }
		public static void OpenURL (string url) { openedURL = url; }
		// loads at the end of the frame; statics and PlayerPrefs stay
		public static void LoadLevel (int index) { next = index; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// These prefs live only in memory here, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.GetValueOrDefault(key, defaultValue); }
		public static void DeleteAll () { prefs.Clear(); }
	}

	// finds a texture by its file name under Resources/ beside the program
	public static class Resources {
		public static Object Load (string path) {
			return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0 ? new Texture2D { name = path } : null;
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed size here, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format("({0:0}, {1:0}, {2:0}x{3:0})", x, y, width, height); }
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle {
		public string name;
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum EventType { MouseDown, MouseUp, Repaint, Layout }
	public class Event {
		public static Event current;
		public EventType type;
	}

	public static class GUI {
		public static int depth;
		// host: what the last frame drew, in order: a texture, or a button by its style's name or its label, with the style's background
		public static List<(string name, string texture, Rect rect)> drawn = new List<(string, string, Rect)>();

		public static void DrawTexture (Rect position, Texture image) { drawn.Add((image?.name, null, position)); }
		public static bool Button (Rect position, string text) { return Button(position, text, null); }
		// true at the MouseUp event of a click inside it; one button takes a click
		public static bool Button (Rect position, string text, GUIStyle style) {
			drawn.Add((style != null ? style.name : text, style?.normal.background?.name, position));
			if (Event.current.type != EventType.MouseUp || !(Input.click is Vector3 p && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height)) return false;
			Input.click = null;
			return true;
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class AudioSource : Behaviour {
		public string state = "stopped"; // host: playing, paused or stopped
		public AudioClip lastShot; // host: the last clip played once
		public void Play () { state = "playing"; }
		public void Stop () { state = "stopped"; }
		public void Pause () { state = "paused"; }
		public void PlayOneShot (AudioClip clip) { lastShot = clip; }
	}

	public class Animation : Behaviour {
		public string playing; // host: the last animation played
		public void Play (string animation) { playing = animation; }
	}

	public class Collider : Component {}
	public class Collision {
		public GameObject gameObject;
	}

	// the bridge to a Java class: here it reaches the stand-in of that class in this assembly, by its name
	public class AndroidJavaObject {
		object instance;
		public AndroidJavaObject (string className, params object[] args) { instance = Activator.CreateInstance(Type.GetType(className), args); }
		public void Call (string methodName, params object[] args) { Call<object>(methodName, args); }
		public T Call<T> (string methodName, params object[] args) { return (T)instance.GetType().GetMethod(methodName).Invoke(instance, args); }
	}

	// The host's side: levels, frames in Unity's order, and the end of destroyed objects
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour b, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		// builds that level anew
		public static void Load (int level) {
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			Application.loadedLevel = level;
			Application.loadedLevelName = levels[level].name;
			levels[level].build();
		}

		// Awake, Start, Update, coroutines, Invoke timers, LateUpdate, OnGUI, then Destroy and LoadLevel; a script
		// enabled or activated during the frame joins from the next one, one disabled or deactivated gets no more calls
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => !b.awake)) {
				b.awake = true;
				Call(b, "Awake");
			}
			live = live.FindAll(b => b.enabled);
			foreach (var b in live.Where(b => !b.started && Live(b))) {
				b.started = true;
				Call(b, "Start");
			}
			Each(live, "Update");
			foreach (var r in routines.ToList())
				if (r.b.destroyed || !r.b.gameObject.activeSelf || !r.routine.MoveNext()) routines.Remove(r);
			var due = invokes.Select(i => (i.b, i.method, time: i.time - Time.deltaTime)).ToList();
			invokes = due.FindAll(i => i.time > 0);
			foreach (var i in due.Where(i => i.time <= 0 && !i.b.destroyed)) Call(i.b, i.method);
			Each(live, "LateUpdate");
			// OnGUI once for each event, each after a Layout: a click's MouseDown and MouseUp, then Repaint
			var events = Input.click == null ? new[] { EventType.Repaint } : new[] { EventType.MouseDown, EventType.MouseUp, EventType.Repaint };
			foreach (var type in events) {
				Event.current = new Event { type = EventType.Layout };
				Each(live, "OnGUI");
				Event.current = new Event { type = type };
				GUI.drawn.Clear();
				Each(live, "OnGUI");
			}
			Input.held = null;
			Input.click = null;
			foreach (var o in doomed) {
				o.destroyed = true;
				if (o is GameObject g) {
					objects.Remove(g);
					g.components.ForEach(c => c.destroyed = true);
				} else if (o is Component c) c.gameObject.components.Remove(c);
			}
			doomed.Clear();
			int next = Application.next;
			Application.next = -1;
			if (next >= 0) Load(next);
		}

		static bool Live (MonoBehaviour b) { return b.enabled && b.gameObject.activeSelf && !b.destroyed; }

		static void Each (List<MonoBehaviour> live, string message) {
			foreach (var b in live) if (Live(b)) Call(b, message);
		}

		// a message is found by its name, public or not, as Unity finds it
		internal static void Call (MonoBehaviour b, string message, params object[] args) {
			var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
