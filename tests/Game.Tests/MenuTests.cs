/*
 * Drives the menu scene through TestEnv command strings (clicks, keys, waits, drags) and checks
 * the outcome in four places: the rendered screen text, the engine log, PlayerPrefs and live
 * component fields. Each test starts from TestEnv.NewGame() in the constructor. It then either
 * opens the menu straight away or first changes the saved player data so that the menu loads with
 * it. Game-service and analytics calls are checked through their log lines.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu (J3), the village characters (J4), the house (J5), the game services (J23), the GM keys (J26).</summary>
public class MenuTests
{
	public MenuTests() { TestEnv.NewGame(); }

	/// <summary>
	/// Returns the first object of type T that Engine.Find reports; indexing an empty result fails
	/// the test, so callers rely on that object existing.
	/// </summary>
	static T One<T>() where T : Object { return Engine.Find<T>()[0]; }

	static void OpenMenu()
	{
		// One second of play after loading lets the menu's panels set themselves up before any
		// click.
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1");
	}

	/// <summary>Runs frames until done (at most 10 s) and asserts it.</summary>
	static void Until(System.Func<bool> done)
	{
		// Polls in 0.1 s steps for at most 100 steps (10 s); the final assert checks once more, so
		// a condition met on the last step still passes.
		for (int i = 0; i < 100 && !done(); i++) TestEnv.Play("wait 0.1");
		Assert.True(done());
	}

	/// <summary>
	/// Matches the text anywhere inside a log line, not only at its start.
	/// </summary>
	static bool Logged(string line) { return Engine.Log.Exists(l => l.Contains(line)); }

	[Fact]
	public void SheetsSwitchGoBackAndEscapeAsksToQuit()
	{
		OpenMenu();
		MainMenuPage page = One<MainMenuPage>();
		string[] buttons = { "OnHeroClick", "OnStoryClick", "OnStoreClick", "OnTutorialClick", "OnSettingClick", "OnVillageClick" };
		UIWidget[] sheets = { page.heroSheet, page.storySheet, page.storeSheet, page.tutorialSheet, page.settingSheet, page.villageSheet };
		for (int i = 0; i < buttons.Length; i++)
		{
			TestEnv.Play("click TogglePanel." + buttons[i]);
			// After each button exactly one of the seven sheets may be active, and it must be the
			// sheet paired with that button at the same index.
			Assert.Single(new[] { page.villageSheet, page.chapterSheet, page.heroSheet, page.storySheet, page.storeSheet, page.tutorialSheet, page.settingSheet },
				s => s.gameObject.activeSelf);
			Assert.True(sheets[i].gameObject.activeSelf);
		}
		// Start leads to the chapter sheet, and its back button returns to the village sheet.
		TestEnv.Play("click MainPanel.OnStart");
		Assert.True(page.chapterSheet.gameObject.activeSelf);
		TestEnv.Play("click TopTitlePanel.OnBackClick");
		Assert.True(page.villageSheet.gameObject.activeSelf);

		// Escape on another sheet goes back to the village; on the village it asks to quit.
		TestEnv.Play("click TogglePanel.OnStoreClick", "key Escape");
		Assert.True(page.villageSheet.gameObject.activeSelf);
		// The first Escape only switches sheets, so no quit dialog may exist yet.
		Assert.Empty(Engine.Find<SystemDialog>());
		TestEnv.Play("key Escape");
		Assert.Contains("myDialogUIPanel/systemDialog(Clone)/titleLabel: " + DataManager.GetTextByStringId(160), TestEnv.Screen());
		Assert.Contains("systemDialog(Clone)/descriptionLabel: " + DataManager.GetTextByStringId(161), TestEnv.Screen());
		Assert.Single(Engine.Find<StageUnlockPanel>(false));
		Assert.Single(Engine.Find<SystemMessage>());
		TestEnv.Play("click SystemDialog.OnCancelClick");
		Assert.Empty(Engine.Find<SystemDialog>());
		// Cancel closes the dialog without a quit request; only Confirm sets QuitRequested.
		Assert.False(Engine.QuitRequested);
		TestEnv.Play("key Escape", "click SystemDialog.OnConfirmClick");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VillageCharactersShowWhenOwnedAndAnswerTheirTaps()
	{
		OpenMenu();
		MainPanel panel = One<MainPanel>();
		// Before anything is bought, none of the hero, cat or thief is visible.
		Assert.False(panel.hero.activeSelf || panel.cat.activeSelf || panel.thief.activeSelf);

		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.HeroGift);
		// The village is left and re-entered after the purchase, and then all six characters must
		// be visible.
		TestEnv.Play("click TogglePanel.OnHeroClick", "click TogglePanel.OnVillageClick");
		foreach (GameObject hero in new[] { panel.ice, panel.hero, panel.fire, panel.cat, panel.green, panel.thief })
			Assert.True(hero.activeSelf);

		TestEnv.Play("click DecorationHero_Hero", "wait 1");
		// One tap from a count of zero shows 1 on the hero's label.
		Assert.Contains("MainPanel/hero/myUILabel1: 1", TestEnv.Screen());
		TestEnv.Play("click DecorationHero_Ice");
		// The ice character changes over several frames, so this polls until its sprite has moved
		// to an Ice_B_ frame.
		Until(() => One<DecorationHero_Ice>().myUISprite.spriteName.StartsWith("Ice_B_"));
		TestEnv.Play("click DecorationHero_Thief", "click DecorationHero_Green", "click DecorationHero_Fire", "wait 1.5");
		Assert.True(One<DecorationHero_Thief>().myFace_Tears.myTweenAlpha.gameObject.activeSelf);
		Assert.True(One<DecorationHero_Green>().myFace_Music.myTweenAlpha.gameObject.activeSelf);
		Assert.True(One<DecorationHero_Fire>().myFace_Question.myTweenAlpha.gameObject.activeSelf);
		// The third tap sets her on fire once her idle wait ends; the carpenter puts it out.
		DecorationHero_Fire fire = One<DecorationHero_Fire>();
		// These are her second and third taps; the first came in the previous Play.
		TestEnv.Play("click DecorationHero_Fire", "click DecorationHero_Fire");
		Until(() => fire.myFire.isPlaying);
		TestEnv.Play("wait 1.5");
		// 1.5 s after the fire starts, the green character must show its exclamation face.
		Assert.True(One<DecorationHero_Green>().myFace_Exclamation.myTweenAlpha.gameObject.activeSelf);

		// The cat is pressed, dragged by 30 and 10 and released; after ChangeSide its position and
		// flip must be stored as 92, 58 and 1.
		TestEnv.Play("press DecorationHero_Cat 100 100", "drag DecorationHero_Cat 130 110", "release DecorationHero_Cat");
		One<DecorationHero_Cat>().ChangeSide();
		Assert.Equal(new[] { 92, 58, 1 }, new[] { PlayerPrefs.GetInt("Cat_X"), PlayerPrefs.GetInt("Cat_Y"), PlayerPrefs.GetInt("Cat_isFlip") });
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(99, 586)]
	[InlineData(299, 587)]
	[InlineData(999, 588)]
	[InlineData(2999, 589)]
	[InlineData(9999, 590)]
	[InlineData(199, 0)]
	public void SlashCounterToastsAtItsThresholds(int count, int text)
	{
		// The hero is bought before the menu opens so the menu loads with it.
		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.Hero);
		OpenMenu();
		// The tap adds one to the preset count: 99 becomes 100 and 9999 becomes 10000, while 199
		// becomes 200, which has no toast.
		One<DecorationHero_Hero>().count = count;
		TestEnv.Play("click DecorationHero_Hero", "wait 1");
		// With text 0 the searched string is the bare label prefix, so that row asserts that no
		// system message label appears at all.
		Assert.Equal(text != 0, TestEnv.Screen().Contains("originalSystemMessageLabel(Clone): " + (text != 0 ? DataManager.GetTextByStringId(text) : "")));
		// Only the 9999 row, which reaches 10000, reports the god-sword achievement.
		Assert.Equal(text == 590, Logged("[GameServices] ReportProgress android_ach_god_sword 100"));
	}

	[Fact]
	public void HouseUpgradeSpendsGoldRaisesTheLevelAndSaves()
	{
		// The 500 gold is saved before the menu opens.
		DataManager.playerInfo.AddGold(500);
		DataManager.playerInfo.SaveData();
		OpenMenu();
		TestEnv.Play("click House", "wait 4");
		// One upgrade from level 0 takes 100 of the 500 gold: 400 remains, and level 1 is written
		// to PlayerPrefs.
		Assert.Equal(400, PlayerPrefs.GetInt("playerGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerBuildingLv"));
		Assert.Contains("CommonPanel/goldLabel: [b]400", TestEnv.Screen());
		Assert.Contains("House/myGoldBar/myGoldLabel: 400/300", TestEnv.Screen());
		Assert.True(Logged("[GameServices] ReportProgress android_ach_has_home 100"));
		// Level 1 reports the home achievement but not the castle one.
		Assert.False(Logged("android_ach_has_castle"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(0, 99, 34)]
	[InlineData(6, 5000, 585)]
	public void HouseRefusesWhenShortOfGoldOrAtTheTopLevel(int level, int gold, int text)
	{
		// Level and gold are written to PlayerPrefs and reloaded, so the menu starts from exactly
		// these values.
		PlayerPrefs.SetInt("playerBuildingLv", level);
		PlayerPrefs.SetInt("playerGold", gold);
		DataManager.LoadData(true);
		OpenMenu();
		TestEnv.Play("click House", "wait 4");
		// Level 0 with 99 gold is refused with text 34; level 6 with 5000 gold is refused with
		// text 585.
		Assert.Contains("originalSystemMessageLabel(Clone): " + DataManager.GetTextByStringId(text), TestEnv.Screen());
		// Neither refusal may change the gold or the level.
		Assert.Equal(gold, DataManager.playerInfo.playerGold);
		Assert.Equal(level, DataManager.playerInfo.playerBuildingLv);
	}

	[Fact]
	public void GameCenterButtonsAndReportsReachTheServiceWithTheTablesIds()
	{
		OpenMenu();
		MainPanel panel = One<MainPanel>();
		// The first click opens the game-center content and logs a screen view to analytics.
		TestEnv.Play("click MainPanel.OnGameCenterClick");
		Assert.True(panel.gameCenterContent.gameObject.activeSelf);
		Assert.True(Logged("[Analytics] LogScreen MainPanel"));
		// Clearing the log leaves only what the next two clicks produce.
		Engine.Log.Clear();
		TestEnv.Play("click MainPanel.OnAchievementClick", "click MainPanel.OnLeaderboardClick");
		Assert.Equal(new[] { "Authenticate", "ShowAchievementsUI", "Authenticate", "ShowLeaderboardUI" },
			Engine.Log.FindAll(l => l.StartsWith("[Log] [GameServices]")).ConvertAll(l => l.Substring(21)));
		Assert.True(Logged("[GameService] ShowLeaderboards: nobody is signed in"));
		// A second click closes the content again.
		TestEnv.Play("click MainPanel.OnGameCenterClick");
		Assert.False(panel.gameCenterContent.gameObject.activeSelf);

		DataManager.playerInfo.AddGold(70);
		// Finishing stage 0 with two of three stars reports a star score of 2, and the gold score
		// reports the 70 just added.
		DataManager.playerInfo.FinishStage(0, new[] { true, true, false });
		Assert.True(Logged("[GameServices] ReportScore android_lb_star 2"));
		Assert.True(Logged("[GameServices] ReportScore android_lb_gold 70"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GmKeysDoNothingInAReleaseBuildAndNoSceneHoldsTheGmDialog()
	{
		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.Hero);
		OpenMenu();
		Assert.Empty(Engine.Find<GameMasterDialog>(false));
		// In a release build F8 and F6 leave the hero count and the house level at 0.
		TestEnv.Play("key F8", "key F6", "wait 3");
		Assert.Equal(0, One<DecorationHero_Hero>().count);
		Assert.Equal(0, DataManager.playerInfo.playerBuildingLv);
		Engine.IsDebugBuild = true;
		// The finally block puts the flag back to false even when the assert fails, so later tests
		// run as a release build.
		try
		{
			TestEnv.Play("key F8");
			Assert.Equal(1000, One<DecorationHero_Hero>().count);
		}
		finally { Engine.IsDebugBuild = false; }
		// The title scene must not hold the GM dialog either.
		Engine.LoadScene(Recipes.Title);
		Assert.Empty(Engine.Find<GameMasterDialog>(false));
	}
}
