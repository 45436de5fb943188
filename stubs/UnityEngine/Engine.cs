// Stand-in for the game engine's frame loop and services (the Unity 3/4 scripting API): time, input,
// screen, application, saved preferences and the debug log. The host or a test drives it one frame a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// The host's side of the stand-in: the scene, the frame, and what the game writes out.
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int resume_frame;
			public float resume_at;
		}

		public static List<GameObject> scene = new List<GameObject>();
		public static TextWriter output = Console.Out;
		internal static List<GameObject> pending_destroy = new List<GameObject>();
		internal static string pending_level;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Action> answers = new List<Action>();
		static int frame_count;

		public static void write(string line) { output.WriteLine(line); }

		// An object outside the scene: a prefab, an original for Instantiate, or an object the host puts
		// together before it places it in the scene.
		public static GameObject prefab(string name) { return new GameObject(name, false); }

		// Puts an object made outside the scene into it and wakes its components in order, as the engine
		// wakes a loaded scene's object once all its components are on it.
		public static void place(GameObject g)
		{
			g.in_scene = true;
			scene.Add(g);
			foreach (Component c in g.components.ToArray()) GameObject.wake(c);
		}

		// A plug-in's answer, handed back to the game at the start of the next frame.
		public static void next_frame(Action answer) { answers.Add(answer); }

		// Empties the scene and sets time, input, GUI and saved preferences back to a fresh start.
		public static void reset()
		{
			foreach (GameObject g in scene.ToArray()) destroy_now(g);
			scene.Clear();
			coroutines.Clear();
			answers.Clear();
			pending_destroy.Clear();
			pending_level = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.reset();
			GUI.reset();
			Physics.reset();
			PlayerPrefs.prefs.Clear();
			Application.loadedLevelName = "";
			Application.quit_called = false;
		}

		public static void frame()
		{
			Time.time += Time.deltaTime;
			frame_count++;
			Input.begin_frame();
			List<Action> due = answers;
			answers = new List<Action>();
			foreach (Action answer in due) answer();
			List<MonoBehaviour> live = live_behaviours();
			foreach (MonoBehaviour b in live) start(b);
			Physics.step();
			foreach (MonoBehaviour b in live)
			{
				if (!b || !b.enabled) continue;
				start(b);
				b.message("Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.owner) coroutines.Remove(c);
				else if (frame_count >= c.resume_frame && Time.time >= c.resume_at) step(c);
			GUI.begin_frame();
			do
				foreach (MonoBehaviour b in live_behaviours())
					if (b && b.enabled) b.message("OnGUI");
			while (GUI.repaint());
			Input.end_frame();
			foreach (GameObject g in pending_destroy.ToArray()) destroy_now(g);
			pending_destroy.Clear();
			if (pending_level != null) load_now();
		}

		// Start runs once, before the behaviour's first physics step and first Update.
		static void start(MonoBehaviour b)
		{
			if (!b || !b.enabled || b.started) return;
			b.started = true;
			b.message("Start");
		}

		static List<MonoBehaviour> live_behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		internal static void run_coroutine(Coroutine c)
		{
			coroutines.Add(c);
			step(c);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that many scaled seconds,
		// and a WWW, which is fetched when it is made, is done by the next frame.
		static void step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				write("Exception in " + c.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resume_frame = frame_count + 1;
			c.resume_at = Time.time + (wait != null ? wait.seconds : 0);
		}

		public static void load_now()
		{
			string level = pending_level;
			pending_level = null;
			foreach (GameObject g in scene.ToArray()) destroy_now(g);
			Application.loadedLevelName = level;
		}

		static void destroy_now(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform child in g.transform.children.ToArray()) destroy_now(child.gameObject);
			g.transform.parent = null;
			foreach (Component c in g.components)
			{
				if (c is Behaviour b && b.enabled) c.message("OnDisable");
				c.destroyed = true;
			}
			g.destroyed = true;
			scene.Remove(g);
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-saves");
		public static bool quit_called;

		public static void LoadLevel(string name)
		{
			Engine.write("LoadLevel " + name);
			Engine.pending_level = name;
		}

		public static void OpenURL(string url) { Engine.write("OpenURL " + url); }

		public static void Quit()
		{
			Engine.write("Quit");
			quit_called = true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName;
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, float> prefs = new Dictionary<string, float>();

		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out float v) ? v : 0; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.write("Debug.Log " + Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum KeyCode { Escape, Return, Menu, Pause, UpArrow, LeftArrow, RightArrow, JoystickButton0, JoystickButton2, JoystickButton3 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static HashSet<string> pending_down = new HashSet<string>();
		static List<Touch> pending_touches = new List<Touch>();

		// A KeyCode's key name, the name the string overloads take ("joystick button 0").
		public static string key_name(string key)
		{
			if (!Enum.TryParse(key, out KeyCode code)) return key;
			string s = code.ToString();
			return s.StartsWith("JoystickButton") ? "joystick button " + s.Substring(14) : s;
		}

		public static void press(string key) { pending_down.Add(key_name(key)); }
		public static void hold(string key) { held.Add(key_name(key)); }
		public static void release(string key) { held.Remove(key_name(key)); }
		public static void touch(float x, float y, TouchPhase phase, int finger = 0) { pending_touches.Add(new Touch { position = new Vector2(x, y), phase = phase, fingerId = finger }); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key_name(key.ToString())); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(key_name(key.ToString())); }
		public static bool GetKey(string name) { return held.Contains(name) || down.Contains(name); }

		public static float GetAxis(string axis)
		{
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}

		internal static void reset()
		{
			touches = new Touch[0];
			held.Clear();
			down.Clear();
			pending_down.Clear();
			pending_touches.Clear();
		}

		// A finger's touch stays Stationary on the frames after, until a new touch of that finger replaces it.
		internal static void begin_frame()
		{
			List<Touch> now = new List<Touch>(pending_touches);
			foreach (Touch t in touches)
				if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled && !pending_touches.Exists(p => p.fingerId == t.fingerId))
					now.Add(new Touch { position = t.position, phase = TouchPhase.Stationary, fingerId = t.fingerId });
			touches = now.ToArray();
			pending_touches.Clear();
			down = pending_down;
			pending_down = new HashSet<string>();
		}

		internal static void end_frame() { down.Clear(); }
	}
}
