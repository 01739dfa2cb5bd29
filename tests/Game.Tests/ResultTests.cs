/*
 * Plays single stages from the menu and checks the stage clear, the result screen and what gets
 * saved. Start sets two PlayerPrefs values, reloads the data, loads the menu and clicks through
 * the stage intro and the pick screen. Win then downs the boss with TestEnv.OneShot and taps
 * through to the result. Tests read the static state of BattleFieldHandler, ThreeStarHandler and
 * SystemMessageHandler, along with the PlayerPrefs keys the save writes. The rules on best stars,
 * star goals, the rating prompt and the last stage all run through this same path.
 */
using UnityEngine;
using Xunit;
using T = EnumDefine.ThreeStarType;

/// <summary>The stage clear and the result screen (J14, J25): stars, gold, the save, the buttons;
/// then the rules: best stars kept, each star goal, the rating prompt, the last stage.</summary>
public class ResultTests
{
	public ResultTests() { TestEnv.NewGame(); }

	static Lite_BattleResult Result { get { return BattleFieldHandler.myLiteBattleResult; } }

	static ThreeStarSystem Stars { get { return ThreeStarHandler.myThreeStarSystem; } }

	/// <summary>Owns hero 0 and starts the stage with it, as the stage page and pick screen do.</summary>
	static void Start(int stage)
	{
		PlayerPrefs.SetInt("0hero_Evolve", 1);
		PlayerPrefs.SetInt("TutorialValue50", 1);
		// LoadData(true) reloads the player from PlayerPrefs, so the two values above take effect
		// before the menu loads.
		DataManager.LoadData(true);
		Engine.LoadScene(Recipes.Menu);
		BattleFieldHandler.LoadLevel(stage);
		TestEnv.Play("wait 0.1", "click Introduction", "wait 2", "click PreView", "wait 0.5");
		// The pick screen keeps the last team.
		if (BattleFieldHandler.myBattleFieldChooseHero.myHeros[0] == -1) TestEnv.Play("click Pick_HeadIcon");
		// After the pick screen closes the battle is running, and the tests act inside it.
		TestEnv.Play("click PickUp.Close", "wait 0.5");
	}

	/// <summary>One shot downs the boss; after the stage clear the result plays, hurried by a tap.</summary>
	static void Win()
	{
		TestEnv.OneShot();
		// The press and release at 320,730 fires the shot. After 4 s the clear has turned into the
		// result, and a tap on it hurries the animation.
		TestEnv.Play("press TouchDetect 320 730", "release TouchDetect", "wait 4", "click Lite_BattleResult", "wait 1");
	}

	/// <summary>
	/// The newest system message sits in slot 0.
	/// </summary>
	static string Toast() { return SystemMessageHandler.mySystemMessage.MySystemMessage[0].text; }

	static bool StagePageShown()
	{
		// activeInHierarchy counts the page as shown only when its parents are active too.
		return MenuManager.Instance.stageChoosePage.stagePanel.gameObject.activeInHierarchy;
	}

