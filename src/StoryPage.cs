/*
 * Controls the comic reader for one chapter, and SetCurrentChapter must run before the page is
 * enabled, because OnEnable sizes the drag view from the chapter's paper count. Slider moves set
 * the drag view's start index and stamp a time, and Update rebuilds the drag view once that stamp
 * is old enough. Drag ends copy the drag view's index back to the slider and label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoryPage : MonoBehaviour
{
	private const int PageStartNumber = 0;

	public UIWidget uiView;
	public UILabel pageLabel;
	public UISlider pageSlider;
	public UISlider lightSlider;

	public DragViewControl dragViewControl;

	private int m_currentChapter;

	private int m_currentPaper;
	private int m_maxPaperCount;
	/// <summary>
	/// MaxValue means no pending change, since the current time minus it is negative.
	/// </summary>
	private DateTime m_changeTime = DateTime.MaxValue;

	public void Start()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackClick();
		}

		// 當偵測到滑動停止0.2秒後再更新，避免抖動
		if ((DateTime.Now - m_changeTime).TotalSeconds > 0.2f)
		{
			m_changeTime = DateTime.MaxValue;
			Refresh();
		}
	}

	public void OnEnable()
	{
		m_currentPaper = PageStartNumber;
		dragViewControl.startHangerIndex = PageStartNumber;
		// Papers are numbered 0 through m_maxPaperCount inclusive, hence one extra hanger.
		dragViewControl.hangerCount = m_maxPaperCount + 1;
		dragViewControl.Refresh();
		Refresh();
	}

	public void SetCurrentChapter(int chapterId)
	{
		m_currentChapter = chapterId;
		m_maxPaperCount = DataManager.storyPreviewLoader.GetData(m_currentChapter - 1).paperCount;
	}

	public int GetCurrentChapter()
	{
		return m_currentChapter;
	}

	public void OnNextPage()
	{
		dragViewControl.MoveHero(-1);
	}

	public void OnShowUIView()
	{
		uiView.gameObject.SetActive(true);
	}

	public void OnCloseUIView()
	{
		uiView.gameObject.SetActive(false);
	}

	public void OnBackClick()
	{
		MenuManager.Instance.ShowMainStorySheet();
	}

	public void OnTutorialClick()
	{
	}

	public void OnPageSliderChanged()
	{
		// With 20 papers, a slider value of 0.47 gives 9.4, rounded to paper 9.
		int nextPaper = (int)Math.Round(pageSlider.value * m_maxPaperCount);

		if (m_currentPaper != nextPaper)
		{
			m_currentPaper = nextPaper;
			dragViewControl.startHangerIndex = m_currentPaper;
			RefreshSliderText(m_currentPaper);
			m_changeTime = DateTime.Now;
		}
	}

	public void OnLightSliderChanged()
	{
		float lightPercent = GameDefine.LowestComicLight;
		// Maps the slider's 0 to 1 range onto GameDefine.LowestComicLight to 1.
		float brightness = lightSlider.value * (1 - lightPercent) + lightPercent;
		List<PictrueContent> children = dragViewControl.GetChildren<PictrueContent>();
		for (int i = 0; i < children.Count; i++)
		{
			children[i].SetColorRGB(brightness);
		}
	}

	public void OnDragFinish()
	{
		RefreshSliderText(dragViewControl.GetHangerIndex());
	}

	private void Refresh()
	{
		dragViewControl.Refresh();
		RefreshSliderText(dragViewControl.GetHangerIndex());
	}

	private void RefreshSliderText(int currentPaper)
	{
		// Paper 5 of 20 sets the slider to 0.25 and the label to 5/20.
		pageSlider.value = currentPaper / (float)m_maxPaperCount;
		pageLabel.text = string.Format("{0}/{1}", currentPaper, m_maxPaperCount);
	}
}
