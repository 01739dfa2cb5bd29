/*
 * Checks the tutorial sheet in the menu and the battle tutorials. Load writes hero ownership and
 * finished-tutorial prefs, reloads data so they are read, and opens a stage. Each finished
 * tutorial step is expected to set a TutorialValue key. After a reload, a finished tutorial's
 * object is expected to be null rather than merely hidden. Prefs persist between the two Loads of
 * a test because only the constructor clears them.
 */
using UnityEngine;
using Xunit;

/// <summary>The tutorial sheet, the battle tutorial pages and the guided hints (J20).</summary>
public class TutorialTests
{
	public TutorialTests() { TestEnv.NewGame(); }

	/// <summary>Owns the heroes, marks the given tutorials done and loads the stage.</summary>
	static void Load(int stage, int[] heroes, params int[] doneTutorials)
	{
		// The hero id comes before its key name, while the tutorial id comes after it: hero 1
		// becomes "1hero_Evolve" and tutorial 50 becomes "TutorialValue50".
		foreach (int id in heroes) PlayerPrefs.SetInt(id + "hero_Evolve", 1);
		foreach (int id in doneTutorials) PlayerPrefs.SetInt("TutorialValue" + id, 1);
		// This must come after the pref writes, or the loaded data would miss them.
		DataManager.LoadData(true);
		BattleFieldHandler.LoadLevel(stage);
		// Clicking Introduction dismisses the stage's opening panel before any test step.
		TestEnv.Play("wait 0.1", "click Introduction", "wait 2");
	}

