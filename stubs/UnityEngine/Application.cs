// A stand-in for the Unity engine, not the engine: the player, input and time that the host sets.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static RuntimePlatform platform;
		public static bool quit;
		// The level a script asked for, which the host builds; null when none is asked.
		public static string levelAsked;
		public static string loadedLevelName;

		public static void Quit () {
			quit = true;
		}

		public static void LoadLevel (string name) {
			levelAsked = name;
			GameObject.scene.Clear();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum KeyCode { Escape, Home, Menu }

	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey (KeyCode key) {
			return keys.Contains(key);
		}

		public static float GetAxis (string name) {
			return axes.GetValueOrDefault(name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime, realtimeSinceStartup;
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static float value { get { return (float)source.NextDouble(); } }
	}
}
