// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Engine.cs: registry, lifecycle messages, frame loop, coroutines, invokes, Time; EngineStandIn (stand-in only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	// STAND-IN ONLY, not part of Unity: the host runs frames with it and resets the engine between tests.
	public static class EngineStandIn {
		// Exceptions thrown by scripts in engine-sent messages, coroutines and invokes: logged (as Unity does) and kept here.
		public static readonly List<Exception> exceptions = new();

		// Runs count frames of frameSeconds each (see Frame for the order).
		public static void RunFrames(int count, float frameSeconds) {
			for (int i = 0; i < count; i++) Frame(frameSeconds);
		}

		// A clean engine: destroys every object (DontDestroyOnLoad ones too) and clears all engine state.
		public static void Reset() {
			for (int guard = 0; objects.Count > 0 && guard < 10; guard++)
				foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.m_Parent == null) Destroy(g);
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); exceptions.Clear();
			frame = 0; time = 0; fixedAcc = 0;
			Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.unscaledDeltaTime = 0; Time.frameDelta = 0; Time.inFixed = false;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Application.openedURLs.Clear();
			QualitySettings.level = 0;
			SceneManagement.SceneManager.Clear();
		}

		internal class Pending { public MonoBehaviour owner; public string method; public double at; public int frame; }

		internal static readonly List<GameObject> objects = new();
		internal static readonly List<MonoBehaviour> behaviours = new();
		internal static readonly List<Pending> invokes = new();
		static readonly List<Coroutine> routines = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();
		internal static int frame;
		internal static double time;
		static double fixedAcc;

		// Start; fixed steps (FixedUpdate); Update; coroutines and invokes; LateUpdate; end of frame.
		static void Frame(float dt) {
			frame++;
			Time.unscaledDeltaTime = dt;
			// Not capped in this stub, whereas Unity limits Time.deltaTime to
			// Time.maximumDeltaTime.
			Time.frameDelta = dt * Time.timeScale;
			time += Time.frameDelta;
			RunStarts();
			fixedAcc += Time.frameDelta;
			while (Time.fixedDeltaTime > 0 && fixedAcc >= Time.fixedDeltaTime - 1e-6) {
				fixedAcc -= Time.fixedDeltaTime;
				RunStarts();
				Time.inFixed = true;
				try { Broadcast("FixedUpdate"); } finally { Time.inFixed = false; }
			}
			Broadcast("Update");
			Resume(false);
			foreach (var i in invokes.ToArray())
				if (i.frame < frame && time >= i.at - 1e-6 && invokes.Remove(i) && !i.owner.destroyed) Send(i.owner, i.method, null);
			Broadcast("LateUpdate");
			Resume(true);
		}

		static void RunStarts() {
			for (bool again = true; again;) {
				again = false;
				foreach (var b in behaviours.ToArray())
					if (b.live && !b.started && !b.destroyed) { b.started = again = true; Send(b, "Start", null); }
			}
		}

		static void Broadcast(string message) {
			foreach (var b in behaviours.ToArray()) if (b.live && b.started && !b.destroyed) Send(b, message, null);
		}

		// ---- messages: found by name on the most derived type first, public or not ----
		internal static void Send(MonoBehaviour b, string message, object arg) {
			MethodInfo m = Find(b.GetType(), message);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
		}

		static MethodInfo Find(Type type, string message) {
			if (methods.TryGetValue((type, message), out var found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == message && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, message)] = found;
		}

		static void Report(Exception e) {
			exceptions.Add(e);
			Console.Error.WriteLine("Exception: " + e);
		}

		// ---- lifecycle ----
		internal static void Wake(MonoBehaviour b) {
			if (!b.awoken) { b.awoken = true; Send(b, "Awake", null); }
			Refresh(b);
		}

		internal static void Refresh(MonoBehaviour b) {
			bool want = b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
			if (want == b.live) return;
			b.live = want;
			Send(b, want ? "OnEnable" : "OnDisable", null);
		}

		internal static void Changed(GameObject g, bool was) {
			bool now = g.activeInHierarchy;
			if (was && !now) Deactivate(g);
			else if (!was && now) Activate(g);
		}

		// Object by object, parent first; each component: Awake (once), then OnEnable when enabled.
		internal static void Activate(GameObject g) {
			foreach (var c in g.comps.ToArray()) {
				if (!g.activeInHierarchy) return;
				if (c is MonoBehaviour b && !b.destroyed) Wake(b);
			}
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeInHierarchy) Activate(t.gameObject);
		}

		internal static void Deactivate(GameObject g) {
			foreach (var c in g.comps.ToArray())
				if (c is MonoBehaviour b) { StopRoutines(b); Refresh(b); }
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
		}

		internal static void Destroy(Object obj) {
			if (obj is null || obj.destroyed) return;
			// Only GameObjects are destroyed in this stub, so passing a component does nothing,
			// while Unity's Destroy removes that single component.
			if (obj is GameObject g) {
				if (g.dying) return;
				var all = new List<GameObject>();
				Collect(g, all);
				bool was = g.activeInHierarchy;
				foreach (var x in all) x.dying = true;
				if (was) Deactivate(g);
				foreach (var x in all)
					foreach (var c in x.comps.ToArray()) if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy", null);
				foreach (var x in all) {
					foreach (var c in x.comps) Kill(c);
					x.destroyed = true;
					objects.Remove(x);
				}
				g.transform.Link(null);
				behaviours.RemoveAll(b => b.destroyed);
			}
		}

		static void Collect(GameObject g, List<GameObject> all) {
			all.Add(g);
			foreach (var t in g.transform.children) Collect(t.gameObject, all);
		}

		static void Kill(Component c) {
			c.destroyed = true;
			if (c is MonoBehaviour b) { b.live = false; StopRoutines(b); invokes.RemoveAll(i => ReferenceEquals(i.owner, b)); }
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine) {
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour owner) {
			foreach (var c in routines) if (ReferenceEquals(c.owner, owner)) c.done = true;
			routines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine c) {
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; routines.Remove(c); return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (c.done) return;
			if (!more) { c.done = true; routines.Remove(c); return; }
			object y = c.routine.Current;
			c.frame = frame;
			c.wait = y;
			if (y is WaitForSeconds w) c.until = time + w.seconds;
			else if (y is IEnumerator nested) c.wait = StartRoutine(c.owner, nested); // also a CustomYieldInstruction
		}

		// Update phase: yields from an earlier frame (null, due WaitForSeconds, finished coroutine).
		// End-of-frame phase: every WaitForEndOfFrame waiting when the phase starts.
		static void Resume(bool endOfFrame) {
			foreach (var c in routines.ToArray()) {
				if (c.done) continue;
				bool ready = endOfFrame ? c.wait is WaitForEndOfFrame
					: c.frame < frame && (c.wait is WaitForSeconds ? time >= c.until - 1e-6
						: c.wait is Coroutine k ? k.done : !(c.wait is WaitForEndOfFrame));
				if (ready) Step(c);
			}
		}
	}

	public static class Time {
		internal static float frameDelta;
		internal static bool inFixed;
		// Scaled frame time; fixedDeltaTime inside FixedUpdate.
		public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
		internal Coroutine() { }
	}
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
}
