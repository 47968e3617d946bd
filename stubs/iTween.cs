// Replacement of the iTween tweening library: Hash, MoveTo, ScaleTo and Stop as the game calls them,
// each tween an iTween component that moves its object over the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuart, easeOutBack, easeOutExpo, easeInOutExpo }
	public enum LoopType { none, loop, pingPong }

	// The tween's kind ("move", "scale"): a new tween replaces a running one of the same kind.
	private string mType;
	private Hashtable mArgs;
	private float mTime = 1f;
	private float mDelayLeft;
	private EaseType mEaseType = EaseType.easeOutExpo;
	private LoopType mLoopType = LoopType.none;
	private bool mIsLocal;
	private Vector3 mFrom, mTo;
	private float mRunningTime;
	private bool mRunning, mReverse, mDisposed;

	/// <summary>Builds the argument table from name/value pairs; names are matched without case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object to "position" (or to "x"/"y"/"z"), in world space or in local space with "islocal".</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>Scales the object's localScale to "scale" (or to "x"/"y"/"z").</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>Stops and removes every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		iTween tween = target.AddComponent<iTween>();
		tween.mType = type;
		tween.mArgs = args;
		if (args.Contains("time")) tween.mTime = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.mDelayLeft = Convert.ToSingle(args["delay"]);
		if (args.Contains("islocal")) tween.mIsLocal = (bool)args["islocal"];
		if (args.Contains("easetype"))
		{
			object e = args["easetype"];
			tween.mEaseType = e is EaseType ? (EaseType)e : (EaseType)Enum.Parse(typeof(EaseType), (string)e, true);
		}
		if (args.Contains("looptype"))
		{
			object l = args["looptype"];
			tween.mLoopType = l is LoopType ? (LoopType)l : (LoopType)Enum.Parse(typeof(LoopType), (string)l, true);
		}
	}

	void Start()
	{
		if (mDelayLeft <= 0f) Begin();
	}

	void Update()
	{
		if (mDisposed) return;
		float dt = Time.deltaTime;
		if (!mRunning)
		{
			mDelayLeft -= dt;
			if (mDelayLeft > 0f) return;
			// The part of this frame after the delay already counts for the tween.
			dt = -mDelayLeft;
			Begin();
		}
		mRunningTime += dt;
		if (mRunningTime < mTime - 1e-5f)
		{
			float t = mRunningTime / mTime;
			Apply(mReverse ? 1f - t : t);
			return;
		}
		// The leg is over: its exact end value is set.
		Apply(mReverse ? 0f : 1f);
		switch (mLoopType)
		{
			case LoopType.none:
				SendComplete();
				Dispose();
				break;
			case LoopType.loop:
				mRunningTime -= mTime;
				Apply(mRunningTime / mTime);
				break;
			case LoopType.pingPong:
				mRunningTime -= mTime;
				mReverse = !mReverse;
				break;
		}
	}

	/// <summary>Starts the tween once its delay is over: replaces a running tween of the same kind and
	/// takes the current value as the start.</summary>
	void Begin()
	{
		mRunning = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && !other.mDisposed && other.mRunning && other.mType == mType) other.Dispose();
		mFrom = Current();
		mTo = mFrom;
		object whole = mArgs[mType == "move" ? "position" : "scale"];
		if (whole != null) mTo = (Vector3)whole;
		else
		{
			if (mArgs.Contains("x")) mTo.x = Convert.ToSingle(mArgs["x"]);
			if (mArgs.Contains("y")) mTo.y = Convert.ToSingle(mArgs["y"]);
			if (mArgs.Contains("z")) mTo.z = Convert.ToSingle(mArgs["z"]);
		}
	}

	Vector3 Current()
	{
		if (mType == "scale") return transform.localScale;
		return mIsLocal ? transform.localPosition : transform.position;
	}

	void Apply(float percentage)
	{
		Vector3 v = Vector3.LerpUnclamped(mFrom, mTo, Ease(mEaseType, percentage));
		if (mType == "scale") transform.localScale = v;
		else if (mIsLocal) transform.localPosition = v;
		else transform.position = v;
	}

	/// <summary>The ease curves as fractions of the way from start (0) to end (1).</summary>
	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutQuart:
				t -= 1f;
				return 1f - t * t * t * t;
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				t *= 2f;
				if (t < 1f) return 0.5f * (float)Math.Pow(2, 10 * (t - 1f));
				return 0.5f * (2f - (float)Math.Pow(2, -10 * (t - 1f)));
			default:
				return t;
		}
	}

	void SendComplete()
	{
		string method = mArgs["oncomplete"] as string;
		if (method == null) return;
		GameObject target = mArgs["oncompletetarget"] as GameObject ?? gameObject;
		target.SendMessage(method, mArgs["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		mDisposed = true;
		Destroy(this);
	}
}
