// Stand-in for the Unity engine: objects, their components and scripts, with only the members
// that the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// A copy of the object with copies of its components and their field values, placed at
		/// position and in play from the next frame.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)", true);
			copy.SetActive(original.activeSelf);
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in original.components)
				copy.components.Add(c.CopyTo(copy));
			Engine.born.Add(copy);
			return copy;
		}

		/// <summary>
		/// The object leaves play t seconds from now; the first request stands.
		/// </summary>
		public static void Destroy(Object obj, float t) {
			GameObject go = (GameObject)obj;
			if (go.destroyAt == double.MaxValue)
				go.destroyAt = Engine.time + t;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script)
				script.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Calls the method of that name if the script declares one, private or not, as Unity
		/// finds its messages by name.
		/// </summary>
		internal void Send(string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal double destroyAt = double.MaxValue;

		public Transform transform { get; } = new Transform();
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// The object joins the scene, unless it is a prefab: then only its copies play.
		/// </summary>
		public GameObject(string name, bool prefab = false) {
			this.name = name;
			if (!prefab)
				Engine.scene.Add(this);
		}

		/// <summary>
		/// The active objects of the scene, in the order they joined it.
		/// </summary>
		public static List<GameObject> inPlay => Engine.scene.Where(o => o.activeSelf).ToList();

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A script added here is sent Reset, as the editor sends it.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Send("Reset");
			return c;
		}
	}

	public class Transform {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Objects have no parents here, so the world position is the local one.
		/// </summary>
		public Vector3 position {
			get => localPosition;
			set => localPosition = value;
		}
	}
}
