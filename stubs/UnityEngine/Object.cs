// A stand-in for the Unity engine, not the engine: objects, components and the current scene.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// This stub tests only for a null reference. In Unity, a destroyed object also tests
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null);
		}

		/// <summary>
		/// This stub makes an empty object with no components. Unity's Instantiate copies the
		/// original together with its components.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class MonoBehaviour : Component {
	}

	public class ExecuteInEditMode : System.Attribute {
	}

	public class GameObject : Object {
		// The current scene: every object made since the last level was loaded.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public readonly Transform transform = new Transform();
		readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}

		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find (string name) {
			return scene.Find(o => o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.Find(c => c is T) as T;
		}

		public void SendMessage (string method) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
				if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
