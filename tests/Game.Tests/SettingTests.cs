/*
 * Opens the menu's settings sheet in the constructor and checks how volumes, the effect toggle and
 * the language are applied, stored in PlayerPrefs and read back after an engine reset.
 * ChooseLanguage opens the language dialog, picks an item by its index and confirms. Other tests
 * cover the credits scroll and the forum web view that only the traditional Chinese choice shows.
 * They also cover the text column each language selects and the clamping of volumes.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

/// <summary>The setting sheet (J21), the credits (J22) and the forum web view (J24); the language and volume rules.</summary>
public class SettingTests
{
	public SettingTests()
	{
		TestEnv.NewGame();
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1", "click TogglePanel.OnSettingClick", "wait 1");
	}

	static void ChooseLanguage(int item)
	{
		TestEnv.Play("click SettingPanel.OnLanguageButtonClick", "click LanguageItem[" + item + "]", "click LanguageDialog.OnSureClick");
	}

	[Fact]
	public void TheSettingsAreAppliedSavedAndKeptAndTheLinksOpen()
	{
		SettingPanel settings = Engine.Find<SettingPanel>()[0];
		// The bars run from x 80 to 560 on the screen.
		TestEnv.Slide("UISlider[0]", 224);
		// The bars are 480 wide, so x 224 gives (224 − 80) / 480 = 0.3 for music, and x 368 gives
		// 288 / 480 = 0.6 for sound.
		TestEnv.Slide("UISlider[1]", 368);
		TestEnv.Play("click UIToggle");
		RateMyApp rate = NPBinding.Utility.RateMyApp;
		// The prompt's texts are blanked so that the asserts below show the language change
		// filling them again.
		rate.SetStrings("", "", "", "", "");
		// Item 3 is Japanese: it must appear on the language label and be stored as 3.
		ChooseLanguage(3);
		TestEnv.Play("click SettingPanel.OnFbButtonClick", "click SettingPanel.OnTwitterButtonClick");

		Assert.Equal(0.3f, SoundHandler.mySoundManager.musicVolumeScale);
		Assert.Equal(0.6f, SoundHandler.mySoundManager.soundVolumeScale);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("soundVolume"));
		Assert.Equal(1, PlayerPrefs.GetInt("isUseEffect"));
		Assert.Equal(3, PlayerPrefs.GetInt("language"));
		// Confirming closes the language dialog.
		Assert.False(settings.languageObject.activeSelf);
		Assert.Contains("SettingPanel/languageLabel: 日本語", TestEnv.Screen());
		Assert.Equal(DataManager.GetTextByStringId(2700), rate.Texts.Title);
		Assert.Equal(DataManager.GetTextByStringId(2704), rate.Texts.NeverButton);
		Assert.Contains("[OpenURL] https://www.facebook.com/examplegamepage", Engine.Log);
		Assert.Contains("[OpenURL] http://www.twitter.com/examplestudio", Engine.Log);
		Assert.Empty(Engine.Errors);

		// Saving, resetting the engine and reloading shows that the values come back from
		// PlayerPrefs rather than from live objects.
		PlayerPrefs.Save();
		Engine.Reset();
		DataManager.LoadData(true);
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1", "click TogglePanel.OnSettingClick", "wait 1");
		settings = Engine.Find<SettingPanel>()[0];
		Assert.Equal(0.3f, settings.musicSlider.value);
		Assert.Equal(0.3f, SoundHandler.mySoundManager.musicVolumeScale);
		Assert.Equal(0.6f, settings.soundSlider.value);
		Assert.True(settings.effectToggle.value);
		Assert.Contains("SettingPanel/languageLabel: 日本語", TestEnv.Screen());
	}

	[Fact]
	public void TheCreditsListTheTableScrollStopAndGoBack()
	{
		TestEnv.Play("click SettingPanel.OnCreditClick", "wait 1");
		string screen = TestEnv.Screen();
		Assert.Contains("CreditItem(Clone)/nameLabel: [b]Programming", screen);
		Assert.Contains("CreditItem(Clone)/nameLabel: A. Developer", screen);
		// Nine credit items: the first, a heading, is drawn at size 64 and the next at 40.
		Assert.Equal(9, Engine.Find<CreditItem>().Count);
		Assert.Equal(64, Engine.Find<CreditItem>()[0].nameLabel.fontSize);
		Assert.Equal(40, Engine.Find<CreditItem>()[1].nameLabel.fontSize);

		CreditView credits = Engine.Find<CreditView>()[0];
		Transform panel = credits.scrollView.transform;
		// After one second the credits have scrolled up by about 78, with 20 % slack allowed.
		Assert.InRange(panel.localPosition.y, 78f, 78f * 1.2f);
		TestEnv.Play("click CreditView.OnClickStop", "wait 2");
		float stopped = panel.localPosition.y;
		Assert.InRange(stopped, 78f, 78f * 1.3f);
		// While stopped, the clip offset mirrors the panel position, so the visible text holds
		// still.
		Assert.Equal(-stopped, credits.scrollView.clipOffset.y);

		TestEnv.Play("click CreditView.OnClickBack");
		Assert.False(credits.gameObject.activeSelf);
		// Reopened credits scroll from the start again: nine seconds give 78 × 9 = 702, checked to
		// one decimal place.
		TestEnv.Play("click SettingPanel.OnCreditClick", "wait 9");
		Assert.Equal(78f * 9, panel.localPosition.y, 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TraditionalChineseShowsTheForumWhichOpensAndCloses()
	{
		TestEnv.Play("click TogglePanel.OnVillageClick", "wait 1");
		MainPanel main = Engine.Find<MainPanel>()[0];
		// The forum button is hidden under the default language.
		Assert.False(main.Baha_Button.activeSelf);

		TestEnv.Play("click TogglePanel.OnSettingClick", "wait 1");
		// Item 0, traditional Chinese, makes the forum button appear.
		ChooseLanguage(0);
		TestEnv.Play("click TogglePanel.OnVillageClick", "wait 1");
		Assert.True(main.Baha_Button.activeSelf);
		TestEnv.Play("click MainPanel.OnBahaOpenClick", "wait 1");
		WebView web = Engine.Find<GameWebView>()[0].m_webView;
		Assert.Contains("[Log] [WebView] load http://m.gamer.com.tw/forum/B.php?bsn=29850&nl=1", Engine.Log);
		Assert.True(web.IsShowing);

		TestEnv.Play("click GameWebView.OnCancelClick");
		// Cancel hides both the forum panel and the web view.
		Assert.False(main.bahaPanel.gameObject.activeSelf);
		Assert.False(web.IsShowing);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheLanguageIndexPicksItsTextColumn()
	{
		// A test table replaces the game text; its id 5 holds each column's name.
		DataManager.textAssetLoader.LoadData("Test/Keywords");
		// The finally block reloads the game text table, so later tests see real text even after a
		// failed assert.
		try
		{
			string[] columns = { "Traditional", "Simplified", "English", "Japanese" };
			for (int i = 0; i < columns.Length; i++)
			{
				// The cast relies on LanguageType values 0 to 3 following the column order.
				DataManager.gameInfo.SetLanguage((LanguageType)i);
				Assert.Equal(columns[i], DataManager.GetTextByStringId(5));
			}
			// Switching back from Japanese to ZH_TW must select the first column again.
			DataManager.gameInfo.SetLanguage(LanguageType.ZH_TW);
			Assert.Equal("Traditional", DataManager.GetTextByStringId(5));
		}
		finally { DataManager.textAssetLoader.LoadData("GameData/TextAsset"); }
	}

	[Fact]
	public void VolumesAreClampedToZeroToOne()
	{
		// Out-of-range values are clamped before both the live scale and PlayerPrefs are set: 1.5
		// becomes 1 and −0.5 becomes 0.
		SoundHandler.SetMusicVolumeScale(1.5f);
		SoundHandler.SetSoundVolumeScale(-0.5f);
		Assert.Equal(1f, SoundHandler.mySoundManager.musicVolumeScale);
		Assert.Equal(0f, SoundHandler.mySoundManager.soundVolumeScale);
		Assert.Equal(1f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("soundVolume"));
	}
}
