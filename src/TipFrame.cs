using UnityEngine;

public class TipFrame : MonoBehaviour
{
	public UISprite topArrow;
	public UISprite botArrow;

	public bool isShowOnTop;

	// Use this for initialization
	void Start()
	{
	}

	void OnEnable()
	{
		LoadData();
	}

	/// <summary>
	/// When the tip shows on top, the arrow points down, so only the bottom arrow is visible.
	/// </summary>
	private void LoadData()
	{
		if (isShowOnTop)
		{
			topArrow.gameObject.SetActive(false);
			botArrow.gameObject.SetActive(true);
		}
		else
		{
			topArrow.gameObject.SetActive(true);
			botArrow.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
