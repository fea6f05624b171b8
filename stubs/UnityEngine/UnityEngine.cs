// Stands in for the Unity engine, which cannot run here. It renders nothing and plays no sound:
// it holds the members that src/ calls, and the engine's part that the scripts rely on (the frame
// loop, Start, Update and LateUpdate, coroutines, box triggers and level loading), which the host
// program drives through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public static class Time {
		public const float deltaTime = 1f / 60f;
		public static int frameCount;
		public static float time => frameCount * deltaTime;
	}

	// The host sets the wheel axis and the mouse buttons (0 left, 1 right).
	public static class Input {
		public static float scrollWheel;
		public static bool[] mouseButtons = new bool[2];
		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
		public static bool GetMouseButton(int button) => mouseButtons[button];
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		// Deactivating an object stops the coroutines of its scripts.
		public void SetActive(bool value) {
			activeSelf = value;
			if (!value) foreach (MonoBehaviour script in components.OfType<MonoBehaviour>()) script.routines.Clear();
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 up => new Vector3(0, 1, 0);
		public Vector3 right => new Vector3(1, 0, 0);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Camera : Behaviour { }

	// A trigger box of this size, centred on its object.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { }
		public void Stop() { }
	}

	public class Material {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer { }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();

		// Runs the routine to its first yield at once.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext() && gameObject.activeSelf) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		// The engine's messages are the scripts' own methods, found by name.
		internal void Send(string message, params object[] arguments) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
		}
		internal bool Runs => enabled && gameObject.activeSelf;
	}

	// The engine's part, driven by the host: it registers a builder for each level, starts one,
	// and plays frames.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		// Level loads after the first.
		public static int loads;
		internal static int pendingLevel = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Start(int level) {
			Time.frameCount = 0;
			loads = 0;
			Load(level);
		}

		static void Load(int level) {
			objects.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			levels[level]();
		}

		public static void Frame() {
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && script.Runs) {
					script.started = true;
					script.Send("Start");
				}
			Triggers();
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.Runs) script.Send("Update");
			foreach (MonoBehaviour script in scripts)
				foreach (var waiting in script.routines.ToList())
					if (waiting.due <= Time.time + 0.0001f && script.routines.Remove(waiting))
						script.StartCoroutine(waiting.routine);
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.Runs) script.Send("LateUpdate");
			Time.frameCount++;
			if (pendingLevel >= 0) {
				Load(pendingLevel);
				loads++;
			}
		}

		// OnTriggerEnter goes to the scripts of both objects on the first frame that their boxes overlap.
		static void Triggers() {
			List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.gameObject.activeSelf || !b.gameObject.activeSelf || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>()) script.Send("OnTriggerEnter", b);
					foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>()) script.Send("OnTriggerEnter", a);
				}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}
	}
}