	[Fact]
	public void AWonStageLightsItsStarsCountsTheGoldSavesAndOpensTheNextStage()
	{
		Start(5);
		TestEnv.OneShot();
		TestEnv.Play("press TouchDetect 320 730", "release TouchDetect", "wait 1");
		Assert.True(BattleFieldHandler.myLite_StageClear.gameObject.activeSelf);
		// The one shot counts as a single kill.
		Assert.Equal(1, Stars.killMonster);
		int gold = BattleFieldHandler._earnGold;
		Assert.True(gold > 0);
		TestEnv.Play("wait 3");
		Assert.True(Result.myWin.gameObject.activeInHierarchy);
		Assert.False(BattleFieldHandler.myLite_StageClear.gameObject.activeSelf);
		// Time is stopped while the result shows; returning to the menu must restore a timeScale
		// of 1.
		Assert.Equal(0f, Time.timeScale);
		TestEnv.Play("wait 8");
		string screen = TestEnv.Screen();
		Assert.Contains("myWin/myStarLabel2: Keep accuracy at 65% or more (100%)", screen);
		// The income label reads +0, while the bar holds the whole earned gold against 100.
		Assert.Contains("myWin/myGoldIncome: +0", screen);
		Assert.Contains("myWin/myGoldBar/myGoldLabel: " + gold + "/100", screen);
		Assert.Contains("myUILabel: HP + ", screen);
		Assert.All(Result.myStarSprite, s => Assert.Equal("Middle_Star_On", s.spriteName));
		// The earned gold is saved both as current gold and as accumulated gold.
		Assert.Equal(gold, PlayerPrefs.GetInt("playerGold"));
		Assert.Equal(gold, PlayerPrefs.GetInt("accumulationGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdventureInfo5isFinish"));
		Assert.Equal(3, PlayerPrefs.GetInt("AdventureInfo5starAmount"));
		// No account is signed in, so the star score report only logs.
		Assert.Contains("[GameService] ReportScore Star: nobody is signed in", string.Join("\n", Engine.Log));

		TestEnv.Play("click Lite_BattleResult.BackToMenu", "wait 3", "click StagePanel.OnCloseFullScreenPitureClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(StagePageShown());
		// Finishing stage 5 makes 6 the newest unfinished stage, whose item shows number 7.
		Assert.Equal(6, DataManager.playerInfo.GetNewestUnfinishStageId());
		Assert.Contains("StageItem(Clone)/stageItemNormal/number: 7", TestEnv.Screen());
		// Grid child 5 is stage 5, which must now show its third star lit.
		StageItemNormal played = MenuManager.Instance.stageChoosePage.stagePanel.grid.GetChildren<StageItem>()[5].stageItemNormal;
		Assert.True(played.stageStar3.lightStar.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ALostStageShowsATipAndSavesNothing()
	{
		Start(5);
		// No OneShot here: the ball is fired normally, and the monster's attack is raised so that
		// the player loses within 15 s.
		TestEnv.Play("press TouchDetect 320 730", "release TouchDetect", "wait 1");
		Assert.True(BattleFieldHandler._earnGold > 0);
		Engine.Find<Monster>()[0].myData._atk = 100000;
		TestEnv.Play("wait 15");
		Assert.True(Result.myLose.gameObject.activeInHierarchy);
		// The tip text is read first so the screen can be checked for it before and after the tap.
		string tip = Engine.Find<Lite_LoseTips>()[0].myLabelAdjuster.GetComponent<UILabel>().text;
		Assert.Contains("Lite_LoseTips/myLabelAdjuster: " + tip, TestEnv.Screen());
		TestEnv.Play("click Lite_LoseTips");
		Assert.DoesNotContain("Lite_LoseTips/myLabelAdjuster: " + tip, TestEnv.Screen());
		// A loss drops the gold earned in battle, and neither the gold nor the stage is saved.
		Assert.Equal(0, BattleFieldHandler._earnGold);
		Assert.Equal(0, PlayerPrefs.GetInt("playerGold"));
		Assert.Equal(0, PlayerPrefs.GetInt("AdventureInfo5isFinish"));

		TestEnv.Play("click Lite_BattleResult.LeaveStage", "wait 2");
		Assert.True(StagePageShown());
		Assert.Equal(0, DataManager.playerInfo.playerGold);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AWorseReplayKeepsTheBestStarsAndGivesNoBonus()
	{
		// A three-star finish of stage 5 is saved before the replay.
		DataManager.playerInfo.FinishStage(5, new[] { true, true, true });
		DataManager.playerInfo.SaveData();
		Start(5);
		// 100 ball uses make the middle goal fail, so the replay reaches only the first and third
		// goals.
		Stars.ballUse = 100;
		Win();
		Assert.Equal(new[] { true, false, true }, Stars.isReachedList);
		Assert.Equal("Middle_Star_Off", Result.myStarSprite[1].spriteName);
		Assert.Empty(Engine.Find<StatusLabel>());
		// The saved count stays at the earlier best of 3, not the replay's 2.
		Assert.Equal(3, PlayerPrefs.GetInt("AdventureInfo5starAmount"));

		TestEnv.Play("click Lite_BattleResult.ReplayStage", "wait 0.5");
		// Replay reloads the same stage at its introduction and restarts time.
		Assert.Equal(5, BattleFieldHandler.myBattleField.battleFieldId);
		Assert.Equal(EnumDefine.BattleFieldState.Introduction, BattleFieldHandler.myBattleField.myState);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EachStarGoalIsReachedOnlyAtItsTarget()
	{
		Start(5);
		TestEnv.Play("press TouchDetect 320 730", "release TouchDetect", "wait 1");
		ThreeStarSystem s = Stars;
		// The counters are set by hand after the shot, so each goal is judged against known
		// values.
		s.ballUse = 5; s.ballDied = 2; s.killMonster = 2; s.CriticalTimes = 3; s.timeUsed = 10.5f;
		s.destroyObject = 4; s.bounce = 6; s.treasureOpen = 1; s.star[1] = true;
		// Each goal at its target, then one past it.
		var goals = new (T type, int reached, int missed)[]
		{
			(T.HP, 100, 101), (T.BallUse, 5, 4), (T.KillMonster, 2, 3), (T.Accuracy, 60, 61),
			(T.CriticalTimes, 3, 4), (T.TimeLeft, 10, 9), (T.DestroyObject, 4, 5), (T.Bounce, 6, 7),
			(T.TreasureOpen, 1, 2), (T.BanHero, 1, 0), (T.Star, 1, 0),
		};
		foreach (var g in goals)
		{
			// Each goal compares its counter with the target in its own direction: with 5 balls
			// used a target of 4 fails, and with 2 kills a target of 3 fails.
			Assert.True(s.CheckData(g.type, g.reached), g.type + " reached");
			Assert.False(s.CheckData(g.type, g.missed), g.type + " missed");
		}
		// Win holds only once the battle field is marked as ended.
		Assert.False(s.CheckData(T.Win, 0));
		BattleFieldHandler.myBattleField.isEnd = true;
		Assert.True(s.CheckData(T.Win, 0));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRatingPromptAsksAfterStages15And25Only()
	{
		// The count is read first because earlier tests may already have raised it.
		int asked = NPBinding.Utility.RateMyApp.ShownCount;
		foreach (int stage in new[] { 13, 14, 24 })
		{
			Start(stage);
			Win();
			Assert.Equal(1, PlayerPrefs.GetInt("AdventureInfo" + stage + "isFinish"));
			// The prefix ++ raises the expected count before the compare, so stages 14 and 24 each
			// add one prompt and stage 13 adds none.
			Assert.Equal(stage == 13 ? asked : ++asked, NPBinding.Utility.RateMyApp.ShownCount);
			TestEnv.Play("click Lite_BattleResult.LeaveStage");
		}
		Assert.Contains("[RateMyApp] Enjoying the game?", string.Join("\n", Engine.Log));
		// Chapter progress is reported as well; with no one signed in it only logs.
		Assert.Contains("[GameService] ReportProgress Chapter1: nobody is signed in", string.Join("\n", Engine.Log));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NextStageStopsAtTheLastStageAndAtALockedStageAndLeavingGoesToAnAffordableHouse()
	{
		Start(49);
		// Stage 49 has no next stage: text 157 is toasted and the target stays at 49.
		Result.NextStage();
		Assert.Equal(DataManager.GetTextByStringId(157), Toast());
		Assert.Equal(49, BattleFieldHandler._targetMapID);

		Start(24);
		Assert.Empty(Engine.Find<StageUnlockPanel>());
		// The stage after 24 is locked: text 126 and the unlock panel appear, and the target stays
		// at 24.
		Result.NextStage();
		Assert.Equal(DataManager.GetTextByStringId(126), Toast());
		Assert.True(Engine.Find<StageUnlockPanel>()[0].gameObject.activeInHierarchy);
		Assert.Equal(24, BattleFieldHandler._targetMapID);

		Start(5);
		// From stage 5 the next stage, 6, loads directly.
		Result.NextStage();
		TestEnv.Play("wait 0.5");
		Assert.Equal(6, BattleFieldHandler.myBattleField.battleFieldId);

		DataManager.playerInfo.AddGold(1000);
		// With 1000 gold added, leaving goes to the menu without showing the stage page.
		Result.LeaveStage();
		TestEnv.Play("wait 2");
		Assert.Equal(Recipes.Menu, Application.loadedLevelName);
		Assert.False(StagePageShown());
		Assert.Empty(Engine.Errors);
	}
}
