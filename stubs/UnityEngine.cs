// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that src/ calls,
// written from those calls, plus the host-facing Engine class that builds, runs and swaps scenes.
// Nothing is rendered; physics is sphere colliders, rays, velocities (no gravity) and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object reads as false, as in the engine.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and the cast throws for any other Object,
			// whereas Unity's Instantiate also takes a component and returns that component on a
			// clone.
			return Engine.Copy ((GameObject)original, position, rotation);
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			// A component passed here fails the cast and throws, whereas Unity's Destroy removes
			// just that component.
			Engine.doomed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool inScene = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			// Deactivating sends no OnDisable here, unlike Unity, which calls it on the object's
			// enabled scripts; only a change to active in the hierarchy is acted on.
			activeSelf = value;
			if (!was && activeInHierarchy) {
				Engine.Wake (this);
			}
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && inScene && activeInHierarchy && !Engine.building) {
				Engine.Enable ((MonoBehaviour)c);
			}
			return c;
		}

		public static GameObject Find (string name) {
			return Engine.Active ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Active ().Where (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		// Runs on scaled time, like WaitForSeconds.
		public void Invoke (string methodName, float time) {
			Engine.Later (this, methodName, null, time);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Engine.Send (this, methodName));
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform up;

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				up = value;
				position = p;
				rotation = r;
			}
		}

		public Transform root {
			get { return up == null ? this : up.root; }
		}

		public Vector3 position {
			// A parent's scale is ignored in both directions here, unlike Unity, where a scaled
			// parent also scales its child's offset.
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}

		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse (up.rotation) * value; }
		}

		public Vector3 forward {
			get { return rotation * new Vector3 (0, 0, 1); }
			set { rotation = Quaternion.LookRotation (value); }
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (float x, float y, float z) {
			Rotate (new Vector3 (x, y, z));
		}

		public void Translate (float x, float y, float z) {
			position += TransformDirection (new Vector3 (x, y, z));
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		internal bool IsUnder (Transform other) {
			for (Transform t = this; t != null; t = t.up) {
				if (t == other) {
					return true;
				}
			}
			return false;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (Dot (this, this)); }
		}

		public Vector3 normalized {
			get { return magnitude > 0 ? this / magnitude : zero; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion Turn (float degrees, float x, float y, float z) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (x * s, y * s, z * s, (float)Math.Cos (half));
		}

		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler (float x, float y, float z) {
			return Turn (y, 0, 1, 0) * Turn (x, 1, 0, 0) * Turn (z, 0, 0, 1);
		}

		// Yaw and pitch that face forward, with no roll.
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			return Euler ((float)(-Math.Asin (f.y) * 180 / Math.PI), (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI), 0);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return string.Format ("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Color {
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		// A critically damped spring toward target that settles in about smoothTime.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			// Unlike Unity's SmoothDamp, this has no maxSpeed, no floor on a smoothTime near zero
			// and no check that stops an overshoot of the target.
			float omega = 2 / smoothTime, x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max) {
			return min < max ? random.Next (min, max) : min;
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print (message.ToString ());
		}

		public static void LogError (object message) {
			Engine.Print ("Error: " + message);
		}

		/// <summary>
		/// Draws nothing here, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end) {
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480 here, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture2D image) {
			// Nothing is drawn here, unlike Unity; the texture's name and rectangle go to
			// Engine.drawn, which Frame clears before each OnGUI pass.
			Engine.drawn.Add (image.name + " at " + position);
		}
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}

		// Pixels from the bottom left; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan (fieldOfView * Math.PI / 360);
			return new Vector3 (Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}
	}

	// A sphere around the object's position.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public enum ForceMode {
		Impulse
	}

	// A mass of 1; every force acts as an impulse.
	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force;
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			// Here the force goes straight into the velocity with no turn, whereas Unity applies a
			// continuous force by default and adds torque when the position is off the centre of
			// mass.
			velocity += force;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform {
			get { return collider.transform; }
		}

		public Rigidbody rigidbody {
			get { return collider.GetComponent<Rigidbody> (); }
		}
	}

	public static class Physics {
		// The nearest collider that the ray enters; one that holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Components<Collider> ()) {
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot (m, d), q = Vector3.Dot (m, m) - c.radius * c.radius;
				float t = -b - (float)Math.Sqrt (b * b - q);
				if (q > 0 && t >= 0 && t <= maxDistance) {
					maxDistance = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public float volume = 1;

		public void Play () {
			// isPlaying stays true until Stop here, unlike Unity, where it turns false when the
			// clip ends.
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			isPlaying = true;
		}
	}

	public class Animator : Component {
		public string state;
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void Play (string stateName) {
			state = stateName;
		}

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
	}

	public class Animation : Component {
		public string state;

		public void Play (string animation) {
			state = animation;
		}
	}

	public static class PlayerPrefs {
		public static int GetInt (string key) {
			int value;
			Engine.prefs.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Engine.prefs[key] = value;
		}

		public static bool HasKey (string key) {
			return Engine.prefs.ContainsKey (key);
		}

		public static void Save () {
			File.WriteAllLines (Engine.prefsFile, Engine.prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel {
			get { return Engine.loadedLevel; }
		}

		// Takes effect after the frame that asked.
		public static void LoadLevel (int index) {
			Engine.next = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Array.IndexOf (Engine.sceneNames, name));
		}

		public static void OpenURL (string url) {
			// Only prints the URL here, unlike Unity, which opens it.
			Engine.Print ("OpenURL " + url);
		}

		// Saves the PlayerPrefs and ends the game.
		public static void Quit () {
			Engine.Print ("Quit");
			PlayerPrefs.Save ();
			Engine.quit = true;
		}
	}

	// The host's side of the stand-in: not part of the engine's scripting surface.
	public static class Engine {
		public static Action[] scenes;
		public static string[] sceneNames;
		public static int loadedLevel;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> log = new List<string> ();
		public static List<string> drawn = new List<string> ();
		public const string prefsFile = "playerprefs.txt";
		public static Dictionary<string, int> prefs = File.Exists (prefsFile)
			? File.ReadAllLines (prefsFile).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();
		internal static bool building;
		internal static int next = -1;
		internal static List<GameObject> doomed = new List<GameObject> ();
		static List<Wait> waits = new List<Wait> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		class Wait {
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public float at;
		}

		public static void Print (string line) {
			log.Add (line);
			Console.WriteLine (line);
		}

		public static IEnumerable<GameObject> Active () {
			return objects.Where (o => o.activeInHierarchy).ToArray ();
		}

		public static T[] Components<T> () {
			return Active ().SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}

		public static MonoBehaviour[] Behaviours () {
			return Components<MonoBehaviour> ();
		}

		// An object for Instantiate to copy: kept out of the scene.
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject (name);
			objects.Remove (prefab);
			prefab.inScene = false;
			return prefab;
		}

		// A fresh start of the game: no scene, no saved values, time and SDKs as new.
		public static void Reset () {
			Unload ();
			next = -1;
			quit = false;
			prefs.Clear ();
			log.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Advertisements.Advertisement.initialized = false;
			admob.Admob.Instance ().initialized = false;
			InAppPurchaseHandler.Instance.paid = false;
		}

		// Builds scene index, then wakes and starts its active scripts: nothing but the host's
		// input could come between the load and the next frame's Start.
		public static void Load (int index) {
			Unload ();
			loadedLevel = index;
			building = true;
			scenes[index] ();
			building = false;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					Enable (b);
				}
			}
			Begin ();
		}

		static void Unload () {
			foreach (GameObject o in objects.ToArray ()) {
				Drop (o);
			}
			waits.Clear ();
			touching.Clear ();
			doomed.Clear ();
			drawn.Clear ();
		}

		static void Drop (GameObject o) {
			objects.Remove (o);
			o.destroyed = true;
			o.inScene = false;
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ().Where (b => b.awoken)) {
				Send (b, "OnDestroy");
			}
		}

		// One frame: Start, physics and triggers, Update, invokes and coroutines, OnGUI, then
		// destruction and a scene load that was asked for.
		public static void Frame (float step) {
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Begin ();
			foreach (Rigidbody r in Components<Rigidbody> ()) {
				r.transform.position += r.velocity * Time.deltaTime;
			}
			Collider[] colliders = Components<Collider> ();
			foreach (Collider a in colliders) {
				foreach (Collider b in colliders.Where (b => b != a)) {
					if (Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius) {
						// Here no OnTriggerExit is sent and no Rigidbody is needed, unlike Unity,
						// which requires a Rigidbody on one side and sends OnTriggerExit when the
						// contact ends.
						touching.Remove ((a, b));
					} else if (touching.Add ((a, b))) {
						foreach (MonoBehaviour s in a.gameObject.GetComponents<MonoBehaviour> ()) {
							Send (s, "OnTriggerEnter", b);
						}
					}
				}
			}
			Each ("Update");
			foreach (Wait w in waits.Where (w => w.at <= Time.time).OrderBy (w => w.at).ToArray ()) {
				waits.Remove (w);
				if (w.method != null && w.script.gameObject.inScene) {
					Send (w.script, w.method);
				} else if (w.routine != null && w.script.gameObject.activeInHierarchy) {
					Step (w.script, w.routine);
				}
			}
			drawn.Clear ();
			Each ("OnGUI");
			Flush ();
		}

		// Ends what a frame or a host's call left: destroyed objects go, an asked scene loads.
		public static void Flush () {
			foreach (GameObject d in doomed.ToArray ()) {
				foreach (GameObject o in objects.Where (o => o.transform.IsUnder (d.transform)).ToArray ()) {
					Drop (o);
				}
			}
			doomed.Clear ();
			if (next >= 0) {
				int index = next;
				next = -1;
				Load (index);
			}
		}

		// Start, for the scripts that have not started, before any of them updates.
		static void Begin () {
			for (MonoBehaviour[] fresh; (fresh = Behaviours ().Where (b => !b.started).ToArray ()).Length > 0; ) {
				foreach (MonoBehaviour b in fresh.Where (b => b.gameObject.activeInHierarchy)) {
					b.started = true;
					Send (b, "Start");
				}
			}
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && b.gameObject.activeInHierarchy) {
					Send (b, message);
				}
			}
		}

		internal static void Wake (GameObject root) {
			if (building || !root.inScene) {
				return;
			}
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy && o.transform.IsUnder (root.transform)).ToArray ()) {
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ()) {
					Enable (b);
				}
			}
		}

		internal static void Enable (MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			Send (b, "OnEnable");
		}

		internal static void Later (MonoBehaviour script, string method, IEnumerator routine, float delay) {
			waits.Add (new Wait { script = script, method = method, routine = routine, at = Time.time + delay });
		}

		// Runs a coroutine to its next yield: a WaitForSeconds waits on scaled time, anything
		// else until the next frame.
		internal static void Step (MonoBehaviour script, IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds w = routine.Current as WaitForSeconds;
				Later (script, null, routine, w == null ? 0 : w.seconds);
			}
		}

		// Calls a message by name, as the engine does; an exception is printed and play goes on.
		internal static object Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Print (b.GetType ().Name + "." + message + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		// Instantiate: a copy of the prefab and its components, whose references to the prefab
		// point at the copy.
		internal static GameObject Copy (GameObject prefab, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag, activeSelf = prefab.activeSelf };
			copy.transform.localScale = prefab.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Dictionary<object, object> map = new Dictionary<object, object> { { prefab, copy }, { prefab.transform, copy.transform } };
			// Only the prefab's own components are copied here, not its child objects, unlike
			// Unity's Instantiate, which copies the whole hierarchy.
			foreach (Component c in prefab.components.Where (c => !(c is Transform))) {
				Component k = c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
				map[c] = k;
			}
			foreach (Component k in copy.components) {
				for (Type t = k.GetType (); t != null; t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (k);
						if (v != null && !f.FieldType.IsValueType && map.ContainsKey (v)) {
							f.SetValue (k, map[v]);
						}
					}
				}
			}
			Wake (copy);
			return copy;
		}
	}
}
