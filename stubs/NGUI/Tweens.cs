// Stand-in for NGUI's tweens (UITweener and TweenAlpha, TweenColor, TweenPosition, TweenRotation,
// TweenScale): a tween plays while it is enabled, after its delay, running a factor from 0 to 1
// (or back) over `duration` seconds of the engine's simulated time (unscaled unless
// ignoreTimeScale is off), shaped by animationCurve; a Once tween that reaches its end disables
// itself and runs onFinished with `current` pointing at it.
// Written for this project from the game's call sites; see README.md.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	/// <summary>The tween whose onFinished delegates are running.</summary>
	public static UITweener current;

	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[SerializeField] float m_factor;
	[SerializeField] bool m_forward = true;
	[NonSerialized] bool m_started;
	[NonSerialized] float m_waited;

	/// <summary>Where the tween is, 0 (from) to 1 (to), before the curve.</summary>
	public float tweenFactor
	{
		get { return m_factor; }
		set { m_factor = Mathf.Clamp01(value); }
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Plays on from where it is, in the given direction.</summary>
	public void Play(bool forward)
	{
		m_forward = forward;
		enabled = true;
	}

	/// <summary>Goes back to the start of the current direction (from, or to when playing back) and shows it.</summary>
	public void ResetToBeginning()
	{
		m_started = false;
		m_waited = 0f;
		m_factor = m_forward ? 0f : 1f;
		Sample(m_factor, false);
	}

	/// <summary>Shows the tween at the factor, through the curve.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float f = Mathf.Clamp01(factor);
		if (animationCurve != null) f = animationCurve.Evaluate(f);
		OnUpdate(f, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!m_started)
		{
			m_started = true;
			m_waited = 0f;
		}
		if (m_waited < delay)
		{
			m_waited += delta;
			if (m_waited < delay) return;
			delta = m_waited - delay;
		}

		float step = duration > 0f ? delta / duration : 1f;
		m_factor += m_forward ? step : -step;

		if (style == Style.Loop)
		{
			if (m_factor > 1f) m_factor -= (float)Math.Floor(m_factor);
			else if (m_factor < 0f) m_factor -= (float)Math.Floor(m_factor);
		}
		else if (style == Style.PingPong)
		{
			if (m_factor > 1f)
			{
				m_factor = 2f - m_factor;
				m_forward = false;
			}
			else if (m_factor < 0f)
			{
				m_factor = -m_factor;
				m_forward = true;
			}
			m_factor = Mathf.Clamp01(m_factor);
		}

		if (style == Style.Once && (m_forward ? m_factor >= 1f : m_factor <= 0f))
		{
			m_factor = m_forward ? 1f : 0f;
			m_started = false;
			Sample(m_factor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = before; }
			return;
		}
		Sample(m_factor, false);
	}
}

/// <summary>Fades the alpha of the widget or panel on its own object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = from + (to - from) * factor;
	}
}

/// <summary>Blends the colour of the widget on its own object.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null) return;
		widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
			from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}

/// <summary>Moves its object's local position.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.LerpUnclamped(from, to, factor);
	}
}

/// <summary>Turns its object's local euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localEulerAngles = Vector3.LerpUnclamped(from, to, factor);
	}
}

/// <summary>Scales its object's local scale.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.LerpUnclamped(from, to, factor);
	}
}
