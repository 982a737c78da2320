// Stand-in for the iTween tweening library: a component added to the tweened object while the
// tween runs. It moves, scales, rotates and shakes over time after its delay, along the named
// ease curve, then sends oncomplete and removes itself. Written for this project from its calls.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these nine curves exist here, so a string naming any other iTween curve makes
	/// Enum.Parse in Launch throw.
	/// </summary>
	public enum EaseType { linear, spring, easeInCubic, easeOutCubic, easeInOutCubic, easeInBack, easeOutBack, easeInOutBack, easeInOutCirc }

	enum Kind { Move, Scale, Rotate, ShakeScale, ShakePosition }

	Kind kind;
	Hashtable args;
	float createdAt, delay, duration;
	bool realTime, local, begun;
	EaseType ease;
	Vector3 from, to, amount;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ShakeScale(GameObject target, Vector3 amount, float time) { Launch(target, Kind.ShakeScale, Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.ShakePosition, Hash("amount", amount, "time", time)); }

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.realTime = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.delay = Number("delay", args, 0);
		t.duration = Number("time", args, 1);
		t.createdAt = t.Clock;
		// A missing easetype falls back to linear here, while iTween's own default is easeOutExpo.
		object e = args["easetype"];
		t.ease = e is EaseType et ? et : e is string s ? (EaseType)Enum.Parse(typeof(EaseType), s) : EaseType.linear;
		if (args.ContainsKey("amount")) t.amount = (Vector3)args["amount"];
	}

	static float Number(string key, Hashtable args, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	float Clock { get { return realTime ? Time.realtimeSinceStartup : Time.time; } }

	Vector3 Current
	{
		get
		{
			switch (kind)
			{
				case Kind.Move: return local ? transform.localPosition : transform.position;
				case Kind.Rotate: return local ? transform.localEulerAngles : transform.eulerAngles;
				case Kind.ShakePosition: return transform.position;
				default: return transform.localScale;
			}
		}
		set
		{
			switch (kind)
			{
				case Kind.Move: if (local) transform.localPosition = value; else transform.position = value; break;
				case Kind.Rotate: if (local) transform.localRotation = Quaternion.Euler(value); else transform.rotation = Quaternion.Euler(value); break;
				case Kind.ShakePosition: transform.position = value; break;
				default: transform.localScale = value; break;
			}
		}
	}

	/// <summary>Starts after the delay: takes the start value and stops older tweens of its kind here.</summary>
	void Begin()
	{
		begun = true;
		foreach (Component c in gameObject.components.ToArray())
			if (c is iTween other && other != this && other.begun && other.kind == kind && !other.destroyQueued) Destroy(other);
		from = Current;
		to = from;
		string whole = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
		if (args.ContainsKey(whole)) to = (Vector3)args[whole];
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) if (args.ContainsKey(axes[i])) to[i] = Convert.ToSingle(args[axes[i]]);
		if (kind == Kind.Rotate)
			for (int i = 0; i < 3; i++) to[i] = from[i] + Mathf.DeltaAngle(from[i], to[i]);
	}

	void Update()
	{
		float elapsed = Clock - createdAt - delay;
		if (elapsed < 0) return;
		if (!begun) Begin();
		float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		if (kind == Kind.ShakeScale || kind == Kind.ShakePosition)
		{
			float fade = 1 - p;
			Current = p >= 1 ? from : from + new Vector3(Random.Range(-1f, 1f) * amount.x, Random.Range(-1f, 1f) * amount.y, Random.Range(-1f, 1f) * amount.z) * fade;
		}
		else Current = from + (to - from) * Ease(ease, p);
		if (p < 1) return;
		Current = kind == Kind.ShakeScale || kind == Kind.ShakePosition ? from : to;
		Destroy(this);
		// Only oncomplete and oncompletetarget are read; unlike iTween, no oncompleteparams value
		// is passed, and the message goes out with no argument.
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>The share of the way at time share t along each ease curve.</summary>
	static float Ease(EaseType e, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (e)
		{
			case EaseType.spring: return 1 - (float)(Math.Cos(2.5 * Math.PI * t) * Math.Exp(-6 * t));
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: { float u = t - 1; return 1 + u * u * ((s + 1) * u + s); }
			case EaseType.easeInOutBack:
				{
					float u = 2 * t;
					if (u < 1) return u * u * ((s2 + 1) * u - s2) / 2;
					u -= 2;
					return (u * u * ((s2 + 1) * u + s2) + 2) / 2;
				}
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - Math.Pow(2 - 2 * t, 2)) + 1) / 2;
			default: return t;
		}
	}
}
