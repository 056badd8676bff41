// Stand-in for the Unity 4 engine (not Unity): the members of UnityEngine and UnityEngine.UI that the scripts call,
// and Engine.Frame, Unity's frame loop. No physics: the engine's part sends triggers and sets velocities.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using N = System.Numerics;

[assembly: InternalsVisibleTo ("tests")]

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead;
		static bool Live (Object o) => !ReferenceEquals (o, null) && !o.dead;
		public static implicit operator bool (Object o) => Live (o);
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || !Live (a) && !Live (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		/// <summary>
		/// Acts at once and only on GameObjects, so a component passed in fails the cast; Unity's
		/// Destroy also takes components and waits until after the current Update loop.
		/// </summary>
		public static void Destroy (Object o) {
			var g = (GameObject)o;
			g.SendMessage ("OnDestroy");
			g.dead = true;
			g.comps.ForEach (c => c.dead = true);
			GameObject.all.Remove (g);
		}
		// An active copy; fields pointing at the original or its components point at the copy's.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var g = new GameObject (o.name + "(Clone)") { tag = o.tag };
			var map = new Dictionary<object, object> { { o, g } };
			g.comps = o.comps.Select (c => map [c] = c.Copy ()).Cast<Component> ().ToList ();
			foreach (var c in g.comps)
				for (var t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (Component.All | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object v && map.ContainsKey (v)) f.SetValue (c, map [v]);
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.SendMessage ("OnEnable");
			return g;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> comps = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public GameObject (string name) { this.name = name; all.Add (this); AddComponent<Transform> (); }
		public Transform transform => GetComponent<Transform> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => comps.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Unity also calls Awake on an added component, which this stub never does.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			comps.Add (c);
			if (activeSelf) c.Call ("OnEnable");
			return c;
		}
		public void SetActive (bool v) {
			if (activeSelf != v) { activeSelf = v; SendMessage (v ? "OnEnable" : "OnDisable"); }
		}
		/// <summary>
		/// A message that no component receives is dropped silently, where Unity's default logs an
		/// error.
		/// </summary>
		public void SendMessage (string m, object arg = null) { foreach (var c in comps) c.Call (m, arg); }
		/// <summary>
		/// Only this object's components get the message; Unity's BroadcastMessage also reaches
		/// every child.
		/// </summary>
		public void BroadcastMessage (string m) { SendMessage (m); }
		public static GameObject Find (string n) => all.Find (g => g.name == n && g.activeSelf);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		internal Component Copy () { var c = (Component)MemberwiseClone (); c.started = false; return c; }
		internal void Call (string m, object arg = null) {
			var mi = GetType ().GetMethod (m, All);
			mi?.Invoke (this, mi.GetParameters ().Length > 0 ? new[] { arg } : null);
		}
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class AudioClip : Object { }
	/// <summary>
	/// Empty body: no sound plays, unlike Unity.
	/// </summary>
	public class AudioSource : Component { public void PlayOneShot (AudioClip clip) { } }
	public class Texture : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles => rotation.eulerAngles;
		public void Translate (Vector3 v) { position += rotation * v; }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}

	public class Animator : Component {
		ImmutableDictionary<string, float> floats = ImmutableDictionary<string, float>.Empty;
		public void SetFloat (string n, float v) { floats = floats.SetItem (n, v); }
		public float GetFloat (string n) => floats.GetValueOrDefault (n);
	}

	public class NavMeshAgent : Component {
		public float speed;
		public Vector3 destination;
		public bool hasPath;
		/// <summary>
		/// Only records the destination; unlike Unity, the agent is never moved along a path.
		/// </summary>
		public void SetDestination (Vector3 d) { destination = d; hasPath = true; }
		public void Stop () { hasPath = false; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new N.Vector3 (x, y, z);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => n.Length ();
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.n - b.n);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.n * d);
	}

	// Unity's conventions: y up, z forward, Euler turns z, then x, then y; angles in degrees.
	public struct Quaternion {
		N.Quaternion q;
		Quaternion (N.Quaternion q) { this.q = q; }
		const float D = 180 / MathF.PI;
		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);
		public static Quaternion Euler (float x, float y, float z) => new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y / D, x / D, z / D));
		public static Quaternion LookRotation (Vector3 f) => f.magnitude == 0 ? identity : Euler (-MathF.Asin (f.y / f.magnitude) * D, MathF.Atan2 (f.x, f.z) * D, 0);
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
		public static Vector3 operator * (Quaternion r, Vector3 v) => new Vector3 (N.Vector3.Transform (v.n, r.q));
		public Vector3 eulerAngles {
			get {
				float x = q.X, y = q.Y, z = q.Z, w = q.W;
				return new Vector3 (Deg (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))), Deg (MathF.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), Deg (MathF.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}
		static float Deg (float r) => (r * D + 360) % 360;
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public static float LerpAngle (float a, float b, float t) => Lerp (a, a + ((b - a) % 360 + 540) % 360 - 180, t);
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Random {
		static System.Random r = new System.Random ();
		public static int seed { set { r = new System.Random (value); } }
		public static int Range (int min, int max) => r.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	// In memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int v) { ints [key] = v; }
		public static void Save () { }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel (int level) { Load (level, "" + level); }
		public static void LoadLevel (string level) { Load (-1, level); }
		// Ends the level's objects; the engine's part builds the next.
		static void Load (int level, string name) {
			loadedLevel = level;
			loadedLevelName = name;
			Debug.Log ("LoadLevel " + name);
			GameObject.all.ToList ().ForEach (Object.Destroy);
		}
		/// <summary>
		/// Logs the address where Unity would open it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	public static class Engine {
		// Start once on each component of a live active object, then Update; what a script throws is printed.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var g in GameObject.all.ToList ())
				foreach (var c in g.comps)
					try {
						if (g.dead || !g.activeSelf) break;
						if (!c.started) { c.started = true; c.Call ("Start"); }
						c.Call ("Update");
					} catch (Exception e) { Debug.Log ((e.InnerException ?? e).Message); }
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
