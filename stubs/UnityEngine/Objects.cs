// Stand-in for UnityEngine, the engine (not here): its objects, components and scripts, with no rendering
// and no physics. Own code, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Destroys at once here; Unity's Destroy waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.destroy();
			} else {
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
			}
		}

		// a GameObject is cloned with its components and child transforms; a component, with its GameObject
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject clone = (component != null ? component.gameObject : (GameObject)original).clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return component != null ? (Object)clone.GetComponent(component.GetType()) : clone;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		// HOST
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unlike Unity, this calls no OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		// HOST
		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		// HOST
		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		// HOST
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.call(component, "Awake");
			return component;
		}

		// calls the method, public or private, on each script of the object
		public void SendMessage(string methodName, object value = null) {
			// A name no script has is skipped silently here, where Unity's SendMessage logs an
			// error by default.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.call(script, methodName, value);
			}
		}

		// the copy takes the public fields of each component, as Unity copies what a scene saves
		internal GameObject clone(Transform parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in components.Where(c => !(c is Transform))) {
				Component copied = (Component)Activator.CreateInstance(component.GetType());
				copied.gameObject = copy;
				// A field that points into the original's own hierarchy still points there in the
				// copy; Unity's Instantiate repoints such references to the copy's matching
				// objects.
				foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					f.SetValue(copied, f.GetValue(component));
				}
				copy.components.Add(copied);
			}
			foreach (Component component in copy.components.ToArray()) {
				Engine.call(component, "Awake");
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.clone(copy.transform);
			}
			return copy;
		}

		internal void destroy() {
			destroyed = true;
			Engine.scene.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.destroy();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal T need<T>() where T : Component {
			return GetComponent<T>() ?? gameObject.AddComponent<T>();
		}

		internal bool alive { get { return !gameObject.destroyed && gameObject.components.Contains(this); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return new Coroutine(this, routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 worldPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// children keep their place beside their parent
		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 step = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) {
					child.position += step;
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		// degrees, as Quaternion.Euler takes them
		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				return new Vector3(
					degrees(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
					degrees(Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y))),
					degrees(Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))));
			}
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		static float degrees(double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulers) {
			Rotate(eulers.x, eulers.y, eulers.z, Space.Self);
		}

		public void Rotate(float x, float y, float z, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(x, y, z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(child => child.name == name);
		}
	}

	public class RectTransform : Component {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class Coroutine {
		MonoBehaviour owner;
		IEnumerator routine;
		int wakeFrame;
		float wakeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
			Engine.coroutines.Add(this);
			resume();
		}

		internal bool ready { get { return Engine.frameCount >= wakeFrame && Time.time >= wakeTime; } }

		// runs to the next yield: null waits for the next frame, WaitForSeconds for that much game time
		internal void resume() {
			// Deactivating the owner's object does not stop the coroutine here, as it does in
			// Unity; only a destroyed owner or a removed component does.
			if (!owner.alive || !routine.MoveNext()) {
				Engine.coroutines.Remove(this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeFrame = Engine.frameCount + 1;
			wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public enum Space { World, Self }

	public class UnityException : Exception {
		public UnityException(string message) : base(message) {
		}
	}
}
