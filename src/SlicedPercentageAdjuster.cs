using UnityEngine;

/// <summary>
/// A bar drawn by the sliced UISprite beside it: LoadData shows a share of the bar's full width.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class SlicedPercentageAdjuster : MonoBehaviour
{
	private UISprite m_sprite;

	/// <summary>
	/// The width the bar has in the scene, which is 100%.
	/// </summary>
	private int m_fullWidth;

	void Awake()
	{
		TakeFullWidth();
	}

	/// <summary>
	/// Sizes the bar to percent (0..1; values outside are clamped) of its full width.
	/// </summary>
	public void LoadData(float percent)
	{
		// A parent's OnEnable may ask before this object's Awake has run.
		TakeFullWidth();
		m_sprite.width = (int)(m_fullWidth * Mathf.Clamp01(percent));
	}

	/// <summary>
	/// Takes the full width once, before the bar is first sized.
	/// </summary>
	private void TakeFullWidth()
	{
		if (m_sprite != null)
		{
			return;
		}
		m_sprite = GetComponent<UISprite>();
		m_fullWidth = m_sprite.width;
	}
}