	/// <summary>
	/// Returns head icon i of the battle's hero choice bar.
	/// </summary>
	static HeadIcon Slot(int i) { return BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i]; }

	[Fact]
	public void TheSheetListsEveryPageABarClickFoldsItAndTheVillageFingerGoesWithTheFirstStar()
	{
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1");
		MainPanel village = Engine.Find<MainPanel>()[0];
		Assert.True(village.tutorialFinger.gameObject.activeSelf);
		TestEnv.Play("click TogglePanel.OnTutorialClick", "wait 1");
		Assert.Contains("TutorialItem(Clone)/titleLabel: Elements", TestEnv.Screen());
		Assert.DoesNotContain("descLabel", TestEnv.Screen());
		// The fourth item's y is recorded to check that opening item 1 pushes it down and closing
		// item 1 returns it exactly.
		Transform third = Engine.Find<TutorialItem>()[3].transform;
		float y = third.localPosition.y;

		TestEnv.Play("click TutorialItem[1].OnBarClick");
		Assert.Contains("contentWidget/descLabel: Each stage has three goals.", TestEnv.Screen());
		Assert.True(third.localPosition.y < y);
		TestEnv.Play("click TutorialItem[1].OnBarClick");
		Assert.DoesNotContain("descLabel", TestEnv.Screen());
		Assert.Equal(y, third.localPosition.y);

		// Finishing stage 0 with only its first goal met gives the first star, and that hides the
		// village finger.
		DataManager.playerInfo.FinishStage(0, new[] { true, false, false });
		TestEnv.Play("click TogglePanel.OnVillageClick");
		Assert.False(village.tutorialFinger.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ANewHerosPointerAndTipShowUntilItsSlotIsTappedAndStayDoneAfterAReload()
	{
		// With no tutorials done, the pick icon shows a pointer, and tapping the slot records
		// tutorial 50.
		Load(5, new[] { 0 });
		TestEnv.Play("click PreView", "wait 0.5");
		Pick_HeadIcon icon = Engine.Find<Pick_HeadIcon>()[0];
		Assert.True(icon.myTutorial.activeSelf);
		TestEnv.Play("click Pick_HeadIcon", "click PickUp.Close", "wait 0.5");
		Assert.False(icon.myTutorial.activeSelf);
		Assert.True(Slot(0).myTutorial_Tip.gameObject.activeSelf);
		TestEnv.Play("click HeadIcon");
		Assert.False(Slot(0).myTutorial_Tip.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialValue50"));

		// Hero 0 and tutorial 50 are still in the prefs, so the pointer and tip are never created
		// and the battle starts.
		Load(5, new int[0]);
		TestEnv.Play("click PreView", "wait 0.5");
		Assert.Null(Engine.Find<Pick_HeadIcon>()[0].myTutorial);
		TestEnv.Play("click PickUp.Close", "wait 0.5");
		Assert.Equal(EnumDefine.BattleFieldState.Battle, BattleFieldHandler.myBattleField.myState);
		Assert.Null(Slot(0).myTutorial_Tip);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterStageZeroTheStageTipTurnsTheTrapAndSkillPagesUntilTheLastIsTapped()
	{
		// Stage 0 is marked finished, and tutorials 50 and 51 are done, so only the stage tip
		// appears, once the pick closes.
		PlayerPrefs.SetInt("AdventureInfo0isFinish", 1);
		Load(1, new[] { 0, 1 }, 50, 51);
		Assert.DoesNotContain("BattleTutorial", TestEnv.Screen());
		TestEnv.Play("click PreView", "wait 0.5", "click Pick_HeadIcon", "click PickUp.Close", "wait 0.5");
		Assert.Contains("BattleTutorial/Lite_BattleFieldTutorial/titleLabel: Traps", TestEnv.Screen());
		TestEnv.Play("click Lite_BattleFieldTutorial.Next", "wait 0.5");
		string skill = TestEnv.Screen();
		Assert.Contains("Lite_BattleFieldTutorial/titleLabel: Forest Ranger Brina", skill);
		Assert.Contains("Lite_BattleFieldTutorial/descLabel: Plank Toss", skill);
		Assert.DoesNotContain("Traps", skill);
		TestEnv.Play("click Lite_BattleFieldTutorial.Back", "wait 0.5");
		Assert.Contains("titleLabel: Traps", TestEnv.Screen());
		// Tapping the last page closes the tip and records tutorial 0.
		TestEnv.Play("click Lite_BattleFieldTutorial.Next", "wait 0.5", "click Lite_BattleFieldTutorial");
		Assert.DoesNotContain("BattleTutorial", TestEnv.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialValue0"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OnStageThreeThePointerShowsHeroThreeThenHeroOneOnceTheBoxIsBroken()
	{
		// Tutorials 0 and 50 to 52 are done, so this stage's tutorial begins after picks 1 and 3,
		// at step 1 with the pointer on slot 1.
		Load(3, new[] { 0, 1, 2 }, 0, 50, 51, 52);
		TestEnv.Play("click NewHero.CloseAction", "wait 0.5", "click PreView", "wait 0.5");
		TestEnv.Play("click Pick_HeadIcon[1]", "click Pick_HeadIcon[3]", "click PickUp.Close", "wait 0.5");
		Tutorial_Story0003 tutorial = Engine.Find<Tutorial_Story0003>()[0];
		Assert.Equal(1, tutorial.myStep);
		Assert.Equal(Slot(1).transform.position, tutorial.myTouch.transform.position);
		TestEnv.Play("click HeadIcon[1]");
		Assert.False(tutorial.myTouch.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialValue53"));

		// A press and release at the screen centre breaks the box (no Rock remains), which moves
		// the tutorial to step 3 with the pointer on slot 0.
		TestEnv.Play("press TouchDetect 320 480", "release TouchDetect", "wait 1");
		Assert.Empty(Engine.Find<Rock>());
		Assert.Equal(3, tutorial.myStep);
		Assert.True(tutorial.myTouch.activeSelf);
		Assert.Equal(Slot(0).transform.position, tutorial.myTouch.transform.position);
		TestEnv.Play("click HeadIcon[0]");
		Assert.Equal(4, tutorial.myStep);
		Assert.False(tutorial.myTouch.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
