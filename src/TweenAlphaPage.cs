/*
 * Fades a page from transparent to opaque whenever it is enabled, or on Start, adding a UIWidget
 * and TweenAlpha where they are missing.
 */
using UnityEngine;

public class TweenAlphaPage : MonoBehaviour
{
	public bool isShowStart;
	public bool isShowOnEnable = true;
	public float duration = 0.5f;

	private TweenAlpha m_tweenAlpha;

	void Awake()
	{
		UIWidget widget = gameObject.GetComponent<UIWidget>();
		if (widget == null)
		{
			widget = gameObject.AddComponent<UIWidget>();
		}

		// from, to and duration are set only on a newly added tween; an existing TweenAlpha keeps
		// its own settings, and duration only counts if set before Awake.
		m_tweenAlpha = gameObject.GetComponent<TweenAlpha>();
		if (m_tweenAlpha == null)
		{
			m_tweenAlpha = gameObject.AddComponent<TweenAlpha>();
			m_tweenAlpha.from = 0;
			m_tweenAlpha.to = 1;
			m_tweenAlpha.duration = duration;
		}
		m_tweenAlpha.ResetToBeginning();
	}

	void OnEnable()
	{
		if (isShowOnEnable)
		{
			m_tweenAlpha.ResetToBeginning();
			m_tweenAlpha.PlayForward();
		}
	}

	void OnDisable()
	{
	}

	// Use this for initialization
	void Start()
	{
		if (isShowStart)
		{
			m_tweenAlpha.ResetToBeginning();
			m_tweenAlpha.PlayForward();
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
