// Stand-in for the Unity engine's value types and services that the game's scripts call: time and
// waits, input (set by the host), levels, the log, saved preferences and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float width;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime, unscaledDeltaTime, time;
		internal static float realtime;

		internal static void Avancer (float seconds) {
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
			realtime += seconds;
		}
	}

	public abstract class YieldInstruction {
		internal abstract bool fini { get; }
	}

	/// <summary>Waits game time, which stands still while timeScale is 0.</summary>
	public class WaitForSeconds : YieldInstruction {
		private readonly float fin;
		public WaitForSeconds (float seconds) { fin = Time.time + seconds; }
		internal override bool fini { get { return Time.time >= fin; } }
	}

	public class WaitForSecondsRealtime : YieldInstruction {
		private readonly float fin;
		public WaitForSecondsRealtime (float seconds) { fin = Time.realtime + seconds; }
		internal override bool fini { get { return Time.realtime >= fin; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		// set by the host: the mouse button held, and the key pressed during the next frame
		public static bool mouseHeld;
		public static KeyCode keyPressed;

		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == keyPressed; }
	}

	public static class Application {
		public static string loadedLevelName { get; private set; } = "";

		/// <summary>Destroys what DontDestroyOnLoad did not keep. The host then builds the level.</summary>
		public static void LoadLevel (string name) {
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (!g.Garde ()) {
					Object.Destroy (g);
				}
			}
			loadedLevelName = name;
		}

		public static void OpenURL (string url) {
			Debug.Log ("Application.OpenURL(" + url + ")");
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> valeurs = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return valeurs.TryGetValue (key, out int v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) {
			valeurs[key] = value;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>Reads Resources/path.xml beside the program.</summary>
		public static T Load<T> (string path) where T : Object {
			return new TextAsset { text = File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".xml")) } as T;
		}
	}
}
