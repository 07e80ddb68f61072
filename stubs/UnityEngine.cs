// Stand-in for the Unity engine, the host that loads the game's scripts: only what the scripts
// call. The host's part (building scenes, handing on gestures, moving the clock) is example/'s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		// A copy of the whole hierarchy, each component copied with its fields, in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			return copy;
		}
		public static void Destroy(Object obj) {
			GameObject o = (GameObject)obj;
			o.transform.parent?.children.Remove(o.transform);
			GameObject.roots.Remove(o);
		}
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			Time.Run(this, routine);
		}
	}

	public class Collider : Component {}
	public class AudioSource : Component {}

	public class GameObject : Object {
		// The roots of the scene; an asset or a destroyed object is not among them.
		internal static List<GameObject> roots = new List<GameObject>();
		public string name;
		public string tag;
		public bool activeSelf = true;
		internal bool kept;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			roots.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		static IEnumerable<GameObject> scene { get { return roots.SelectMany(r => r.All()); } }
		internal bool inScene { get { return scene.Contains(this); } }

		public void SetActive(bool value) {
			activeSelf = value;
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
		public T[] GetComponentsInChildren<T>() {
			return All().SelectMany(o => o.components).OfType<T>().ToArray();
		}
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToList()) c.GetType().GetMethod(methodName)?.Invoke(c, new[] { value });
		}
		// "a/b" is an active object named b whose parent is named a.
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			return scene.FirstOrDefault(o => o.activeInHierarchy && o.Is(path, path.Length - 1));
		}
		bool Is(string[] path, int i) {
			return name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Is(path, i - 1));
		}
		IEnumerable<GameObject> All() {
			return transform.children.SelectMany(c => c.gameObject.All()).Prepend(this);
		}
		internal GameObject Copy() {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Transform {
		public GameObject gameObject;
		public Vector3 position;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;
		// Set once, by the host or Instantiate, to hang a new object under another.
		public Transform parent {
			get { return parentTransform; }
			set {
				GameObject.roots.Remove(gameObject);
				parentTransform = value;
				value.children.Add(this);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// Game time moves only when the host calls Advance; each routine waits for its due time.
	public static class Time {
		public static float time;
		static List<(float due, MonoBehaviour owner, IEnumerator routine)> waiting = new List<(float, MonoBehaviour, IEnumerator)>();

		internal static void Run(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, owner, routine));
		}
		public static void Advance(float seconds) {
			float end = time + seconds;
			while (waiting.Count > 0 && waiting.Min(w => w.due) <= end) {
				// OrderBy is stable: routines due at the same time resume in the order they waited.
				var next = waiting.OrderBy(w => w.due).First();
				waiting.Remove(next);
				time = next.due;
				if (next.owner.gameObject.inScene) Run(next.owner, next.routine);
			}
			time = end;
		}
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		// The host registers an asset, such as a prefab, which then leaves the scene.
		public static void Add(string path, GameObject asset) {
			GameObject.roots.Remove(asset);
			assets[path] = asset;
		}
		public static Object Load(string path) {
			return assets.GetValueOrDefault(path);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		// Every object not kept by DontDestroyOnLoad leaves the scene; the host builds the new one.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			GameObject.roots.RemoveAll(o => !o.kept);
		}
	}
}
