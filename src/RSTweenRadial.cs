using UnityEngine;

/// <summary>
/// Tweens the fill amount of the sprite or texture on its object, e.g. a radial fill from one share
/// to another.
/// </summary>
public class RSTweenRadial : UITweener
{
	public float from;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		GetComponent<UIBasicSprite>().fillAmount = Mathf.Lerp(from, to, factor);
	}
}
