// Stand-in for the Unity engine (UnityEngine), not the engine: its frame loop, coroutines, messages, immediate GUI with
// touches, PlayerPrefs and level loading, just as far as the game's scripts and the start need them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	// The frame loop: Start for new scripts, FixedUpdate and the rigidbodies on 0.02 s steps of scaled time, Update,
	// coroutines, then the GUI event of this frame's touch and the GUI pass that draws the screen; a level asked for loads at the end of the frame.
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static List<Control> Drawn = new List<Control>();
		public static Action<int> Loader;
		public static bool Quit;
		public static int Generation, FrameCount;
		internal static int level = -1;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Control> drawing = new List<Control>();
		static double fixedTime;
		static float? touchX, touchY;

		public class Control {
			public string kind, label;
			public Rect rect;
			public float? value;
			public bool invisible;
			public override string ToString() => $"{kind} {(label == "" ? "\"\"" : label)} {rect}" +
				(value is float v ? $" value {v:0.00}" : "") + (invisible ? " invisible" : "");
		}

		class Routine {
			public IEnumerator it;
			public MonoBehaviour owner;
			public double until;
			public int frame;
		}

		public static void Log(string what) => Console.WriteLine($"[{Time.time:0.00}] {what}");

		// A new scene: the objects and their coroutines go; time, PlayerPrefs and the services stay.
		public static void Clear() {
			Objects.Clear();
			routines.Clear();
			started.Clear();
			Drawn = new List<Control>();
		}

		// A fresh run, as the tests start.
		public static void Reset() {
			Clear();
			Time.t = fixedTime = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			FrameCount = 0;
			level = -1;
			touchX = touchY = null;
			Quit = false;
			AudioListener.volume = 1;
			QualitySettings.antiAliasing = 0;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			PlayerPrefs.DeleteAll();
			Generation++;
		}

		public static void Touch(float x, float y) { touchX = x; touchY = y; }

		static MonoBehaviour[] Live() => Objects.ToArray().Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();

		public static void Frame() {
			MonoBehaviour[] nuovi;
			while ((nuovi = Live().Where(b => !started.Contains(b)).ToArray()).Length > 0)
				foreach (var b in nuovi) { started.Add(b); Call(b, "Start"); }
			Time.deltaTime = Time.timeScale / 60;
			Time.t += Time.deltaTime;
			while (fixedTime + 0.02 <= Time.t + 1e-6) {
				fixedTime += 0.02;
				Broadcast("FixedUpdate");
				foreach (var rb in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
					rb.transform.position += rb.velocity * 0.02f;
			}
			Broadcast("Update");
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && r.frame < FrameCount && r.until <= Time.t + 1e-4) Step(r);
			// A touch is its own GUI event, before the pass that draws the screen.
			if (touchX != null) GuiPass();
			GuiPass();
			Drawn = drawing;
			FrameCount++;
			if (level >= 0) {
				var n = level;
				level = -1;
				Clear();
				Loader(n);
			}
		}

		static void GuiPass() {
			drawing = new List<Control>();
			foreach (var b in Live()) {
				GUI.color = Color.white;
				GUI.skin = null;
				Call(b, "OnGUI");
			}
			touchX = touchY = null;
		}

		public static void Broadcast(string message, params object[] args) {
			foreach (var b in Live()) Call(b, message, args);
		}

		// A message to the scripts of one object, as a trigger or a collision sends it.
		public static void Send(GameObject target, string message, params object[] args) {
			if (target.activeInHierarchy)
				foreach (var b in target.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray()) Call(b, message, args);
		}

		internal static void Call(MonoBehaviour b, string message, params object[] args) {
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void StartRoutine(IEnumerator it, MonoBehaviour owner) {
			var r = new Routine { it = it, owner = owner };
			routines.Add(r);
			Step(r);
		}

		internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		static void Step(Routine r) {
			if (!r.it.MoveNext()) { routines.Remove(r); return; }
			r.until = Time.t + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = FrameCount;
		}

		// The first control drawn under this frame's touch takes it, seen or not.
		internal static bool Draw(string kind, string label, Rect rect, float? value = null) {
			drawing.Add(new Control { kind = kind, label = label ?? "", rect = rect, value = value, invisible = GUI.color.a == 0 });
			if (kind == "box" || touchX == null || !rect.Contains(touchX.Value, touchY.Value)) return false;
			touchX = touchY = null;
			return true;
		}

		internal static float Slider(Rect r, float value, float min, float max) {
			var x = touchX;
			if (Draw("slider", "", r, value)) {
				// The thumb is as wide as the slider is tall: within half a thumb of an end gives that end.
				value = min + Math.Clamp((x.Value - r.x - r.height / 2) / (r.width - r.height), 0, 1) * (max - min);
				drawing[drawing.Count - 1].value = value;
			}
			return value;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		internal static double t;
		public static float time => (float)t;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;
		public static bool Button(Rect position, Texture image) => Engine.Draw("button", image?.name, position);
		public static bool Button(Rect position, string text) => Engine.Draw("button", text, position);
		public static void Box(Rect position, Texture image) => Engine.Draw("box", image?.name, position);
		public static void Box(Rect position, string text) => Engine.Draw("box", text, position);
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
			Engine.Slider(position, value, leftValue, rightValue);
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) =>
			Engine.Slider(position, value, leftValue, rightValue);
	}

	// Kept in memory; the start loads them from a file and saves them there when it ends.
	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static IEnumerable<KeyValuePair<string, object>> All => values;
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();

		public static void Load(string file) {
			if (!File.Exists(file)) return;
			foreach (var riga in File.ReadAllLines(file).Select(r => r.Split('\t')).Where(r => r.Length == 3))
				values[riga[0]] = riga[1] == "int" ? int.Parse(riga[2], CultureInfo.InvariantCulture) : (object)float.Parse(riga[2], CultureInfo.InvariantCulture);
		}

		public static void Save(string file) =>
			File.WriteAllLines(file, values.Select(p => string.Join("\t", p.Key, p.Value is int ? "int" : "float", ((IFormattable)p.Value).ToString("R", CultureInfo.InvariantCulture))));
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings {
		public static int antiAliasing;
		public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Application {
		public static void LoadLevel(int index) => Engine.level = index;
		public static void Quit() { Engine.Quit = true; Engine.Log("application quit"); }
	}
}
