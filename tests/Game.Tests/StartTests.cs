/*
 * Drives the title and menu scenes through TestEnv.Play command lines and checks engine state,
 * PlayerPrefs and the printed screen. xUnit builds a new instance for each Fact, so the
 * constructor's TestEnv.NewGame gives every test fresh prefs and loaded data. The tests cover the
 * title intro being remembered across an engine reset, how DataManager.LoadData(true) picks a
 * language, and how text keywords are rewritten.
 */
using UnityEngine;
using Xunit;

/// <summary>The game starts: title intro, data load, main menu; the first start's language; text keywords.</summary>
public class StartTests
{
	public StartTests() { TestEnv.NewGame(); }

	[Fact]
	public void TitleIntroThenTapOpensTheMenuAndASecondStartSkipsTheIntro()
	{
		Engine.LoadScene(Recipes.Title);
		// This tap comes during the intro, and the scene is still Title afterwards, so an early
		// tap does not skip a first intro.
		TestEnv.Play("click Loby_Background", "wait 1");
		Assert.Equal(Recipes.Title, Application.loadedLevelName);

		// The intro lights the five fires, which a tap puts out, and the collapse puts out the rest.
		Loby_Background title = Engine.Find<Loby_Background>()[0];
		TestEnv.Play("wait 8");
		// Eight seconds later fire 1 is burning and its collider is enabled, so it can be tapped.
		Assert.True(title.myLobyFire[1].myFire.isPlaying && title.myLobyFire[1].myBoxCollider.enabled);
		TestEnv.Play("wait 12");
		Assert.DoesNotContain(title.myFire, fire => fire.isPlaying);
		// LobyPlayed set to 1 is what lets the second start below skip straight to the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("LobyPlayed", 0));
		TestEnv.Play("click Loby_Background", "wait 3");
		Assert.Equal(Recipes.Menu, Application.loadedLevelName);
		Assert.Contains("CommonPanel/goldLabel: [b]0", TestEnv.Screen());
		Assert.Contains("CommonPanel/startLabel: [b]0 / 150", TestEnv.Screen());
		Assert.Empty(Engine.Errors);

		// The prefs are saved before Engine.Reset so the reset engine can read LobyPlayed back.
		PlayerPrefs.Save();
		Engine.Reset();
		Engine.LoadScene(Recipes.Title);
		// With the intro marked as played, one tap after one second reaches the menu, compared
		// with more than twenty seconds of waiting above.
		TestEnv.Play("wait 1", "click Loby_Background", "wait 1");
		Assert.Equal(Recipes.Menu, Application.loadedLevelName);
	}

	[Fact]
	public void AFirstStartTakesTheSystemLanguage()
	{
		Engine.SystemLanguage = SystemLanguage.Chinese;
		DataManager.LoadData(true);
		Assert.Equal(LanguageType.Traditional, DataManager.gameInfo.language);

		Engine.SystemLanguage = SystemLanguage.Japanese;
		DataManager.LoadData(true);
		Assert.Equal(LanguageType.Japan, DataManager.gameInfo.language);

		Engine.SystemLanguage = SystemLanguage.Korean;
		DataManager.LoadData(true);
		// Korean has no matching table, so it falls back to English, while Chinese maps to
		// Traditional.
		Assert.Equal(LanguageType.English, DataManager.gameInfo.language);

		// Once a language has been chosen and saved, LoadData(true) keeps it over the system
		// language.
		DataManager.gameInfo.SetLanguage(LanguageType.Simplified);
		DataManager.gameInfo.SaveData();
		DataManager.LoadData(true);
		Assert.Equal(LanguageType.Simplified, DataManager.gameInfo.language);
	}

	[Fact]
	public void TextKeywordsBecomeLabelCodes()
	{
		// The finally block puts the game table back even if an assertion fails.
		DataManager.textAssetLoader.LoadData("Test/Keywords");
		try
		{
			Assert.Equal("[b]Bold[-][/b] end", DataManager.GetTextByStringId(1));
			Assert.Equal("One\nTwo", DataManager.GetTextByStringId(2));
			Assert.Equal("Says [00FF00]Aww[-]!", DataManager.GetTextByStringId(3));
			Assert.Equal("[FF0000]Red[-] [c]", DataManager.GetTextByStringId(4));
		}
		finally { DataManager.textAssetLoader.LoadData("GameData/TextAsset"); }
	}
}
