/*
 * Makes a button pop in scale on click, copying the tween curve, target and duration from a sample
 * prefab in Resources.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TweenScaleButton : MonoBehaviour
{
	public EventDelegate OnEventClick;

	private void Awake()
	{
		GameObject samplePrefab = Resources.Load("Prefabs/SampleTweenScale") as GameObject;
		var sampleTween = samplePrefab.GetComponent<TweenScale>();

		var tw = gameObject.GetComponent<TweenScale>();
		if (tw == null)
		{
			tw = gameObject.AddComponent<TweenScale>();
		}

		tw.animationCurve = sampleTween.animationCurve;
		tw.to = sampleTween.to;
		tw.duration = sampleTween.duration;
		tw.ResetToBeginning();
		// Disabled so the tween does not play on its own; each click restarts it.
		tw.enabled = false;

		// OnEventClick runs when the scale tween finishes, not at the click itself, and is
		// registered only once.
		if (!tw.onFinished.Contains(OnEventClick))
		{
			tw.onFinished.Add(OnEventClick);
		}
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	IEnumerator OnClick()
	{
		if (!enabled)
		{
			yield break;
		}

		TweenScale ts = GetComponent<TweenScale>();
		ts.ResetToBeginning();
		ts.PlayForward();

		yield return new WaitForSeconds(0.2f);
	}
}
