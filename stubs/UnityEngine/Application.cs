// Stand-in for the Unity engine (UnityEngine), not Unity itself: the frame loop, time, input, level
// loads, saved values and logging, with only the members that the scripts in src/ call, and the few
// calls a host makes to play them (Application.Frame, Input.PressKey, Input.Click).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum KeyCode { Escape }

	public static class Application
	{
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<KeyValuePair<double, Object>> delayed = new List<KeyValuePair<double, Object>> ();
		internal static int frameCount;
		static int pendingLevel = -1;
		static bool inFrame;

		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying = true;

		public static int loadedLevel { get; private set; }

		// Called in a frame, the load happens at its end; called by the host, at once.
		public static void LoadLevel (int index)
		{
			if (inFrame)
				pendingLevel = index;
			else
				Load (index);
		}

		static void Load (int index)
		{
			foreach (GameObject g in GameObject.scene.ToArray ())
				Object.Destroy (g);
			routines.Clear ();
			delayed.Clear ();
			loadedLevel = index;
			Time.levelStart = Time.now;
		}

		public static void Quit ()
		{
			isPlaying = false;
		}

		// One frame of the given seconds: Awake, Start before a behaviour's first Update, Update,
		// coroutines, delayed destroys, then a level load asked for in the frame.
		public static void Frame (float seconds)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.scene)
				foreach (Component c in g.components)
					if (c is MonoBehaviour)
						behaviours.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour b in behaviours)
				if (!b.awoken && b.gameObject.activeInHierarchy && !b.destroyed) {
					b.awoken = true;
					b.Call ("Awake");
				}
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					b.Call ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					r.stopped = true;
				if (!r.stopped && r.Due)
					r.Step ();
			}
			routines.RemoveAll (r => r.stopped);
			foreach (KeyValuePair<double, Object> d in delayed.FindAll (d => d.Key <= Time.now))
				Object.Destroy (d.Value);
			delayed.RemoveAll (d => d.Key <= Time.now);
			Input.EndFrame ();
			inFrame = false;
			if (pendingLevel >= 0)
				Load (pendingLevel);
			pendingLevel = -1;
		}
	}

	public static class Time
	{
		internal static double now, levelStart;

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
	}

	public static class Input
	{
		static readonly List<string> keys = new List<string> ();
		static bool clicked;

		public static Vector3 mousePosition;

		public static bool GetKeyDown (string name)
		{
			return keys.Contains (name);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keys.Contains (key.ToString ().ToLower ());
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && clicked;
		}

		// A key pressed and let go, such as "return" or "escape", seen in the next frame only.
		public static void PressKey (string name)
		{
			keys.Add (name);
		}

		// A click at a screen point, seen in the next frame only.
		public static void Click (Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			clicked = true;
		}

		internal static void EndFrame ()
		{
			keys.Clear ();
			clicked = false;
		}
	}

	// Kept in memory for the run; a missing key reads 0.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static Quaternion rotation { get { return Quaternion.Random (random); } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
