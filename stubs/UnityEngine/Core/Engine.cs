// Plain stand-in for Unity's engine core: the frame loop, the life cycle messages, coroutines and Invoke, used to
// build and run the game's scripts on .NET.
//
// Driver API (used by the start program and the tests):
//   Engine.Reset()      destroys every object (no callbacks), clears coroutines, Invokes and pending Destroys,
//                       resets Time, Input, Debug.Logs, the PlayerPrefs cache (the next access reloads the file),
//                       the Resources cache, Application.lastOpenedURL and internetReachability, and raises Engine.Resetting
//                       (other stand-ins hook their statics there, e.g. Camera.main).
//   Engine.Step()       one frame: Time advances by 1/60 s (times timeScale); pending Start calls; FixedUpdate
//                       (every fixedDeltaTime of game time, deltaTime = fixedDeltaTime there); Update (Start
//                       first for a component not yet started); coroutines (null, WaitForSeconds, Coroutine, CustomYieldInstruction) and Invokes; LateUpdate;
//                       WaitForEndOfFrame coroutines; due Destroys; Input's one-frame key/button sets are cleared.
//   Engine.Run(frames)  Step() that many times.
//   Engine.ApplicationPause(paused), Engine.ApplicationQuit()
//                       the app going to the background (true) or coming back (false), and quitting:
//                       OnApplicationPause / OnApplicationQuit to the active behaviours.
// Messages are found by name (private or public), like Unity; an exception thrown in one is logged with
// Debug.LogException and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Engine keeps the scene's objects, behaviours, coroutines, Invokes and pending Destroys in
	/// static lists that Component and MonoBehaviour feed. Each behaviour's flags gate which
	/// messages it gets: awoken after Awake, isOn between OnEnable and OnDisable, started after
	/// Start. Activate and Deactivate walk the hierarchy, and Wake sets those flags for one
	/// behaviour. Messages are looked up by type, name and argument count, and each result is
	/// cached, even a miss. They are sent through Call, which logs what the method throws.
	/// Coroutines run as stacks of enumerators, and a yielded enumerator is pushed and run in
	/// place.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static event Action Resetting;

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static float fixedTime;

		internal sealed class Invocation
		{
			public readonly MonoBehaviour owner; public readonly string method; public float due; public readonly float rate;
			public Invocation(MonoBehaviour owner, string method, float due, float rate) { this.owner = owner; this.method = method; this.due = due; this.rate = rate; }
		}

		public static void Reset()
		{
			foreach (GameObject go in gameObjects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			gameObjects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear();
			Time.time = 0f; Time.frameCount = 0; Time.timeScale = 1f; Time.deltaTime = FrameTime; Time.fixedDeltaTime = 0.02f;
			fixedTime = 0f;
			Input.Reset();
			Debug.Logs.Clear();
			PlayerPrefs.cache = null;
			Resources.cache.Clear();
			Application.lastOpenedURL = null;
			Application.internetReachability = NetworkReachability.NotReachable;
			if (Resetting != null) Resetting();
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			behaviours.RemoveAll(b => b.destroyed);
			Behaviour[] all = behaviours.ToArray();
			foreach (Behaviour b in all) StartIfDue(b);
			while (Time.fixedDeltaTime > 0f && fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (Behaviour b in all) if (b.isOn && b.started) Send(b, "FixedUpdate");
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			foreach (Behaviour b in all) { StartIfDue(b); if (b.isOn && b.started) Send(b, "Update"); }
			RunCoroutines(false);
			RunInvokes();
			foreach (Behaviour b in all) if (b.isOn && b.started) Send(b, "LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			Input.EndFrame();
		}


		public static void ApplicationPause(bool paused) { SendToActive("OnApplicationPause", paused); }
		public static void ApplicationQuit() { SendToActive("OnApplicationQuit"); }

		static void SendToActive(string message, params object[] args)
		{
			foreach (Behaviour b in behaviours.ToArray()) if (b.isOn && !b.destroyed) Send(b, message, args);
		}

		static void StartIfDue(Behaviour b)
		{
			if (b.started || !b.isOn || b.destroyed) return;
			b.started = true;
			Send(b, "Start");
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.owner.destroyed) co.done = true;
				else if (!co.done && co.Ready(endOfFrame)) co.Step();
			coroutines.RemoveAll(c => c.done);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (inv.due > Time.time || !invokes.Contains(inv)) continue;
				if (inv.rate > 0f) inv.due += inv.rate; else invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.owner.GetType(), inv.method, 0);
				if (m == null) Debug.LogError("Invoke: " + inv.owner.GetType().Name + " has no method " + inv.method);
				else Call(inv.owner, m, null);
			}
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				pendingDestroys.Remove(d);
				if (Object.IsNull(d.Key)) continue;
				if (d.Key is GameObject go) DestroyTree(go, true);
				else if (d.Key is Transform) Debug.LogError("Destroy: a Transform goes only with its GameObject");
				else if (d.Key is Component c) DestroyComponent(c);
				else d.Key.destroyed = true;
			}
			gameObjects.RemoveAll(g => g.destroyed);
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.isOn) { b.isOn = false; Send(b, "OnDisable"); }
				if (b.awoken) Send(b, "OnDestroy");
			}
			c.go.components.Remove(c);
			c.destroyed = true;
		}

		static void DestroyTree(GameObject go, bool top)
		{
			if (top && go.activeInHierarchy) Deactivate(go);
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
			foreach (Transform child in go.tf.children.ToArray()) DestroyTree(child.gameObject, false);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (top && go.tf.parentT != null) go.tf.parentT.children.Remove(go.tf);
		}

		// Runs OnEnable/OnDisable (and a first Awake) down the hierarchy when activeInHierarchy changed.
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			if (now) Activate(go); else Deactivate(go);
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && !b.destroyed) Wake(b);
			foreach (Transform child in go.tf.children.ToArray())
				if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.isOn) { b.isOn = false; Send(b, "OnDisable"); }
			foreach (Coroutine co in coroutines) if (co.owner.go == go) co.done = true;
			foreach (Transform child in go.tf.children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabledSelf && !b.isOn && !b.destroyed && b.go.activeInHierarchy) { b.isOn = true; Send(b, "OnEnable"); }
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static void Send(Behaviour b, string message, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), message, args.Length);
			if (m != null) Call(b, m, args.Length == 0 ? null : args);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			return null;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		float resumeAt;
		int lastFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || lastFrame == Time.frameCount) return false;
			if (wait is WaitForSeconds) return Time.time >= resumeAt;
			if (wait is Coroutine c) return c.done;
			if (wait is CustomYieldInstruction y) { try { return !y.keepWaiting; } catch (Exception e) { Debug.LogException(e); done = true; return false; } }
			return true;
		}

		internal void Step()
		{
			lastFrame = Time.frameCount;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); done = true; return; }
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
				wait = y;
				if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
		}
	}
}
