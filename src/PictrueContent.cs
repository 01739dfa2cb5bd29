/*
 * Shows one comic page as a drag view item made of two textures: a drawing and a language-specific
 * text overlay. It remembers the page it last loaded and reloads only when the inherited hanger
 * index has changed once the drag animations end. StoryPage supplies the chapter and dims both
 * layers through SetColorRGB.
 */
using System.Collections;
using UnityEngine;

public class PictrueContent : DragViewAnchor
{
	public StoryPage storyPage;
	public UITexture drawPic;
	public UITexture textPic;

	private int m_currentPaper;

	public void SetColorRGB(float colorRGB)
	{
		drawPic.color = new Color(colorRGB, colorRGB, colorRGB);
		textPic.color = new Color(colorRGB, colorRGB, colorRGB);
	}

	protected override void OnInit(int currentIndex, int hangerIndex)
	{
		// The parameters are ignored; the page comes from the inherited hanger index.
		m_currentPaper = m_hangerIndex;
		LoadImage();
	}

	protected override void OnAllAnimeFinish()
	{
		if (m_currentPaper == m_hangerIndex)
		{
			return;
		}

		m_currentPaper = m_hangerIndex;
		// While inactive no coroutine can start, so the page loads at once.
		if (!isActiveAndEnabled)
		{
			LoadImage();
			return;
		}

		// The load runs 0.05 seconds after the drag animations finish rather than in the same
		// call.
		StartCoroutine(IELoadImage());
	}

	private IEnumerator IELoadImage()
	{
		yield return new WaitForSeconds(0.05f);

		LoadImage();
	}

	private void LoadImage()
	{
		string drawPicPath = string.Empty;
		string textPicPath = string.Empty;
		// For chapter 3, page 12 this gives Textures/Comic/0003_0012, loaded as 0003_0012.jpg plus
		// 0003_0012_EN.png in English; unlisted languages use the _CH overlay.
		string comicPath = GetComicPath(m_currentPaper);
		drawPicPath = string.Format("{0}{1}", comicPath, ".jpg");
		textPicPath = string.Format("{0}_CH", comicPath);
		switch (DataManager.gameInfo.language)
		{
			default:
			case LanguageType.Traditional: textPicPath = string.Format("{0}_CH", comicPath); break;
			case LanguageType.Simplified: textPicPath = string.Format("{0}_CN", comicPath); break;
			case LanguageType.English: textPicPath = string.Format("{0}_EN", comicPath); break;
			case LanguageType.Japan: textPicPath = string.Format("{0}_JP", comicPath); break;
		}
		textPicPath = string.Format("{0}{1}", textPicPath, ".png");

		Texture2D drawTex = ResourceManager.Instance.LoadTexture(drawPicPath, TextureFormat.RGBA4444);
		drawPic.mainTexture = drawTex;

		Texture2D textTex = ResourceManager.Instance.LoadTexture(textPicPath, TextureFormat.RGBA4444);
		textPic.mainTexture = textTex;
	}

	private string GetComicPath(int loadPaper)
	{
		return string.Format("Textures/Comic/{0:0000}_{1:0000}", storyPage.GetCurrentChapter(), loadPaper);
	}

	// Use this for initialization
	void Start()
	{
		LoadImage();
	}

	// Update is called once per frame
	void Update()
	{

	}
}
