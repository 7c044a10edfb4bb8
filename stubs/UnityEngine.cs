// Stand-in for the Unity engine: the members that the game's scripts call, and a frame loop
// (Time.Run) that the host calls. No rendering, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Here Destroy acts at once and takes only a GameObject; Unity waits until the end of the
		/// frame and also accepts a component.
		/// </summary>
		public static void Destroy (Object obj) {
			var gameObject = (GameObject)obj;
			gameObject.activeSelf = false;
			GameObject.all.Remove(gameObject);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// The rotation is ignored here; Unity applies it.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var prefab = (GameObject)original;
			var copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			foreach (var component in prefab.components.Skip(1)) {
				copy.Add(component.Copy());
			}
			copy.transform.position = position;
			copy.SendMessage("Awake");
			return copy;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new();
		internal List<Component> components = new();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			return Add(new T());
		}

		internal T Add<T> (T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.Where(g => g.activeSelf && g.tag == tag).ToArray();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var component in components.ToList()) {
				component.Call(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone();
		}

		// An IEnumerator that a message returns runs as a coroutine.
		internal void Call (string methodName, object value) {
			// GetMethod finds public methods only, while Unity also calls private message methods
			// such as Start or Update.
			var method = GetType().GetMethod(methodName);
			if (method != null && method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) {
				((MonoBehaviour)this).StartCoroutine(routine);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var coroutine = new Coroutine { routine = routine, owner = this };
			Coroutine.all.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Call(methodName, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Coroutine {
		internal static List<Coroutine> all = new();
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		float until;
		Coroutine inner;

		// It ends with its object.
		internal void Step () {
			done |= !owner.gameObject.activeSelf;
			if (done || Time.time < until || inner != null && !inner.done) {
				return;
			}
			done = !routine.MoveNext();
			until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			inner = routine.Current as Coroutine;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;

		// Runs frames of at most 1/60 s, at least one.
		public static void Run (float seconds) {
			int frames = Math.Max(1, (int)Math.Ceiling(seconds * 60));
			for (int frame = 0; frame < frames; frame++) {
				deltaTime = seconds / frames;
				time += deltaTime;
				var running = Coroutine.all.ToList();
				var live = GameObject.all.Where(g => g.activeSelf).ToList();
				foreach (var script in live.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => !s.started).ToList()) {
					script.started = true;
					script.Call("Start", null);
				}
				foreach (var gameObject in live.Where(g => g.activeSelf)) {
					gameObject.SendMessage("Update");
				}
				foreach (var coroutine in running) {
					coroutine.Step();
				}
				Coroutine.all.RemoveAll(c => c.done);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// Angles are just added, so a turn of -10 stays -10; Unity rotates through a quaternion
		/// and reads eulerAngles back within 0 to 360.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () {
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public class Camera : Component { }

	public class Collider2D : Component { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying here stays true for good, while in Unity it turns false once a non-looping
		/// clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}
	}

	public static class PlayerPrefs {
		// Kept beside the build output, so that progress survives a restart.
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read () {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt (string key) {
			return Read().GetValueOrDefault(key);
		}

		public static void SetInt (string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		static Dictionary<string, Object> prefabs = new();

		// The host registers the prefabs; they are in no scene.
		public static void Add (string path, GameObject prefab) {
			GameObject.all.Remove(prefab);
			prefabs[path] = prefab;
		}

		/// <summary>
		/// The type argument is ignored here; Unity returns only an asset of that type.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			return prefabs.GetValueOrDefault(path);
		}
	}

	public static class Random {
		static System.Random random = new();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		public static int loadedLevel { get { return SceneManager.loaded; } }

		public static void LoadLevel (int index) {
			SceneManager.LoadScene(index);
		}

		public static void LoadLevel (string name) {
			SceneManager.LoadScene(SceneManager.scenes.FindIndex(s => s.name == name));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The build list that the host hands in.
		public static List<(string name, Action build)> scenes = new();
		public static int loaded;

		/// <summary>
		/// Here the old objects go and the new scene is built at once, inside the caller; Unity
		/// finishes the load in the next frame.
		/// </summary>
		public static void LoadScene (int buildIndex) {
			foreach (var gameObject in GameObject.all.Where(g => !g.kept).ToList()) {
				Object.Destroy(gameObject);
			}
			int before = GameObject.all.Count;
			loaded = buildIndex;
			scenes[buildIndex].build();
			foreach (var gameObject in GameObject.all.Skip(before).ToList()) {
				if (gameObject.activeSelf) {
					gameObject.SendMessage("Awake");
				}
			}
		}
	}
}
