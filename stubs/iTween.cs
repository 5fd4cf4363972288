// Replaces the tween kit: moves, rotations, scales and shakes run on the player loop, end on target, then call back.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutCubic
	}

	enum Kind
	{
		Move,
		Rotate,
		Scale,
		ShakePosition,
		ShakeRotation
	}

	Kind kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>A new tween stops the target's running tween of the same kind.</summary>
	static void Launch (GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween running in target.components.OfType<iTween> ().Where (t => t.kind == kind)) {
			running.enabled = false;
			Destroy (running);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Move, args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Rotate, args);
	}

	public static void ScaleBy (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Scale, args);
	}

	public static void ShakePosition (GameObject target, Vector3 amount, float time)
	{
		Launch (target, Kind.ShakePosition, Hash ("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	public static void ShakeRotation (GameObject target, Vector3 amount, float time)
	{
		Launch (target, Kind.ShakeRotation, Hash ("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool local { get { return args.ContainsKey ("islocal") && (bool)args ["islocal"]; } }

	Vector3 Current {
		get {
			switch (kind) {
			case Kind.Rotate:
			case Kind.ShakeRotation:
				return local ? transform.localEulerAngles : transform.eulerAngles;
			case Kind.Scale:
				return transform.localScale;
			default:
				return local ? transform.localPosition : transform.position;
			}
		}
		set {
			switch (kind) {
			case Kind.Rotate:
			case Kind.ShakeRotation:
				if (local)
					transform.localEulerAngles = value;
				else
					transform.eulerAngles = value;
				break;
			case Kind.Scale:
				transform.localScale = value;
				break;
			default:
				if (local)
					transform.localPosition = value;
				else
					transform.position = value;
				break;
			}
		}
	}

	void Begin ()
	{
		from = Current;
		if (kind == Kind.Scale)
			to = new Vector3 (from.x * Number ("x", 1), from.y * Number ("y", 1), from.z * Number ("z", 1));
		else {
			// A shake's arguments are its amounts; a missing target axis stays where it is.
			Vector3 otherwise = kind >= Kind.ShakePosition ? new Vector3 (0, 0, 0) : from;
			to = new Vector3 (Number ("x", otherwise.x), Number ("y", otherwise.y), Number ("z", otherwise.z));
		}
	}

	/// <summary>The shorter way round from one angle to another.</summary>
	static float Turn (float from, float to)
	{
		return ((to - from) % 360 + 540) % 360 - 180;
	}

	static readonly System.Random random = new System.Random ();

	float Shake (float amount, float left)
	{
		return (float)(random.NextDouble () * 2 - 1) * amount * left;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0), time = Number ("time", 1);
		if (elapsed < delay)
			return;
		if (!running) {
			running = true;
			Begin ();
		}
		float t = time <= 0 ? 1 : Math.Min (1, (elapsed - delay) / time);
		if (kind >= Kind.ShakePosition)
			Current = t < 1 ? from + new Vector3 (Shake (to.x, 1 - t), Shake (to.y, 1 - t), Shake (to.z, 1 - t)) : from;
		else if (t >= 1)
			Current = to;
		else if (kind == Kind.Rotate)
			Current = from + new Vector3 (Turn (from.x, to.x), Turn (from.y, to.y), Turn (from.z, to.z)) * t;
		else
			Current = from + (to - from) * t;
		if (t < 1)
			return;
		if ("loop".Equals (args ["looptype"])) {
			elapsed = delay;
			Current = from;
			return;
		}
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
	}
}
