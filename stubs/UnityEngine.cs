// Stand-in for the Unity engine, with only the members that the scripts and the example host call: a scene of
// GameObjects, messages called by name, coroutines on game time, levels from the host's builders.
// No rendering, physics or sound: AudioSource prints what it plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;

		/// <summary>
		/// Removes the object from the scene at once, where Unity destroys it after the current
		/// Update loop; a component given here is left in place, unlike Unity, which destroys it.
		/// </summary>
		public static void Destroy(Object o) => GameObject.scene.Remove(o as GameObject);
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
		/// <summary>
		/// Inactive objects are searched too, unlike Unity, which skips them.
		/// </summary>
		public static Object FindObjectOfType(Type type) => GameObject.scene.SelectMany(g => g.parts).FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// The copy is always active and gets every field of each component, where Unity keeps the
		/// active state and copies only serialized fields.
		/// </summary>
		public static Object Instantiate(Object original) {
			var g = (GameObject)original;
			var copy = new GameObject(g.name) { tag = g.tag };
			copy.transform.position = g.transform.position;
			foreach (var c in g.parts)
				copy.Add((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public class GameObject : Object {
		// the running scene, and the components whose Awake waits for the level being built
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Component> waking;
		internal List<Component> parts = new List<Component>();
		internal bool kept;
		public string tag = "";
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) { this.name = name; scene.Add(this); }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable is sent, and components on
		/// inactive objects have had Awake too.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c) {
			c.gameObject = this;
			parts.Add(c);
			if (waking != null) waking.Add(c); else c.Call("Awake");
		}

		public void SendMessage(string method, object value = null) {
			foreach (var c in parts.ToArray())
				c.Call(method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal object Call(string method, object value = null) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component {
		internal static List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(string methodName) {
			var c = new Coroutine { owner = this, name = methodName, it = (IEnumerator)Call(methodName) };
			if (c.Step()) routines.Add(c);
			return c;
		}

		public void StopCoroutine(string methodName) => routines.RemoveAll(c => c.owner == this && c.name == methodName);
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator it;
		internal float wait;

		internal bool Step() {
			if (!it.MoveNext()) return false;
			var w = it.Current as WaitForSeconds;
			wait = w == null ? 0 : w.seconds;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform {
		public Vector3 position;
		public void Translate(Vector3 translation) => position += translation;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public class Camera : Component {
		/// <summary>
		/// Throws when no object has the MainCamera tag, where Unity gives null.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

		// a 960×640 screen, one world unit a pixel, centred on the camera
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(position.x - 480, position.y - 320, 0);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool playOnAwake = true, loop;
		public float volume = 1;
		public AudioClip clip;

		public void Play() => Console.WriteLine("music " + clip.name + (loop ? " looped" : "") + " at volume " + volume);
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + (clip == null ? "" : clip.name) + " at volume " + volume);
		public void Stop() => Console.WriteLine("audio stopped");
	}

	public enum KeyCode { Escape, Mouse0 }

	public static class Input {
		internal static KeyCode[] keys = { };
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Application {
		public static Action[] levels;
		public static bool hasQuit;

		public static void Quit() => hasQuit = true;

		public static void LoadLevel(int index) {
			GameObject.scene.RemoveAll(g => !g.kept);
			var woken = GameObject.waking = new List<Component>();
			levels[index]();
			GameObject.waking = null;
			foreach (var c in woken)
				c.Call("Awake");
		}

		// the engine's part of one frame: Update on the active objects, then the coroutines that are due;
		// Start before a component's first Update, at the latest at the end of the frame in which it was made
		public static void Frame(float seconds, params KeyCode[] pressed) {
			Time.deltaTime = seconds * Time.timeScale;
			Input.keys = pressed;
			var due = MonoBehaviour.routines.ToArray();
			Action<Component> start = c => { if (!c.started) c.Call("Start"); c.started = true; };
			Each(start);
			Each(c => c.Call("Update"));
			// A coroutine ends only when its object leaves the scene; Unity also ends it when the
			// object is deactivated.
			foreach (var c in due)
				if (MonoBehaviour.routines.Contains(c) && (c.wait -= Time.deltaTime) < 1e-4f && (!GameObject.scene.Contains(c.owner.gameObject) || !c.Step()))
					MonoBehaviour.routines.Remove(c);
			Each(start);
		}

		static void Each(Action<Component> message) {
			foreach (var g in GameObject.scene.ToArray())
				foreach (var c in g.parts.ToArray())
					if (g.activeSelf && GameObject.scene.Contains(g))
						message(c);
		}
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> All => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static bool HasKey(string key) => All.ContainsKey(key);
		public static int GetInt(string key) => All.TryGetValue(key, out var v) ? v : 0;
		/// <summary>
		/// Writes the file on every set, where Unity writes to disk only on Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value) { All[key] = value; Save(); }
		public static void DeleteAll() { All.Clear(); Save(); }
		static void Save() => File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
	}

	public static class Resources {
		// an AudioClip named after a file of that name in the Resources folder beside the program
		public static Object Load(string path) {
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}
