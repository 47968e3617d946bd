// Stand-in for the Unity player loop: the frame runner that the start and the tests call to advance
// time. Each Step runs Start, FixedUpdate (at Time.fixedDeltaTime), Update, coroutines, Invoke,
// LateUpdate and the end-of-frame Destroy, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mMethodName;
		internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWaitingOn;
		internal float mWakeAt;
		internal bool mDone;
	}

	public static class EngineLoop
	{
		internal static readonly List<GameObject> mRoots = new List<GameObject>();
		static readonly List<Coroutine> mCoroutines = new List<Coroutine>();
		static readonly List<InvokeJob> mInvokes = new List<InvokeJob>();
		static readonly List<KeyValuePair<Object, float>> mPendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> mMethods = new Dictionary<(Type, string), MethodInfo[]>();
		static float mFixedAccumulator;

		/// <summary>Called by the host after each frame; the start uses it to read input.</summary>
		public static event Action FrameEnded;

		class InvokeJob { public MonoBehaviour mOwner; public string mMethod; public float mAt; public float mRepeat; }

		/// <summary>Clears the whole scene and the clock, so that a test starts from nothing.</summary>
		public static void Reset()
		{
			mRoots.Clear(); mCoroutines.Clear(); mInvokes.Clear(); mPendingDestroy.Clear();
			mFixedAccumulator = 0;
			Time.Reset();
			Input.Reset();
			FrameEnded = null;
		}

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			Time.BeginFrame(dt);
			foreach (MonoBehaviour b in LiveBehaviours()) RunStart(b);
			mFixedAccumulator += dt;
			while (mFixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				mFixedAccumulator -= Time.fixedDeltaTime;
				Time.mInFixed = true;
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.mStarted) Call(b, "FixedUpdate");
				Time.mInFixed = false;
			}
			foreach (MonoBehaviour b in LiveBehaviours()) { RunStart(b); Call(b, "Update"); }
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in LiveBehaviours()) if (b.mStarted) Call(b, "LateUpdate");
			RunCoroutines(true);
			FlushDestroy();
			Input.EndFrame();
			FrameEnded?.Invoke();
		}

		/// <summary>Runs frames of dt seconds until seconds have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / dt));
			for (int i = 0; i < n; i++) Step(dt);
		}
		public static void Frames(int count, float dt = 0.02f) { for (int i = 0; i < count; i++) Step(dt); }

		/// <summary>Sends OnApplicationPause(paused) to every live script.</summary>
		public static void Pause(bool paused) { foreach (MonoBehaviour b in LiveBehaviours()) Invoke(b, "OnApplicationPause", paused, false); }
		/// <summary>Sends OnApplicationQuit to every live script.</summary>
		public static void Quit() { foreach (MonoBehaviour b in LiveBehaviours()) Invoke(b, "OnApplicationQuit", null, false); }

		static List<MonoBehaviour> LiveBehaviours()
		{
			return GameObject.AllLive().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.mComponents.OfType<MonoBehaviour>()).Where(b => !b.mDestroyed && b.enabled).ToList();
		}

		static void RunStart(MonoBehaviour b)
		{
			if (b.mStarted || b.mDestroyed || !b.enabled || !b.gameObject.activeInHierarchy) return;
			b.mStarted = true;
			Call(b, "Start");
		}

		internal static void Activated(Component c, bool firstTime)
		{
			if (!(c is MonoBehaviour b) || b.mDestroyed) return;
			if (!b.mAwoken) { b.mAwoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.mDestroyed) Call(b, "OnEnable");
		}
		internal static void Deactivated(Component c)
		{
			if (c is MonoBehaviour b && b.mAwoken && b.enabled) Call(b, "OnDisable");
			if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
		}

		static void Call(MonoBehaviour b, string method)
		{
			if (b.mDestroyed) return;
			Invoke(b, method, null, false);
		}

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			return Methods(t, name).FirstOrDefault(m => m.GetParameters().Length == args)
				?? Methods(t, name).FirstOrDefault(m => m.GetParameters().Length <= 1);
		}

		static MethodInfo[] Methods(Type t, string name)
		{
			if (!mMethods.TryGetValue((t, name), out MethodInfo[] list))
			{
				var found = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					found.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				mMethods[(t, name)] = list = found.ToArray();
			}
			return list;
		}

		/// <summary>Calls a method by name as Unity's messages do: public or private, with no or one argument.
		/// An exception is logged, not thrown. Returns whether a receiver was found.</summary>
		internal static bool Invoke(Component target, string name, object arg, bool passArg)
		{
			MethodInfo[] ms = Methods(target.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (arg != null ? 1 : 0)) ?? ms[0];
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { mOwner = owner, mRoutine = routine, mMethodName = name };
			c.mStack.Push(routine);
			mCoroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in mCoroutines.Where(c => c.mOwner == (object)owner && match(c)).ToList()) { c.mDone = true; mCoroutines.Remove(c); }
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in mCoroutines.ToList())
			{
				if (c.mDone) continue;
				if ((c.mWaitingOn is WaitForEndOfFrame) != endOfFrame) continue;
				if (c.mOwner.mDestroyed || c.mOwner.gameObject == null || !c.mOwner.gameObject.activeInHierarchy) { c.mDone = true; mCoroutines.Remove(c); continue; }
				if (Ready(c)) Advance(c);
			}
		}

		static bool Ready(Coroutine c)
		{
			switch (c.mWaitingOn)
			{
				case WaitForSeconds _: return Time.time >= c.mWakeAt - 1e-5f;
				case WWW w: return w.isDone;
				case Coroutine inner: return inner.mDone;
				default: return true;
			}
		}

		static void Advance(Coroutine c)
		{
			while (c.mStack.Count > 0)
			{
				bool more;
				try { more = c.mStack.Peek().MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; c.mStack.Clear(); }
				if (!more)
				{
					if (c.mStack.Count > 0) c.mStack.Pop();
					continue;
				}
				object y = c.mStack.Peek().Current;
				if (y is IEnumerator nested) { c.mStack.Push(nested); continue; }
				c.mWaitingOn = y;
				if (y is WaitForSeconds ws) c.mWakeAt = Time.time + ws.mSeconds;
				return;
			}
			c.mDone = true;
			mCoroutines.Remove(c);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			mInvokes.Add(new InvokeJob { mOwner = owner, mMethod = method, mAt = Time.time + time, mRepeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			mInvokes.RemoveAll(j => j.mOwner == (object)owner && (method == null || j.mMethod == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return mInvokes.Any(j => j.mOwner == (object)owner && j.mMethod == method);
		}
		static void RunInvokes()
		{
			foreach (InvokeJob j in mInvokes.ToList())
			{
				if (!mInvokes.Contains(j) || Time.time < j.mAt - 1e-5f) continue;
				if (j.mOwner.mDestroyed) { mInvokes.Remove(j); continue; }
				if (j.mRepeat > 0) j.mAt += j.mRepeat; else mInvokes.Remove(j);
				if (j.mOwner.gameObject.activeInHierarchy || j.mRepeat <= 0) Invoke(j.mOwner, j.mMethod, null, false);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			mPendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void FlushDestroy()
		{
			foreach (var p in mPendingDestroy.ToList())
			{
				if (p.Value > Time.time + 1e-5f) continue;
				mPendingDestroy.Remove(p);
				if (!p.Key.mDestroyed) DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (GameObject d in g.SelfAndDescendants().Reverse().ToList())
				{
					foreach (Component c in d.mComponents.ToList())
						if (c is MonoBehaviour b)
						{
							if (d.activeInHierarchy && b.enabled) Call(b, "OnDisable");
							if (b.mAwoken) Call(b, "OnDestroy");
							StopCoroutines(b, x => true);
							CancelInvoke(b, null);
						}
				}
				if (g.transform.parent != null) g.transform.parent.mChildren.Remove(g.transform);
				mRoots.Remove(g);
				foreach (GameObject d in g.SelfAndDescendants().ToList())
				{
					d.mDestroyed = true;
					foreach (Component c in d.mComponents) c.mDestroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b.mAwoken) Call(b, "OnDestroy");
					StopCoroutines(b, x => true);
					CancelInvoke(b, null);
				}
				c.gameObject?.mComponents.Remove(c);
				c.mDestroyed = true;
			}
			else obj.mDestroyed = true;
		}

		/// <summary>The live root objects, for a renderer-like listing.</summary>
		public static IEnumerable<GameObject> Roots { get { return mRoots.Where(r => !r.mDestroyed && r.transform.parent == null).ToList(); } }
	}
}
