/*
 * Opens the comic story sheet from the menu, then drives StoryPage through taps, swipes and
 * sliders. Page is the open reader. Middle waits 0.2 s and returns the PictrueContent at local x
 * 0. The assertions read its drawing and text textures, whose names have the form chapter_page or
 * chapter_page_language.
 */
using UnityEngine;
using Xunit;

/// <summary>The comic story sheet and its page reader (J19).</summary>
public class StoryTests
{
	public StoryTests()
	{
		TestEnv.NewGame();
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1", "click TogglePanel.OnStoryClick", "wait 1");
	}

	static StoryPage Page { get { return Engine.Find<StoryPage>()[0]; } }

	/// <summary>The page in the middle slot: its drawing and its text layer.</summary>
	static PictrueContent Middle()
	{
		// The wait lets a turn settle, so that the page sitting at x 0 is the new one.
		TestEnv.Play("wait 0.2");
		return Page.dragViewControl.GetChildren<PictrueContent>().Find(p => p.transform.localPosition.x == 0);
	}

	static void Swipe(float fromX, float toX)
	{
		// The gesture goes press, drag to the midpoint, drag to the end, release, then waits one
		// second. For example, Swipe(100, 500) drags through x 300 to 500.
		TestEnv.Play("press DragViewControl " + fromX + " 500", "drag DragViewControl " + (fromX + toX) / 2 + " 500",
			"drag DragViewControl " + toX + " 500", "release DragViewControl", "wait 1");
	}

	[Fact]
	public void TheSheetListsTheEnabledChaptersAndTheReaderTurnsJumpsDimsAndGoesBack()
	{
		string sheet = TestEnv.Screen();
		Assert.Contains("StoryItem(Clone)/chapterLabel: Chapter 2", sheet);
		Assert.Contains("StoryItem(Clone)/titleLabel: The Mossy Halls", sheet);
		// The sheet lists chapter 2, but chapter 3 is not enabled.
		Assert.DoesNotContain("Chapter 3", sheet);

		// StoryItem[1] is chapter 2, which opens at page 0 of 3.
		TestEnv.Play("click StoryItem[1].OnEnterClick", "wait 1");
		Assert.Contains("storyPage/uiView/pageLabel: 0/3", TestEnv.Screen());
		Assert.Equal("0002_0000", Middle().drawPic.mainTexture.name);
		TestEnv.Play("click StoryPage.OnNextPage", "wait 1");
		Assert.Contains("pageLabel: 1/3", TestEnv.Screen());
		Assert.Equal("0002_0001", Middle().drawPic.mainTexture.name);
		// A rightward swipe goes back one page (1/3 to 0/3), and each leftward swipe goes forward
		// one page.
		Swipe(100, 500);
		Assert.Contains("pageLabel: 0/3", TestEnv.Screen());
		Swipe(500, 100);
		Swipe(500, 100);
		Assert.Equal("0002_0002", Middle().drawPic.mainTexture.name);

		// The slider moves the label at once and the pages 0.2 s (real time) after it stops.
		TestEnv.Slide("UISlider[0]", 639);
		Assert.Contains("pageLabel: 3/3", TestEnv.Screen());
		// Thread.Sleep is used because the slider's delay is counted in real time, and 250 ms is
		// longer than the 0.2 s delay.
		System.Threading.Thread.Sleep(250);
		Assert.Equal("0002_0003", Middle().drawPic.mainTexture.name);
		TestEnv.Slide("UISlider[1]", 0);
		// Sliding UISlider[1] to 0 is expected to leave the text layer's red channel at 0.125.
		Assert.Equal(0.125f, Middle().textPic.color.r);

		TestEnv.Play("click StoryPage.OnCloseUIView");
		Assert.DoesNotContain("pageLabel", TestEnv.Screen());
		// Escape leaves the reader and returns to the sheet, whose first item is chapter 1 with
		// four pages.
		TestEnv.Play("click StoryPage.OnShowUIView", "key Escape", "wait 1");
		Assert.Contains("StoryItem(Clone)/chapterLabel: Chapter 1", TestEnv.Screen());
		TestEnv.Play("click StoryItem.OnEnterClick", "wait 1");
		Assert.Contains("pageLabel: 0/4", TestEnv.Screen());
		Assert.Equal("0001_0000", Middle().drawPic.mainTexture.name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APagesTextLayerIsTheLanguagesAndTraditionalForAnyOther()
	{
		LanguageType[] languages = { LanguageType.Traditional, LanguageType.Simplified, LanguageType.English, LanguageType.Japan, LanguageType.None };
		// These run parallel to languages: None gets the same CH suffix as Traditional.
		string[] suffixes = { "CH", "CN", "EN", "JP", "CH" };
		for (int i = 0; i < languages.Length; i++)
		{
			DataManager.gameInfo.SetLanguage(languages[i]);
			TestEnv.Play("click StoryItem.OnEnterClick", "wait 1");
			Assert.Equal("0001_0000_" + suffixes[i], Middle().textPic.mainTexture.name);
			// The sheet's texts need a language of the table.
			DataManager.gameInfo.SetLanguage(LanguageType.English);
			// Going back to the sheet first lets the next round open the reader again.
			TestEnv.Play("click StoryPage.OnBackClick", "wait 0.5");
		}
		Assert.Empty(Engine.Errors);
	}
}
