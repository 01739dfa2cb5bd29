using UnityEngine;

/// <summary>
/// A poison cloud that the AI_0014 boss sends across the top of the field. AI_0014 sets and plays
/// its flight; the cloud is removed when the flight ends.
/// </summary>
public class PoisionFog : MonoBehaviour
{
	public TweenPosition myTweenPosition;

	void Update()
	{
		// A Once tween turns itself off at its end.
		if (!myTweenPosition.enabled)
		{
			Destroy(gameObject);
		}
	}
}
