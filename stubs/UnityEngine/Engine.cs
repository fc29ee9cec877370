// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's scripts,
// example/Play and the tests call. Engine is the host's side of it: live objects, scenes, the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		public static void Destroy(GameObject obj, float t) {
			Engine.dueAt[obj] = Math.Min(Engine.dueAt.GetValueOrDefault(obj, float.MaxValue), Engine.now + t);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/* 新物件在場景裡 */
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Live.Add(this);
		}
		/// <summary>
		/// Only the flag changes here, unlike Unity, which also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component CopyTo(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Collider : Component { }
	public class Collision { public Collider collider; }
	public class Sprite : Object { }

	public class Camera : Component {
		public static Camera main => Engine.Live.FirstOrDefault(g => g.tag == "MainCamera" && g.activeSelf)?.GetComponent<Camera>();
	}

	public struct AnimatorStateInfo { public int nameHash; }

	public class Animator : Component {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state = "";

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
		/* 狀態名沒有層名時在 Base Layer */
		public void Play(string stateName) { state = stateName.Contains('.') ? stateName : "Base Layer." + stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { nameHash = StringToHash(state) };
		}
		/// <summary>
		/// string.GetHashCode may differ from one run of the program to the next, unlike Unity,
		/// which gives a name the same hash in every run.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
	}

	public static class Time { public static float deltaTime { get; internal set; } }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Application {
		public static string loadedLevelName { get; private set; }
		/* 丟掉場景物件，建立登記在這個名字的場景 */
		public static void LoadLevel(string name) {
			Engine.Live.Clear();
			Engine.dueAt.Clear();
			Engine.started.Clear();
			loadedLevelName = name;
			Engine.Scenes[name]();
		}
		public static void Quit() { Engine.quitting = true; }
	}

	public static class Engine {
		public static readonly List<GameObject> Live = new List<GameObject>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool quitting;
		internal static float now;
		internal static readonly Dictionary<GameObject, float> dueAt = new Dictionary<GameObject, float>();
		internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/* 一個畫面：先 Start 新的，再 Update 全部，到期的 Destroy，清掉一個畫面的輸入 */
		public static void Frame(float dt) {
			Time.deltaTime = dt;
			now += dt;
			// Scripts have no enabled flag here as they do in Unity; only an inactive object stops
			// them.
			var behaviours = Live.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours)
				if (started.Add(b)) Send(b, "Start");
			foreach (var b in behaviours) Send(b, "Update");
			foreach (var g in dueAt.Where(d => d.Value <= now + 1e-4f).Select(d => d.Key).ToList()) {
				dueAt.Remove(g);
				Live.Remove(g);
			}
			Input.Clear();
		}
		/* self 撞到 other */
		public static void Collide(GameObject self, GameObject other) {
			foreach (var b in self.components.OfType<MonoBehaviour>().ToList())
				Send(b, "OnCollisionEnter", new Collision { collider = other.GetComponent<Collider>() });
		}
		static void Send(MonoBehaviour b, string method, params object[] args) {
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; }
}
