// Stand-in for the Unity engine: its frame loop, clock, keyboard, log and speaker.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// The engine's own part, which the host calls: it opens scenes and runs frames.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> born = new List<GameObject>();
		internal static double time;
		internal static string sceneToLoad;

		/// <summary>
		/// Every object leaves play and the scene registered under that name is built.
		/// </summary>
		public static void Open(string name) {
			scene.Clear();
			born.Clear();
			sceneToLoad = null;
			SceneManager.scenes[name]();
		}

		/// <summary>
		/// One frame of the given seconds, in which the key of that name ("1", "f", ...) went
		/// down, or none (null): Start to each script not yet started, then Update to each, then
		/// the Destroys that fall due, the new objects, or the scene that LoadScene asked for.
		/// </summary>
		public static void Frame(float seconds, string key) {
			Time.deltaTime = seconds;
			time += seconds;
			Input.key = key;
			foreach (MonoBehaviour script in Scripts())
				if (script.gameObject.activeSelf && !script.started) {
					script.started = true;
					script.Send("Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.gameObject.activeSelf)
					script.Send("Update");
			if (sceneToLoad != null) {
				Open(sceneToLoad);
				return;
			}
			scene.RemoveAll(o => o.destroyAt <= time);
			scene.AddRange(born);
			born.Clear();
		}

		static List<MonoBehaviour> Scripts() => GameObject.inPlay.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	public static class Time {
		/// <summary>
		/// The seconds of the current frame.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Alpha1, Alpha2, Alpha3, F, G, H, I, O, P, Alpha7, Alpha8, Alpha9 }

	public static class Input {
		internal static string key;

		/// <summary>
		/// True in the frame in which the key of that name went down.
		/// </summary>
		public static bool GetKeyDown(string name) => name == key;

		public static bool GetKeyDown(KeyCode code) {
			string name = code.ToString();
			return GetKeyDown(name.StartsWith("Alpha") ? name.Substring(5) : name.ToLower());
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// The speaker's stand-in: it names the clip it plays on standard error.
	/// </summary>
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Console.Error.WriteLine("sound: " + clip.name);
	}
}
