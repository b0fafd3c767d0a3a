// Stand-in of the Unity engine (UnityEngine), not Unity itself: the object tree and the lifecycle
// Unity drives (Awake, OnEnable, Start, Update, OnDisable, coroutines), with the few engine services
// the scripts call. Host.Frame is the host's call that runs one frame on the stand-in's clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		/// <summary>
		/// The rotation is ignored here, unlike Unity, which applies it; an original that is not a
		/// GameObject fails here, while Unity also clones components.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Clone(original as GameObject, null);
			copy.transform.localPosition = position;
			return copy as T;
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object {
			return Clone(original as GameObject, parent) as T;
		}

		/// <summary>
		/// Detaches and deactivates the object at once and accepts only a GameObject; Unity waits
		/// until the end of the frame and can also destroy a single component.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent?.children.Remove(gameObject.transform);
			gameObject.destroyed = true;
			gameObject.Refresh();
		}

		// Copies the tree with its components; fields that pointed inside the original point inside the copy.
		static GameObject Clone(GameObject original, Transform parent) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			foreach (Component component in map.Values.OfType<Component>()) {
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue(component) is Object target && map.TryGetValue(target, out Object moved)) {
							field.SetValue(component, moved);
						}
					}
				}
				if (component is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.live = behaviour.started = false;
					Host.behaviours.Add(behaviour);
				}
			}
			copy.transform.parent = null;
			copy.transform.SetParent(parent);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map) {
			var copy = (GameObject)original.MemberwiseClone();
			map[original] = copy;
			copy.components = original.components.Select(component => {
				var moved = (Component)component.MemberwiseClone();
				map[component] = moved;
				return moved;
			}).ToList();
			copy.transform.children = original.transform.children.Select(child => Copy(child.gameObject, map).transform).ToList();
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] types) {
			this.name = name;
			AddComponent(typeof(Transform));
			foreach (Type type in types) {
				AddComponent(type);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh();
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		// A Transform subclass such as RectTransform takes the place of the plain Transform.
		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			if (component is Transform && components.Count > 0) {
				components[0] = component;
			} else {
				components.Add(component);
			}
			if (component is MonoBehaviour behaviour) {
				Host.behaviours.Add(behaviour);
			}
			Refresh();
			return component;
		}

		internal IEnumerable<T> InChildren<T>() {
			return activeInHierarchy ? components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.InChildren<T>())) : Enumerable.Empty<T>();
		}

		// Brings each behaviour in the tree in line with whether it is active in the hierarchy.
		internal void Refresh() {
			bool active = activeInHierarchy;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				if (active && !behaviour.awoken) {
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
				bool live = active && behaviour.enabled;
				if (live != behaviour.live) {
					behaviour.live = live;
					if (!live) {
						// This also runs when only the behaviour is disabled, unlike Unity, which
						// stops coroutines on deactivation or destruction but not when enabled is
						// turned off.
						Host.StopCoroutines(behaviour);
					}
					behaviour.Call(live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.Refresh();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObject.InChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() {
			return gameObject.InChildren<T>().ToArray();
		}
	}

	public class Transform : Component, IEnumerable {
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public void SetParent(Transform parent) {
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
			gameObject.Refresh();
		}

		public Transform FindChild(string name) {
			return children.Find(child => child.gameObject.name == name);
		}

		// Walks a copy, so children may be destroyed on the way.
		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: setting it calls no OnEnable or OnDisable until the next Refresh,
		/// unlike Unity, where setting it calls them at once.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		public void StartCoroutine(IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}

		internal void Call(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.CreateDelegate<Action>(this)();
		}
	}

	/// <summary>
	/// The host's part of Unity's player loop: each Frame advances the clock, then runs Start,
	/// Update, the coroutines that are due and the tweens.
	/// </summary>
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
		}

		public static double time { get; private set; }
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();

		public static void Frame(float deltaTime = 1f / 30f) {
			time += deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToList()) {
				if (behaviour.live && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToList()) {
				if (behaviour.live && behaviour.started) {
					behaviour.Call("Update");
				}
			}
			foreach (Routine routine in routines.ToList()) {
				if (routines.Contains(routine) && routine.wake <= time + 1e-6) {
					routines.Remove(routine);
					Resume(routine);
				}
			}
			DG.Tweening.DOTween.Update(time);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Resume(new Routine { owner = owner, body = body });
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			routines.RemoveAll(routine => routine.owner == owner);
		}

		static void Resume(Routine routine) {
			if (routine.body.MoveNext()) {
				// Any yielded value other than WaitForSeconds waits one frame, so a yielded
				// IEnumerator is not run as Unity would run it.
				routine.wake = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
				routines.Add(routine);
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Equality here is exact, unlike Unity's Vector3 ==, which allows a small tolerance.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public record struct Color(float r, float g, float b, float a = 1f) {
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public class Sprite : Object {
	}

	public class TextAsset : Object {
		public TextAsset(string text) {
			this.text = text;
		}

		public string text { get; }
	}

	public static class Resources {
		// Reads Resources/<path>.<any extension> beside the game assembly.
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		/// <summary>
		/// The maximum is excluded here, unlike Unity's float Range, which can return it.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
