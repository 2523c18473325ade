// A plain stand-in for Unity's engine (not Unity's code): the frame loop, time, input, levels, settings and the ground.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The stand-in's own loop, for the host and the tests: one Step is one frame of 0.02 s times Time.timeScale.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> buildLevel = level => { };
		public static Action<string> log = Console.WriteLine;
		public static List<string> screen = new List<string>();
		public static List<string> played = new List<string>();
		public static string click;
		public static float? slide;
		public static bool quit;
		public static int frame;
		internal static double time;
		internal static string pendingLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) g.Kill();
			screen.Clear();
			played.Clear();
			click = pendingLevel = null;
			slide = null;
			quit = false;
			frame = 0;
			time = Time.time = 0;
			Time.timeScale = 1;
			Physics.touching.Clear();
		}

		public static void Load(string level) {
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.kept) g.Kill();
			Application.loadedLevelName = level;
			screen.Clear();
			buildLevel(level);
			foreach (MonoBehaviour b in Behaviours(true)) Call(b, "OnLevelWasLoaded", null);
		}

		public static void Step() {
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = Time.fixedDeltaTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			foreach (MonoBehaviour b in Behaviours(false))
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			foreach (MonoBehaviour b in Behaviours(true))
				if (!b.started && b.enabled) {
					b.started = true;
					IEnumerator e = Call(b, "Start", null) as IEnumerator;
					if (e != null) b.StartCoroutine(e);
				}
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				Physics.Triggers();
			}
			Send("Update");
			foreach (GameObject g in objects.ToArray()) {
				Animation a = g.activeInHierarchy ? g.GetComponent<Animation>() : null;
				if (a != null && a.enabled) a.Advance();
			}
			foreach (MonoBehaviour b in Behaviours(false)) b.Resume();
			Send("LateUpdate");
			string clicking = click;
			screen.Clear();
			Send("OnGUI");
			if (clicking != null && click == null) { // a button took the click: the screen is laid out again after the event, as in Unity
				screen.Clear();
				Send("OnGUI");
			}
			Input.previous = new HashSet<string>(Input.held);
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static List<MonoBehaviour> Behaviours(bool enabledOnly) {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && (!enabledOnly || ((MonoBehaviour)c).enabled)) found.Add((MonoBehaviour)c);
			return found;
		}

		static void Send(string message) {
			foreach (MonoBehaviour b in Behaviours(true))
				if (!b.gone && b.enabled && b.gameObject.activeInHierarchy) Call(b, message, null);
		}

		// A message found by name on the behaviour, private ones too, as Unity does; given its argument when it takes one.
		internal static object Call(MonoBehaviour b, string message, object value) {
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				methods[key] = m;
			}
			if (m == null) return null;
			try {
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}

		internal static void Report(Exception e) {
			log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
		}
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// The ground is the plane y = 0.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			if (origin.y < 0 || direction.y >= 0) return false;
			hitInfo.point = origin + direction * (-origin.y / direction.y);
			return true;
		}

		internal static void Triggers() {
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy) all.AddRange(g.GetComponents<Collider>().Where(c => c.enabled));
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> p in now) if (!touching.Contains(p)) Tell(p, "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> p in touching) if (!now.Contains(p)) Tell(p, "OnTriggerExit");
			touching = now;
		}

		static void Tell(Tuple<Collider, Collider> p, string message) {
			if (p.Item1.gone || p.Item2.gone || !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy) return;
			Tell(p.Item1.gameObject, message, p.Item2);
			Tell(p.Item2.gameObject, message, p.Item1);
		}

		static void Tell(GameObject to, string message, Collider other) {
			foreach (MonoBehaviour b in to.GetComponents<MonoBehaviour>()) if (b.enabled) Engine.Call(b, message, other);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Time
	{
		public static float time, deltaTime, smoothDeltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message + ""); }
	}

	// Buttons and axes are set by the host, frame by frame.
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void SetButton(string button, bool down) { if (down) held.Add(button); else held.Remove(button); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }
		public static bool GetButton(string button) { return held.Contains(button); }
		public static bool GetButtonDown(string button) { return held.Contains(button) && !previous.Contains(button); }
		public static bool GetButtonUp(string button) { return !held.Contains(button) && previous.Contains(button); }
		public static float GetAxis(string axis) { float v; axes.TryGetValue(axis, out v); return v; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool lockCursor, showCursor = true;
		public static Resolution[] resolutions = {
			new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 },
			new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };

		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		static int level;
		public static int masterTextureLimit;
		public static AnisotropicFiltering anisotropicFiltering;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	// Kept in a small text file, one "key=value" a line, that the host names.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string file;

		public static string path {
			get { return file; }
			set {
				file = value;
				prefs.Clear();
				if (File.Exists(value))
					foreach (string line in File.ReadAllLines(value)) prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
		}

		static void Set(string key, string value) {
			prefs[key] = value;
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { string v; return prefs.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { int v; int.TryParse(GetString(key), out v); return v; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static float GetFloat(string key) { float v; float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}
}
