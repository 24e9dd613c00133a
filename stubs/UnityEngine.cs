// Stand-in for Unity 4's UnityEngine, which can't run here: a plain engine that runs the game's
// scripts with 2D boxes, messages, timers and saved prefs, and renders nothing. It holds only what
// the game, the other stand-ins and the example call. Members marked "host only" are not Unity's:
// they let the example do the part of the Unity player and of the scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TouchPhase { Began, Ended }

	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destroys at once in this stub, children first, unlike Unity, which delays destruction
		/// until the end of the current frame.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is GameObject go) {
				foreach (GameObject child in Engine.objects.ToArray())
					if (child.transform.parent == go.transform) Destroy(child);
				Engine.objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			// Awake runs at once even on a hidden object, unlike Unity, which waits until the
			// object is first active.
			if (c is MonoBehaviour b) Engine.Call(b, "Awake", null);
			return c;
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		internal void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, time, () => Engine.Call(this, methodName, null));
		}

		public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field: setting it leaves localPosition as it was, unlike Unity, which keeps the
		/// world position and changes localPosition instead.
		/// </summary>
		public Transform parent;

		/// <summary>
		/// Adds only the parent's position and ignores parent scale and rotation, which Unity
		/// applies.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf {
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public class Animator : Behaviour {
		// host only: what was set, for a look or a test, and the clips' events
		public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();
		readonly List<(string parameter, string message, float delay)> events = new List<(string, string, float)>();

		public void SetTrigger(string name) { triggers.Add(name); Play(name); }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }

		public void SetBool(string name, bool value) {
			bool wasSet = GetBool(name);
			parameters[name] = value;
			if (value && !wasSet) Play(name);
		}

		// host only: when parameter is set (or now, for an empty one), message reaches this object
		// delay seconds later, as a clip's animation event would.
		public void On(string parameter, string message, float delay) {
			if (parameter == "") Send(message, delay);
			else events.Add((parameter, message, delay));
		}

		void Play(string parameter) {
			foreach (var e in events.Where(e => e.parameter == parameter)) Send(e.message, e.delay);
		}

		void Send(string message, float delay) {
			Engine.Schedule(gameObject, delay, () => { if (gameObject.activeInHierarchy) gameObject.SendMessage(message); });
		}
	}

	public class Sprite : Object { }
	public class Renderer : Component { public string sortingLayerName = "Default"; public int sortingOrder; }
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = new Color { r = 1, g = 1, b = 1, a = 1 }; }
	public class TextMesh : Component { public string text = ""; }
	public class ParticleSystem : Component { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Camera : Behaviour {
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which maps screen pixels to world space
		/// through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour { public bool isTrigger; }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
	public class Rigidbody2D : Component { public Vector2 velocity; public float gravityScale = 1; }
	public class Collision2D { public GameObject gameObject; }
	public struct RaycastHit2D { public Collider2D collider; }

	public static class Physics2D {
		static readonly Dictionary<(int, int), (Collider2D, Collider2D)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();
		static readonly Dictionary<(int, int), (Collider2D, Collider2D)> overlaps = new Dictionary<(int, int), (Collider2D, Collider2D)>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			// Ignores the direction and finds only a box containing the origin, unlike Unity,
			// which casts along the direction.
			return new RaycastHit2D { collider = Boxes().FirstOrDefault(c => Apart(c.transform.position, origin, c.size, Vector2.zero) <= 0) };
		}

		static BoxCollider2D[] Boxes() { return Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToArray(); }

		// how far two boxes are from touching on their farther axis; below 0 they overlap
		static float Apart(Vector2 a, Vector2 b, Vector2 sizeA, Vector2 sizeB) {
			return Math.Max(Math.Abs(a.x - b.x) - (sizeA.x + sizeB.x) / 2, Math.Abs(a.y - b.y) - (sizeA.y + sizeB.y) / 2);
		}

		static Rigidbody2D Body(Component c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody2D body = t.GetComponent<Rigidbody2D>();
				if (body) return body;
			}
			return null;
		}

		static (int, int) Key(Collider2D a, Collider2D b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

		/// <summary>
		/// Simulates only gravity and landing on the top of solid boxes. Unity's solver also stops
		/// side and upward hits, applies mass and friction, and sends OnCollisionStay2D.
		/// </summary>
		internal static void Step(float dt) {
			BoxCollider2D[] boxes = Boxes();
			Rigidbody2D[] bodies = boxes.Select(Body).ToArray();
			var touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				Vector3 was = body.transform.position;
				body.transform.position = new Vector3(was.x + body.velocity.x * dt, was.y + body.velocity.y * dt, was.z);
				BoxCollider2D box = body.GetComponent<BoxCollider2D>();
				if (box == null || !box.enabled || box.isTrigger || body.velocity.y > 0) continue;
				foreach (BoxCollider2D solid in boxes.Where((s, i) => !s.isTrigger && bodies[i] != body)) {
					Vector3 now = body.transform.position;
					float top = solid.transform.position.y + solid.size.y / 2;
					float half = box.size.y / 2;
					if (was.y - half >= top - 0.001f && now.y - half <= top && Math.Abs(now.x - solid.transform.position.x) < (box.size.x + solid.size.x) / 2) {
						body.transform.position = new Vector3(now.x, top + half, now.z);
						body.velocity.y = 0;
						touching[Key(box, solid)] = (box, solid);
					}
				}
			}
			Report(contacts, touching, "OnCollision", c => new Collision2D { gameObject = c.gameObject });

			var overlapping = new Dictionary<(int, int), (Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if ((a.isTrigger || b.isTrigger) && (bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j]
						&& Apart(a.transform.position, b.transform.position, a.size, b.size) < 0)
						overlapping[Key(a, b)] = (a, b);
				}
			Report(overlaps, overlapping, "OnTrigger", c => c);
		}

		// Enter for new pairs, Stay for triggers, Exit for ended ones to whichever object is left.
		static void Report(Dictionary<(int, int), (Collider2D, Collider2D)> before, Dictionary<(int, int), (Collider2D, Collider2D)> now, string message, Func<Collider2D, object> argument) {
			var sends = new List<(Collider2D, Collider2D, string)>();
			foreach (var pair in now) {
				if (!before.ContainsKey(pair.Key)) sends.Add((pair.Value.Item1, pair.Value.Item2, message + "Enter2D"));
				if (message == "OnTrigger") sends.Add((pair.Value.Item1, pair.Value.Item2, "OnTriggerStay2D"));
			}
			foreach (var pair in before)
				if (!now.ContainsKey(pair.Key)) sends.Add((pair.Value.Item1, pair.Value.Item2, message + "Exit2D"));
			before.Clear();
			foreach (var pair in now) before[pair.Key] = pair.Value;
			foreach (var (a, b, name) in sends) {
				if (a.gameObject) a.gameObject.SendMessage(name, argument(b), SendMessageOptions.DontRequireReceiver);
				if (b.gameObject) b.gameObject.SendMessage(name, argument(a), SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public struct Touch { public TouchPhase phase; public Vector2 position; }

	public static class Input {
		public static int touchCount => Engine.touches.Count;
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 seconds times timeScale, unlike Unity, whose deltaTime is the real length
		/// of the last frame.
		/// </summary>
		public static float deltaTime => Engine.frame * timeScale;
		public static float unscaledDeltaTime => Engine.frame;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, object> saved;

		static Dictionary<string, object> Prefs {
			get {
				if (saved == null) {
					saved = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')))
							saved[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[2];
				}
				return saved;
			}
		}

		public static int GetInt(string key) { return Prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static string GetString(string key) { return Prefs.TryGetValue(key, out object value) && value is string s ? s : ""; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save() {
			File.WriteAllLines(file, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Engine.sceneNames[loadedLevel];

		public static void LoadLevel(string name) {
			if (Engine.sceneNames.Contains(name)) LoadLevel(Engine.sceneNames.IndexOf(name));
			else Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
			// Outside a frame the scene loads at once, unlike Unity, which finishes LoadLevel in
			// the next frame.
			if (!Engine.inFrame) Engine.LoadLevel();
		}
	}

	// host only: the Unity player's part. Scenes are built by registered builders, and frames run
	// on demand: Start, FixedUpdate and physics, input, Update, then Invokes and animation events.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal const float frame = 0.02f;
		internal static int levelToLoad = -1;
		internal static bool inFrame;
		static double time;
		internal static readonly List<(double due, Object owner, Action act)> timers = new List<(double, Object, Action)>();

		public static void AddScene(string name, Action build) { sceneNames.Add(name); builders.Add(build); }

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Frame(null);
		}

		public static void Touch(TouchPhase phase, Vector2 position) {
			touches.Add(new Touch { phase = phase, position = position });
			Frame(null);
			touches.Clear();
		}

		public static void Mouse(GameObject target, params string[] messages) {
			Frame(() => { foreach (string m in messages) target.SendMessage(m, SendMessageOptions.DontRequireReceiver); });
		}

		// Start for the scripts that haven't had it, as at the beginning of each frame
		public static void StartScripts() {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b && b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start", null); }
		}

		static void Frame(Action input) {
			inFrame = true;
			StartScripts();
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			input?.Invoke();
			Each("Update");
			time += Time.deltaTime;
			for (var t = NextDue(); t.owner != null; t = NextDue()) {
				timers.Remove(t);
				if (t.owner) t.act();
			}
			inFrame = false;
			if (levelToLoad >= 0) LoadLevel();
		}

		static (double due, Object owner, Action act) NextDue() {
			return timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).FirstOrDefault();
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		internal static void LoadLevel() {
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			Application.loadedLevel = levelToLoad;
			levelToLoad = -1;
			builders[Application.loadedLevel]();
		}

		internal static void Schedule(Object owner, float delay, Action act) { timers.Add((time + delay, owner, act)); }

		// Calls a script's method by name, private ones too; like Unity, an exception is logged and play goes on.
		internal static bool Call(MonoBehaviour b, string method, object value) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
			return true;
		}
	}
}
