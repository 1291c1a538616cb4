// Stand-in for the iTween tweening plugin: a small working tween written from the game's calls
// (MoveTo, ScaleTo, RotateAdd, Stop, Hash). Each tween is an iTween component on the tweened object,
// driven by its Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutQuad, easeOutCubic, easeInOutQuint }

	enum Kind { Move, Scale, RotateAdd }

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool local, started, stopped;
	EaseType ease;
	Vector3 from, lastAdded;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.End();
		}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.local = args["islocal"] is bool b && b;
		tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
	}

	static float Number(Hashtable args, string key, float absent)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;
	}

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped || args == null)
		{
			// A copy made by Instantiate carries no tween.
			if (!stopped) End();
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!started)
		{
			started = true;
			// A newer MoveTo/ScaleTo takes over from a running one of the same kind.
			foreach (iTween other in GetComponents<iTween>())
			{
				if (other != this && other.started && !other.stopped && other.kind == kind && kind != Kind.RotateAdd)
				{
					other.End();
				}
			}
			from = kind == Kind.Move ? (local ? transform.localPosition : transform.position) : kind == Kind.Scale ? transform.localScale : Vector3.zero;
		}
		float t = time > 0f ? Math.Min((elapsed - delay) / time, 1f) : 1f;
		Vector3 value = Target(Eased(t));
		if (kind == Kind.Move && local)
		{
			transform.localPosition = value;
		}
		else if (kind == Kind.Move)
		{
			transform.position = value;
		}
		else if (kind == Kind.Scale)
		{
			transform.localScale = value;
		}
		else
		{
			transform.Rotate(value - lastAdded, local ? Space.Self : Space.World);
			lastAdded = value;
		}
		if (t >= 1f)
		{
			End();
			object receiver = args["oncompletetarget"] ?? gameObject;
			if (args["oncomplete"] is string method && receiver is GameObject go)
			{
				go.SendMessage(method, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// The value at eased progress e: each axis given moves from its start to its target, others keep theirs.
	Vector3 Target(float e)
	{
		Vector3 v = from;
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (args.ContainsKey(axes[i]))
			{
				v[i] = from[i] + (Convert.ToSingle(args[axes[i]]) - from[i]) * e;
			}
		}
		return v;
	}

	float Eased(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeOutCubic: return 1f - MathF.Pow(1f - t, 3f);
			case EaseType.easeInOutQuint: return t < 0.5f ? 16f * MathF.Pow(t, 5f) : 1f - MathF.Pow(-2f * t + 2f, 5f) / 2f;
			default: return t;
		}
	}
}
