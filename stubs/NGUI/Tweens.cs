// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenPosition): a value moved linearly from `from`
// to `to` over duration seconds after delay, then onFinished runs once and the tween disables itself.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float elapsed;

	// Enabling the tween starts it from the beginning.
	protected virtual void OnEnable() { elapsed = 0f; }

	protected virtual void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float factor = duration <= 0f ? 1f : Mathf01((elapsed - delay) / duration);
		Apply(factor);
		if (factor >= 1f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	// Sets the tweened value for a factor from 0 (from) to 1 (to).
	protected abstract void Apply(float factor);

	protected void Restart()
	{
		elapsed = 0f;
		enabled = true;
	}

	private static float Mathf01(float f) { return f < 0f ? 0f : (f > 1f ? 1f : f); }
}

// Tweens the alpha of the UIWidget on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	private float ownAlpha = 1f;

	public float value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : ownAlpha; }
		set { ownAlpha = value; UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
	}

	protected override void Apply(float factor) { value = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay = 0f)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.delay = delay;
		tween.Restart();
		return tween;
	}
}

// Tweens transform.localPosition.
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void Apply(float factor) { value = from + (to - from) * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = tween.value;
		tween.to = pos;
		tween.duration = duration;
		tween.delay = 0f;
		tween.Restart();
		return tween;
	}
}
