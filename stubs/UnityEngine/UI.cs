// Stand-in for the Unity engine: the UI components, their click event and scene loading.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) {
			calls += call;
		}

		public void Invoke() {
			calls?.Invoke();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		float current;
		float max = 1;

		/// <summary>
		/// Kept within 0..maxValue.
		/// </summary>
		public float value {
			get => current;
			set => current = Math.Clamp(value, 0f, max);
		}

		public float maxValue {
			get => max;
			set {
				max = value;
				current = Math.Clamp(current, 0f, max);
			}
		}
	}

	public class Button : Component {
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>
		/// The code that builds a scene, in place of Unity's scene files; the host registers it.
		/// </summary>
		public static void Register(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// At the end of the frame every object leaves play and the named scene is built again.
		/// </summary>
		public static void LoadScene(string name) {
			Engine.sceneToLoad = name;
		}
	}
}
