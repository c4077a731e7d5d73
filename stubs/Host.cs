// Stand-in of the engine: the host's side, which the engine itself would do. The frame loop with
// its lifecycle calls, coroutines, invokes and destroys; scene loads; held keys and buttons; and
// the records of what the scripts asked of the screen, the player and the platform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
	public static class Host
	{
		// A frame lasts 0.02 s, as does a fixed step, at time scale 1.
		const double step = 0.02;
		internal static double time, fixedLeft;
		internal static int frame;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double>();
		internal static readonly List<Routine> waiting = new List<Routine>();
		internal static readonly HashSet<object> held = new HashSet<object>(), down = new HashSet<object>(), up = new HashSet<object>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static AsyncOperation loading;
		static object nextScene;

		// The active scene, and the records.
		public static string sceneName = "";
		public static int sceneIndex;
		public static int quality;
		public static bool quit;
		public static readonly List<string> log = new List<string>(), movies = new List<string>(), urls = new List<string>();
		public static readonly List<Color> drawn = new List<Color>();
		// The build's scene list, in build order, which ties an index to its name; the host fills it.
		public static readonly List<string> scenes = new List<string>();

		public static void Reset()
		{
			foreach (var o in objects.ToList()) o.destroyed = true;
			objects.Clear(); doomed.Clear(); waiting.Clear(); held.Clear(); down.Clear(); up.Clear(); axes.Clear(); prefs.Clear();
			log.Clear(); movies.Clear(); urls.Clear(); drawn.Clear(); scenes.Clear();
			time = fixedLeft = 0; frame = 0; loading = null; nextScene = null;
			sceneName = ""; sceneIndex = quality = 0; quit = false;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Screen.width = 1280; Screen.height = 720; Screen.fullScreen = false;
			GUI.color = Color.white;
			Random.InitState(0);
		}

		// A template the host keeps, as a prefab: it is copied by Instantiate and never runs itself.
		public static GameObject Prefab(string name) => new GameObject(name, true);

		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		// Runs frames until that much game time has passed (none passes at time scale 0).
		public static void RunSeconds(double seconds)
		{
			double end = time + seconds - 1e-9;
			while (time < end && Time.timeScale > 0) Frame();
		}

		public static void Frame()
		{
			frame++;
			double dt = step * Time.timeScale;
			time += dt;
			Time.time = (float)time;
			for (fixedLeft += dt; fixedLeft >= step - 1e-9; fixedLeft -= step)
			{
				Time.deltaTime = (float)step;
				Each("FixedUpdate", true);
			}
			Time.deltaTime = (float)dt;
			Each("Update", true);
			Resume(false);
			Each("OnGUI", false);
			Resume(true);
			foreach (var d in doomed.Where(d => d.Value <= time + 1e-9).ToList())
			{
				doomed.Remove(d.Key);
				d.Key.destroyed = true;
				if (d.Key is GameObject g) objects.Remove(g);
			}
			if (nextScene != null) EndLoad();
			down.Clear(); up.Clear();
		}

		// The scene becomes the active one at the end of the frame; every object not kept ends.
		internal static AsyncOperation Load(object scene)
		{
			nextScene = scene;
			return loading ??= new AsyncOperation();
		}

		static void EndLoad()
		{
			sceneIndex = nextScene as int? ?? scenes.IndexOf(nextScene as string);
			sceneName = nextScene as string ?? scenes.ElementAtOrDefault(sceneIndex) ?? "";
			foreach (var o in objects.Where(o => !o.kept).ToList()) { o.destroyed = true; objects.Remove(o); }
			loading.isDone = true;
			loading = null; nextScene = null;
		}

		static void Each(string method, bool start)
		{
			foreach (var o in objects.ToArray())
				for (int i = 0; i < o.components.Count; i++)
				{
					if (!(o.components[i] is MonoBehaviour b) || b.Gone || !o.active || !b.enabled || !b.started && !start) continue;
					if (!b.started) { b.started = true; Call(b, "Start"); }
					Call(b, method);
				}
		}

		// Awake runs once, when a behaviour is on an active object that is not a template.
		internal static void Wake(GameObject o)
		{
			if (o.template || !o.active || o.Gone) return;
			foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), name), out var m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public object wait;
			public double at;
			public int frame;
		}

		// Runs a coroutine up to its next yield and keeps it until that is done.
		internal static void Step(Routine r)
		{
			if (!r.routine.MoveNext()) return;
			r.wait = r.routine.Current;
			r.frame = frame;
			r.at = time + (r.wait is WaitForSeconds w ? w.seconds : 0);
			waiting.Add(r);
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var r in waiting.ToList())
			{
				if (r.owner.Gone) { waiting.Remove(r); continue; }
				bool due = endOfFrame ? r.wait is WaitForEndOfFrame
					: !(r.wait is WaitForEndOfFrame) && r.frame < frame && time >= r.at - 1e-6 && (!(r.wait is AsyncOperation a) || a.isDone);
				if (!due) continue;
				waiting.Remove(r);
				if (r.method != null) Call(r.owner, r.method);
				else Step(r);
			}
		}
	}
}
