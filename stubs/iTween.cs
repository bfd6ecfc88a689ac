// Stand-in for iTween: MoveTo and ScaleTo driven by a Hashtable of arguments. Each call adds an iTween
// component to the moved object that eases the value to the target over `time` after `delay`, lands
// exactly on it, sends `oncomplete` to `oncompletetarget` (default: the moved object) and destroys itself.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutQuart,
		easeInOutQuint,
		easeOutBounce,
		easeOutElastic,
	}

	private enum Kind { Move, Scale }

	private Kind kind;
	private bool isLocal;
	private Hashtable args;
	private float time = 1f;
	private float delay;
	private EaseType easeType = EaseType.linear;
	private float elapsed;
	private bool started;
	private bool finished;
	private Vector3 from;
	private Vector3 to;

	// Keys: x, y, z, position (Vector3), islocal, time, delay, easetype, oncomplete, oncompletetarget,
	// oncompleteparams. Missing x/y/z keep the current value.
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	// Keys as MoveTo (x, y, z of localScale; no position/islocal).
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) return;
		args = args ?? new Hashtable();
		// A new MoveTo replaces the object's running MoveTo (ScaleTo likewise).
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind && !running.finished) running.Stop();

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.isLocal = kind == Kind.Scale || (args.Contains("islocal") && Convert.ToBoolean(args["islocal"], CultureInfo.InvariantCulture));
		if (args.Contains("time")) tween.time = ToFloat(args["time"]);
		if (args.Contains("delay")) tween.delay = ToFloat(args["delay"]);
		if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
	}

	private void Stop()
	{
		finished = true;
		Destroy(this);
	}

	void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started)
		{
			started = true;
			from = Current;
			to = Target(from);
		}
		float t = time <= 0f ? 1f : (elapsed - delay) / time;
		if (t >= 1f)
		{
			Current = to;
			Complete();
			return;
		}
		float e = Ease(easeType, t);
		Current = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
	}

	private void Complete()
	{
		Stop();
		if (!args.Contains("oncomplete") || args["oncomplete"] == null) return;
		string method = args["oncomplete"].ToString();
		GameObject receiver = args.Contains("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
		if (receiver == null) return;
		if (args.Contains("oncompleteparams")) receiver.SendMessage(method, args["oncompleteparams"]);
		else receiver.SendMessage(method);
	}

	private Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			return isLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	private Vector3 Target(Vector3 current)
	{
		Vector3 target = current;
		if (kind == Kind.Move && args.Contains("position") && args["position"] is Vector3 p) target = p;
		if (args.Contains("x")) target.x = ToFloat(args["x"]);
		if (args.Contains("y")) target.y = ToFloat(args["y"]);
		if (args.Contains("z")) target.z = ToFloat(args["z"]);
		return target;
	}

	private static float ToFloat(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

	// Easing curves: t from 0 to 1 gives 0 to 1 (elastic and bounce overshoot or bounce in between).
	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutQuart:
				return t < 0.5f ? 8f * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 4) / 2f;
			case EaseType.easeInOutQuint:
				return t < 0.5f ? 16f * t * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 5) / 2f;
			case EaseType.easeOutBounce:
				return Bounce(t);
			case EaseType.easeOutElastic:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
			default:
				return t;
		}
	}

	private static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
