// Stand-in for Unity's engine: the player loop (Host), Time, Application, SceneManagement and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace UnityEngine {
	public static class Host {
		/// <summary>
		/// Every frame advances the clock by this fixed step, so deltaTime is constant, unlike
		/// Unity, where it is the measured length of the last frame.
		/// </summary>
		public static float Step = 0.05f;
		public static event Action OnFrame;
		internal static List<GameObject> live = new List<GameObject>();
		internal static int quiet;
		internal class Inv { public MonoBehaviour mb; public string name; public float at; }
		internal static List<Inv> invokes = new List<Inv>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static List<GameObject> prefabs = new List<GameObject>();
		static Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static string nextScene; static AsyncOperation nextOp;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Init(string dataFolder, int seed) {
			foreach (GameObject go in live.Concat(prefabs)) { go.destroyed = true; foreach (Component c in go.comps) c.destroyed = true; }
			live.Clear(); prefabs.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear(); Physics.Clear();
			nextScene = null; nextOp = null; quiet = 0;
			Time.Reset(); Input.Reset();
			Application.persistentDataPath = Path.GetFullPath(dataFolder);
			Directory.CreateDirectory(Application.persistentDataPath);
			Application.loadedLevelName = "";
			PlayerPrefs.Forget();
			Random.InitState(seed);
		}
		public static void RegisterScene(string name, int buildIndex, Action build) { scenes[name] = new KeyValuePair<int, Action>(buildIndex, build); }
		internal static void Load(string name, AsyncOperation op) {
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build."); return; }
			nextScene = name; nextOp = op;
		}
		internal static string SceneName(int index) { return scenes.FirstOrDefault(s => s.Value.Key == index).Key ?? "#" + index; }

		public static void Frame() {
			if (nextScene != null && (nextOp == null || Advance(nextOp))) {
				string name = nextScene; AsyncOperation op = nextOp; nextScene = null; nextOp = null;
				foreach (GameObject go in live.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
				Application.loadedLevelName = name;
				Try(scenes[name].Value, "scene " + name);
				if (op != null) { op.progress = 1; op.isDone = true; }
			}
			foreach (GameObject go in live.ToArray()) Refresh(go, false);
			ForEach(mb => { if (!mb.started) { mb.started = true; Call(mb, "Start"); } });
			ForEach(mb => Call(mb, "Update"));
			Resume(false);
			foreach (Inv i in invokes.ToArray()) {
				if (!invokes.Contains(i) || Time.time < i.at - 1e-4f) continue;
				invokes.Remove(i);
				if (i.mb.destroyed) continue;
				MethodInfo m = Method(i.mb.GetType(), i.name, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
				else Invoke(i.mb, m, null);
			}
			if (OnFrame != null) Try(OnFrame, "OnFrame");
			// Physics steps once per frame, after Update, coroutines and invokes, unlike Unity,
			// which runs FixedUpdate and physics at a fixed rate before Update.
			Physics.Frame();
			ForEach(mb => Call(mb, "LateUpdate"));
			Resume(true);
			foreach (var d in doomed.ToArray()) if (Time.time >= d.Value - 1e-4f) { doomed.Remove(d); DestroyNow(d.Key); }
			Input.Next();
			Time.Next();
		}
		public static void Wait(float seconds) { float end = Time.unscaledTime + seconds - Step / 2; while (Time.unscaledTime < end) Frame(); }
		static bool Advance(AsyncOperation op) {
			// Progress rises by 0.3 per frame, so with activation allowed the scene loads on the
			// fourth Frame after the call (0.3, 0.6, 0.9, then load); in Unity the pace follows
			// the real loading time.
			if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); return false; }
			return op.allowSceneActivation;
		}
		static void ForEach(Action<MonoBehaviour> a) {
			foreach (GameObject go in live.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.comps.ToArray()) { var mb = c as MonoBehaviour; if (mb != null && mb.live && !mb.destroyed) a(mb); }
		}

		public static void Touch(Vector2 screenPos, TouchPhase phase) { Input.Set(screenPos, phase); }
		public static void NoTouch() { Input.touchList.Clear(); }
		public static void Key(string name) { Input.keys.Add(Input.Norm(name)); }
		public static IEnumerable<GameObject> Objects() { return live.Where(g => !g.destroyed).ToArray(); }
		public static void MakePrefab(GameObject go) {
			go.prefab = true; live.Remove(go); if (!prefabs.Contains(go)) prefabs.Add(go);
			foreach (Transform c in go.transform.children) MakePrefab(c.gameObject);
		}

		// Lifecycle: Awake/OnEnable/OnDisable follow active-and-enabled; inactive objects lose their coroutines.
		internal static void Refresh(GameObject go, bool deep = true) {
			if (quiet > 0 || go.prefab || go.destroyed) return;
			foreach (Component c in go.comps.ToArray()) if (c is Behaviour) ((Behaviour)c).Sync();
			if (!go.activeInHierarchy) Stop(c => c.owner.gameObject == go);
			if (deep) foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
		}
		internal static MethodInfo Method(Type t, string name, int args) {
			var key = (t, name, args);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type x = t; m == null && x != null && x != typeof(MonoBehaviour) && x != typeof(object); x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(i => i.Name == name && i.GetParameters().Length == args);
			return methods[key] = m;
		}
		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args) {
			try {
				object r = m.Invoke(mb, args);
				if (r is IEnumerator && mb.gameObject.activeInHierarchy) Run(mb, (IEnumerator)r, null);
				return r;
			} catch (TargetInvocationException e) { Log(e.InnerException, mb.GetType().Name + "." + m.Name); }
			catch (ArgumentException e) { Log(e, mb.GetType().Name + "." + m.Name); }
			return null;
		}
		internal static void Call(MonoBehaviour mb, string name) { MethodInfo m = Method(mb.GetType(), name, 0); if (m != null) Invoke(mb, m, null); }
		internal static bool Send(MonoBehaviour mb, string name, object arg) {
			MethodInfo m = arg != null ? Method(mb.GetType(), name, 1) : null;
			if (m != null) { Invoke(mb, m, new[] { arg }); return true; }
			m = Method(mb.GetType(), name, 0) ?? Method(mb.GetType(), name, 1);
			if (m == null) return false;
			Invoke(mb, m, m.GetParameters().Length == 0 ? null : new object[] { null });
			return true;
		}
		static void Try(Action a, string where) { try { a(); } catch (Exception e) { Log(e, where); } }
		static void Log(Exception e, string where) {
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " (in " + where + ") " + at);
		}

		// Coroutines: stepped at once, then resumed after Update (or at the end of the frame for WaitForEndOfFrame).
		internal static Coroutine Run(MonoBehaviour mb, IEnumerator e, string name) {
			if (!mb.gameObject.activeInHierarchy || mb.destroyed) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			if (e == null) return null;
			var c = new Coroutine { owner = mb, name = name };
			c.stack.Push(e);
			routines.Add(c);
			Next(c);
			return c;
		}
		static void Next(Coroutine c) {
			while (!c.done) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = Inline.Step(top); } catch (Exception e) { Log(e, c.owner.GetType().Name + " coroutine " + (c.name ?? top.GetType().Name)); c.done = true; return; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); if (c.stack.Count == 0) { c.done = true; foreach (Coroutine w in routines.ToArray()) if (w.wait == c && !w.done) Next(w); } continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.wait = y; c.frame = Time.frameCount;
				if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).s;
				return;
			}
		}
		static void Resume(bool endOfFrame) {
			foreach (Coroutine c in routines.ToArray()) {
				if (c.done || c.owner.destroyed) { c.done = true; continue; }
				object w = c.wait;
				bool ready = w is WaitForEndOfFrame ? endOfFrame : !endOfFrame && (
					w is WaitForSeconds ? Time.time >= c.until - 1e-4f
					: w is Coroutine ? ((Coroutine)w).done
					: w is AsyncOperation ? ((AsyncOperation)w).isDone
					: Time.frameCount > c.frame);
				if (ready) Next(c);
			}
			routines.RemoveAll(c => c.done);
		}
		// A coroutine's step runs on a scheduler that runs tasks at once: a continuation it starts
		// (ContinueWith, on the pool in a player) is done before the coroutine polls it.
		sealed class Inline : System.Threading.Tasks.TaskScheduler {
			static readonly Inline it = new Inline();
			protected override void QueueTask(System.Threading.Tasks.Task t) { TryExecuteTask(t); }
			protected override bool TryExecuteTaskInline(System.Threading.Tasks.Task t, bool queued) { return TryExecuteTask(t); }
			protected override IEnumerable<System.Threading.Tasks.Task> GetScheduledTasks() { return new System.Threading.Tasks.Task[0]; }
			internal static bool Step(IEnumerator e) {
				var t = new System.Threading.Tasks.Task<bool>(e.MoveNext);
				t.RunSynchronously(it);
				return t.GetAwaiter().GetResult();
			}
		}
		internal static void Stop(Predicate<Coroutine> which) { foreach (Coroutine c in routines) if (which(c)) c.done = true; }

		internal static void DestroyLater(Object o, float t) { if (t <= 0 && !(o is GameObject || o is Component)) DestroyNow(o); else doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		internal static void DestroyNow(Object o) {
			if (o == null) return;
			var go = o as GameObject;
			if (go != null) {
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Kill(go);
			} else if (o is Component && !(o is Transform)) {
				var c = (Component)o;
				End(c);
				c.gameObject.comps.Remove(c);
			} else if (!(o is Transform)) o.destroyed = true;
		}
		static void Kill(GameObject go) {
			foreach (Component c in go.comps.ToArray()) End(c);
			go.destroyed = true; live.Remove(go); prefabs.Remove(go);
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
		}
		static void End(Component c) {
			var b = c as Behaviour; var mb = c as MonoBehaviour;
			if (b != null && b.live) { b.live = false; if (mb != null) Call(mb, "OnDisable"); }
			if (mb != null) {
				Stop(r => r.owner == mb); invokes.RemoveAll(i => i.mb == mb);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return Host.Step * timeScale; } }
		/// <summary>
		/// Advances only by Step per frame, unlike Unity, where it follows the wall clock even
		/// while frames stall.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		internal static void Reset() { time = unscaledTime = 0; frameCount = 0; timeScale = 1; }
		internal static void Next() { time += deltaTime; unscaledTime += Host.Step; frameCount++; }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application {
		/// <summary>
		/// Always LinuxPlayer, so checks for iPhone or Android never pass, unlike Unity, which
		/// reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath = "";
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }
		/// <summary>
		/// Prints and keeps running, where Unity would end the player.
		/// </summary>
		public static void Quit() { Console.WriteLine("quit"); }
		public static void LoadLevel(string name) { Host.Load(name, null); }
		public static void LoadLevel(int index) { LoadLevel(Host.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); Host.Load(name, op); return op; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}
	public enum KeyCode { None, Escape = 27 }

	// Touches and keys come from Host.Touch/Key; a began touch turns stationary, an ended one goes, after a frame.
	public static class Input {
		internal static List<Touch> touchList = new List<Touch>();
		internal static HashSet<string> keys = new HashSet<string>();
		internal static string Norm(string k) { return k.Replace(" ", "").ToLowerInvariant(); }
		internal static void Reset() { touchList.Clear(); keys.Clear(); }
		internal static void Set(Vector2 pos, TouchPhase phase) {
			Vector2 last = touchList.Count > 0 ? touchList[0].position : pos;
			touchList.Clear();
			// Only one touch is kept, so a second finger replaces the first, unlike Unity, which
			// reports each finger with its own fingerId.
			touchList.Add(new Touch { position = pos, deltaPosition = pos - last, phase = phase });
		}
		internal static void Next() {
			keys.Clear();
			if (touchList.Count == 0) return;
			Touch t = touchList[0];
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touchList.Clear();
			else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[0] = t; }
		}
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		/// <summary>
		/// Keys last for one frame only, so GetKey and GetKeyDown agree, unlike Unity, where GetKey
		/// stays true while the key is held.
		/// </summary>
		public static bool GetKey(string k) { return keys.Contains(Norm(k)); }
		public static bool GetKeyDown(string k) { return GetKey(k); }
		public static bool GetKey(KeyCode k) { return GetKey(k.ToString()); }
		public static bool GetKeyDown(KeyCode k) { return GetKey(k.ToString()); }
	}
}

namespace UnityEngine.SceneManagement {
	// The game only names this namespace.
	public static class SceneManager {}
}
