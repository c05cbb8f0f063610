// Stand-in for the Unity 4 engine's value types and services (Vector3, Time, Input, PlayerPrefs,
// Application, Resources, Debug, coroutines): only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 one = new Vector3(1, 1, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float left = d.magnitude;
			return left <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / left);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) { return source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal readonly MonoBehaviour owner;
		internal bool done;
		readonly IEnumerator routine;
		double until;
		int steppedIn = -1;
		Coroutine inner;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		// Goes on to the next yield once a frame, when what it waits for is over.
		internal void Step() {
			if (done || steppedIn == Engine.frame || !Engine.Due(until) || (inner != null && !inner.done))
				return;
			steppedIn = Engine.frame;
			if (!routine.MoveNext()) {
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			until = wait == null ? 0 : Engine.now + wait.seconds;
			inner = routine.Current as Coroutine;
		}
	}

	public enum KeyCode { F, Escape }

	public static class Input {
		/// <summary>
		/// Only one key can be down in a frame here, unlike Unity, where several can be pressed at
		/// once.
		/// </summary>
		internal static KeyCode? down;
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	// A device: nothing to do.
	public static class Handheld {
		public static void Vibrate() { }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in this dictionary until DeleteAll or the end of the process, unlike
		/// Unity, which writes them to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) ? (float)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		// The level is loaded at the end of this frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Resources {
		// The game's art is missing: each path gives a blank placeholder prefab of that name.
		public static Object Load(string path) {
			GameObject placeholder = new GameObject(path);
			Engine.Prefab(placeholder);
			return placeholder;
		}
		/// <summary>
		/// Does nothing here, unlike Unity, which frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
