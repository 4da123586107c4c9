// Stand-in for the Unity engine: only what the scripts call. A host (example/, tests/) plays the
// engine: it makes objects, sends Start and trigger messages, and moves the clock (Time.Advance).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;

		public int GetInstanceID() => id;

		/// <summary>
		/// Removes the component at once and takes only components, so a GameObject fails the cast;
		/// Unity defers destruction to the end of the frame and destroys GameObjects too.
		/// </summary>
		public static void Destroy(Object obj) {
			var component = (Component)obj;
			component.gameObject.components.Remove(component);
			(component as MonoBehaviour)?.StopAllCoroutines();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new();
		internal readonly List<Component> components = new();
		public string name, tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? scene.Where(g => g.transform.parent == transform)
				.Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public void SetActive(bool value) => activeSelf = value;

		public bool CompareTag(string tag) => this.tag == tag;

		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

		public void SendMessage(string methodName, object value = null) {
			foreach (var component in components.ToArray())
				Call(component, methodName, value);
		}

		static void Call(Component component, string methodName, object value) {
			var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Time.routines.Add((this, routine));
		}

		public void StopAllCoroutines() => Time.routines.RemoveAll(r => r.owner == this);
	}

	public class Collider : Component { }

	public class Renderer : Component {
		public bool enabled = true;
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Quaternion(float x, float y, float z, float w);

	public record struct Bounds(Vector3 center, Vector3 size);

	public class WaitForSeconds {
		internal readonly float due;
		public WaitForSeconds(float seconds) => due = Time.time + seconds;
	}

	public static class Time {
		public static float time;
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

		/// <summary>Not in Unity: moves the clock on and resumes each coroutine whose wait is over.</summary>
		public static void Advance(float seconds) {
			time += seconds;
			foreach (var r in routines.ToArray()) {
				// A routine waiting on anything but WaitForSeconds, such as null, is never resumed
				// here, while Unity resumes it the next frame.
				if (!routines.Contains(r) || !(r.routine.Current is WaitForSeconds wait) || wait.due > time)
					continue;
				routines.Remove(r);
				if (r.routine.MoveNext())
					routines.Add(r);
			}
		}
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}
}

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static string active;

		/// <summary>
		/// Objects and coroutines go at once; Unity switches scenes in the next frame.
		/// </summary>
		public static void LoadScene(string name) {
			GameObject.scene.Clear();
			Time.routines.Clear();
			active = name;
		}

		public static Scene GetActiveScene() => new Scene { name = active };
	}
}
