// Stand-in for the Unity engine: only the members the game calls, and the engine's loop
// (Engine.Frame runs Start once for each behaviour of an active object, then Update).
// Nothing is drawn and no physics runs; the caller delivers mouse and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		public override string ToString () { return name; }
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
	}

	public class GameObject : Object {
		public bool active = true;
		public string tag = "";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
		}

		/// <summary>Calls the named method, with the value when it takes one, on each behaviour.</summary>
		public void SendMessage (string method, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) { b.Call(method, value); }
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		List<Transform> children = new List<Transform>();

		public void SetParent (Transform parent) { parent.children.Add(this); }

		public Transform GetChild (int index) { return children[index]; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void Call (string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
		}
	}

	/// <summary>The engine's loop: the objects of the scene and one call a frame.</summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// Starts the behaviours that have not started, sends OnMouseOver to the object under the
		/// mouse, updates every behaviour whose object is still active, then lets the buttons go.
		/// </summary>
		public static void Frame (GameObject mouseOver = null) {
			List<MonoBehaviour> live = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			if (mouseOver != null && mouseOver.active) { mouseOver.SendMessage("OnMouseOver"); }
			foreach (MonoBehaviour b in live.Where(b => b.gameObject.active)) { b.Call("Update"); }
			Array.Clear(Input.down);
			Array.Clear(Input.up);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode () { return HashCode.Combine(x, y, z); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return "RGBA(" + r.ToString("0.###") + ", " + g.ToString("0.###") + ", " + b.ToString("0.###") + ", " + a.ToString("0.###") + ")"; }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class SpriteRenderer : Component {
		public Color color;
	}

	/// <summary>No sound here: a clip that is played is printed by name.</summary>
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key) { return HasKey(key) ? (int)prefs[key] : 0; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return HasKey(key) ? (string)prefs[key] : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	/// <summary>The mouse buttons pressed (down) and released (up) in this frame.</summary>
	public static class Input {
		public static bool[] down = new bool[3], up = new bool[3];
		public static bool GetMouseButtonDown (int button) { return down[button]; }
		public static bool GetMouseButtonUp (int button) { return up[button]; }
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
