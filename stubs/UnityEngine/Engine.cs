// Stand-in for the Unity engine's player loop: MonoBehaviour with its life cycle (Awake, OnEnable,
// Start, OnDisable, found by name as Unity does), InvokeRepeating, coroutines and their yields,
// Time and Debug. The clock is the engine's own: Engine.Step runs one frame of 1/30 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (var i in Engine.invokes.Where(i => i.owner == (object)this && i.method == methodName)) i.dead = true;
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Any(i => !i.dead && i.owner == (object)this && i.method == methodName);
		}

		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, methodName, new object[0]); }
		public Coroutine StartCoroutine(string methodName, object value) { return Engine.StartCoroutine(this, methodName, new[] { value }); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double time;
		internal bool dead;
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / Engine.FramesPerSecond; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>The engine's side: scene load and reload, the frame loop and message sending.</summary>
	public static class Engine
	{
		public const int FramesPerSecond = 30;
		internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; public bool dead; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<Component> startQueue = new List<Component>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static bool loading;
		private static Action buildScene;
		private static bool reloadPending;

		public static int frame { get; private set; }
		public static double time { get; private set; }
		/// <summary>Exceptions thrown by game code; logged and kept, as Unity's console keeps them.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Builds a scene (objects created while loading wake only when it is done), then
		/// wakes every active object in creation order and runs the first Starts.</summary>
		public static void Load(Action build)
		{
			Unload();
			buildScene = build;
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray()) if (!c.awoken) Enable(c);
			RunStarts();
		}

		/// <summary>Unloads every object and builds the scene again (Application.LoadLevel).</summary>
		public static void Flush()
		{
			if (!reloadPending) return;
			reloadPending = false;
			Load(buildScene);
		}

		private static void Unload()
		{
			foreach (var go in objects.ToArray()) { foreach (var c in go.components) c.destroyed = true; go.destroyed = true; }
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			startQueue.Clear();
		}

		internal static void RequestReload() { reloadPending = true; }

		public static void Step()
		{
			frame++;
			time = (double)frame / FramesPerSecond;
			RunStarts();
			foreach (var i in invokes.ToArray())
			{
				if (i.dead || i.next > time + 1e-6) continue;
				if (i.owner.destroyed) { i.dead = true; continue; }
				i.next += i.rate;
				Call(i.owner, i.method);
			}
			invokes.RemoveAll(i => i.dead);
			foreach (var co in coroutines.ToArray())
				if (!co.dead && frame >= co.frame && time + 1e-6 >= co.time) Resume(co);
			coroutines.RemoveAll(c => c.dead);
			Flush();
		}

		/// <summary>Sends a message to every live component (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string method, params object[] args)
		{
			foreach (var go in objects.ToArray())
				foreach (var c in go.components.ToArray()) if (!c.destroyed) Call(c, method, args);
		}

		/// <summary>Sends a message to the components of one object (SendMessage).</summary>
		public static void Send(GameObject go, string method, params object[] args)
		{
			foreach (var c in go.components.ToArray()) if (!c.destroyed) Call(c, method, args);
		}

		/// <summary>Calls a method found by name on the component's class or its bases; an exception
		/// is logged and kept, and the game goes on, as in Unity.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			var m = Find(c.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		private static void Fail(Exception e)
		{
			exceptions.Add(e);
			Debug.LogError(e);
		}

		private static MethodInfo Find(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			return methods[(type, name, argc)] = found;
		}

		internal static void Enable(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			Call(c, "OnEnable");
			if (!c.started && !startQueue.Contains(c)) startQueue.Add(c);
		}

		internal static void HierarchyChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			foreach (var c in go.components.ToArray())
			{
				if (nowActive && go.activeInHierarchy) Enable(c);
				else if (!nowActive && c.awoken) { Call(c, "OnDisable"); StopCoroutines(c); }
			}
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) HierarchyChanged(child.gameObject, nowActive);
		}

		internal static void RunStarts()
		{
			while (true)
			{
				var ready = startQueue.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
				if (ready.Count == 0) break;
				startQueue.RemoveAll(ready.Contains);
				foreach (var c in ready) { c.started = true; Call(c, "Start"); }
			}
			startQueue.RemoveAll(c => c.destroyed);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, object[] args)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError(string.Format("Coroutine '{0}' couldn't be started because the game object '{1}' is inactive!", name, owner.name));
				return null;
			}
			var routine = Call(owner, name, args) as IEnumerator;
			if (routine == null) return null;
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (var co in coroutines) if (co.owner == (object)owner) co.dead = true;
		}

		// Runs one step; the yield decides when the next one runs: null, WaitForEndOfFrame and WWW
		// next frame, WaitForSeconds after its time.
		private static void Resume(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.dead = true; return; }
			}
			catch (Exception e) { co.dead = true; Fail(e); return; }
			co.frame = frame + 1;
			co.time = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}
	}
}
