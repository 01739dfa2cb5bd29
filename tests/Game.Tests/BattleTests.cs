/*
 * Drives battles through TestEnv's scripted clicks, presses and waits, then checks the battle
 * field, PlayerPrefs and the text that TestEnv.Screen reports. Each test starts from
 * TestEnv.NewGame. Load then marks heroes owned and loads a stage, OpenPickUp and StartWith walk
 * the intro and the pick screen, and Shoot, Ball or Field.MonsterDamage make the hits. The
 * expected HP losses all fit attack times attack over attack plus defence, with the fraction
 * dropped, and the comments beside them trace that arithmetic. Most tests end by asserting that
 * the engine logged no errors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>A battle through the host's battle recipe: intro, stories, new heroes, picking the
/// team, shots, monster attacks, traps, win and loss; then the rules they rest on.</summary>
public class BattleTests
{
	/// <summary>
	/// Runs before each test, so every test starts from TestEnv.NewGame's state rather than from
	/// what an earlier test left.
	/// </summary>
	public BattleTests() { TestEnv.NewGame(); }

	/// <summary>
	/// Read from the static handler on each use, so it always follows the stage that was loaded
	/// last.
	/// </summary>
	static BattleField Field { get { return BattleFieldHandler.myBattleField; } }

	/// <summary>
	/// The first Monster the engine finds; the tests treat it as the stage's boss, which is where
	/// Shoot aims by default.
	/// </summary>
	static Monster Boss { get { return Engine.Find<Monster>()[0]; } }

	/// <summary>Owns the heroes (their tutorials done) and loads the stage as the stage page does.</summary>
	static void Load(int stage, params int[] heroes)
	{
		// A hero counts as owned when id + "hero_Evolve" is 1, and its tutorial counts as done
		// when "TutorialValue" + (id + 50) is 1. For hero 2 the keys are "2hero_Evolve" and
		// "TutorialValue52", the flag that the team test clears.
		foreach (int id in heroes)
		{
			PlayerPrefs.SetInt(id + "hero_Evolve", 1);
			PlayerPrefs.SetInt("TutorialValue" + (id + 50), 1);
		}
		// The keys are written before LoadData(true), so the player data it loads includes them.
		DataManager.LoadData(true);
		BattleFieldHandler.LoadLevel(stage);
		// The short wait lets the loaded scene set itself up before any click.
		TestEnv.Play("wait 0.1");
	}

	/// <summary>On a stage with no opening story: skips the intro and opens the pick screen.</summary>
	static void OpenPickUp() { TestEnv.Play("click Introduction", "wait 2", "click PreView", "wait 0.5"); }

	/// <summary>Taps the icons of the pick screen (owned heroes in id order).</summary>
	static void Pick(params int[] icons) { foreach (int i in icons) TestEnv.Play("click Pick_HeadIcon[" + i + "]"); }

	/// <summary>
	/// Closing the pick screen is what starts the battle; ATeamNeeds... shows the cases where
	/// closing is refused.
	/// </summary>
	static void StartWith(params int[] icons)
	{
		Pick(icons);
		TestEnv.Play("click PickUp.Close", "wait 0.5");
	}

	/// <summary>Aims at a screen point and lets go; the boss stands at (320, 730).</summary>
	static void Shoot(float x = 320, float y = 730) { TestEnv.Play("press TouchDetect " + x + " " + y, "release TouchDetect", "wait 1"); }

	/// <summary>
	/// Each tap moves the story screen on by one step, with half a second between taps.
	/// </summary>
	static void Taps(int count) { for (int i = 0; i < count; i++) TestEnv.Play("click StoryDrag", "wait 0.5"); }

	[Fact]
	public void TheIntroShowsTheStageAndItsGoalsThenTheOpeningStoryGivesTheFirstHero()
	{
		// Stage 0 has an opening story (DataTablesTests checks that its _story_OP is 1), and no
		// hero is owned yet.
		Load(0);
		// A line may end with a seven-character bracketed word.
		StoryReader.Data[1]._text[0] += " [sighs]";
		TestEnv.Play("wait 4");
		string screen = TestEnv.Screen();
		Assert.Contains("Introduction/myMapID: - Stage 1 -", screen);
		Assert.Contains("Introduction/myMapName: Mossy Gate", screen);
		Assert.Contains("Introduction/myStarLabel0: Win: Defeat the boss", screen);
		Assert.Contains("Introduction/myStarLabel1: Keep team HP above 50% (0%)", screen);
		Assert.Contains("Introduction/myStarLabel2: Use at most 30 balls (0)", screen);

		// Clicking the intro leads into the opening story here, not to PreView as it does in
		// OpenPickUp.
		TestEnv.Play("click Introduction", "wait 3");
		Assert.Equal(EnumDefine.BattleFieldState.Story_OP, Field.myState);
		TestEnv.Play("wait 4");
		Assert.Contains("myString: The dungeon gate creaks open. Cold air drifts up the stairs. [sighs]", TestEnv.Screen());
		// Eight taps run story 1 to its end; it hands over hero 0 (Alden) and saves it as owned.
		Taps(8);
		Assert.Contains("myNewHero/myHeroName: Alden", TestEnv.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("0hero_Evolve"));
		Assert.Equal(EnumDefine.BattleFieldState.PreView, Field.myState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThePickScreenPutsOwnedHeroesOnTheTeamAndStartsTheBattle()
	{
		// Owned heroes 0, 1 and 3 give three icons in id order, so icon 2 is hero 3 and icon 0 is
		// hero 0.
		Load(5, 0, 1, 3);
		OpenPickUp();
		Assert.Equal(3, Engine.Find<Pick_HeadIcon>().Count);
		StartWith(2, 0);
		// Hero 3 is picked before hero 0, yet the team lists hero 0 first; -1 marks an empty slot,
		// and the second slot's hero is saved as "myHeros1".
		Assert.Equal(new[] { 0, 3, -1, -1 }, BattleFieldHandler.myBattleFieldChooseHero.myHeros);
		Assert.Equal(3, PlayerPrefs.GetInt("myHeros1"));
		// 870 is hero 0's 420 (its total when alone in the other tests) plus 450 for hero 3.
		Assert.Contains("BattleField/myTeamHpLabel: 870 / 870", TestEnv.Screen());
		Assert.Equal(EnumDefine.BattleFieldState.Battle, Field.myState);
		Assert.Empty(Engine.Find<PickUp>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AShotBouncesHurtsTheBossPaysGoldAndHealsByLifeSteal()
	{
		Load(5, 0);
		OpenPickUp();
		StartWith(0);
		// Boss atk 35 against hero 0's defence 10: 35*35/45 = 27.2, kept as 27, so 420 drops to
		// 393.
		Field.MonsterDamage(Boss);
		Assert.Contains("BattleField/myTeamHpLabel: 393 / 420", TestEnv.Screen());
		// This life steal of 5 is the heal from 393 to 398 checked below.
		DataManager.playerInfo.GetHeroInfo(0).hero_LifeSteal.lifeSteal_Normal = 5;
		// Aimed at the boss's mirror image past the right edge: the ball bounces onto the boss.
		Shoot(320 + 540, 730);
		TestEnv.Play("wait 0.5");
		Assert.Equal(1, ThreeStarHandler.myThreeStarSystem.bounce);
		int damage = 500 - (int)Boss.myData._hp;
		// The hit is random within hero 0's attack range, so only a range is asserted; it may show
		// as normal or critical, hence the pattern.
		Assert.InRange(damage, 1, 60);
		string screen = TestEnv.Screen();
		Assert.Contains("BattleField/bossHpLabel: " + (500 - damage) + " / 500", screen);
		Assert.Matches("HeroDamage\\(Clone\\)/my(Normal|Critical): " + damage + "\n", screen + "\n");
		Assert.Contains("BattleField/myTeamHpLabel: 398 / 420", screen);
		// Gold is 90 times the share of the boss's 500 HP taken, rounded: a hit of 50 earns 9.
		Assert.Equal(Mathf.RoundToInt(90f * damage / 500f), BattleFieldHandler._earnGold);
		Assert.Equal(1, ThreeStarHandler.myThreeStarSystem.ballUse);
		// The number closes when its tween ends.
		TestEnv.Play("wait 1");
		Assert.DoesNotContain("HeroDamage", TestEnv.Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBossDownPlaysTheEndingStoryGivesAHeroAndSavesTheWin()
	{
		Load(0, 0);
		// Stage 0 runs intro, opening story, then PreView, so the pick screen opens after the taps
		// rather than through OpenPickUp.
		TestEnv.Play("click Introduction", "wait 2");
		Taps(8);
		TestEnv.Play("click PreView", "wait 0.5");
		StartWith(0);
		TestEnv.OneShot();
		Shoot();
		TestEnv.Play("wait 4");
		// With the boss down, the field moves to the ending story before the result.
		Assert.Equal(EnumDefine.BattleFieldState.Story_ED, Field.myState);
		Assert.Contains("myString: The slime wobbles back", TestEnv.Screen());
		Taps(4);
		Assert.Contains("myNewHero/myHeroName: Brina", TestEnv.Screen());
		Assert.True(BattleFieldHandler.myLiteBattleResult.myWin.gameObject.activeInHierarchy);
		TestEnv.Play("wait 10");
		// After the result screen's wait the win is saved: stage 0 finished, hero 1 (Brina) owned,
		// gold above zero.
		Assert.Equal(1, PlayerPrefs.GetInt("AdventureInfo0isFinish"));
		Assert.Equal(1, PlayerPrefs.GetInt("1hero_Evolve"));
		Assert.True(PlayerPrefs.GetInt("playerGold") > 0);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBossesAttackEmptiesTheTeamAndTheBattleIsLost()
	{
		Load(5, 0);
		OpenPickUp();
		// The attack is raised before the battle starts, so a boss hit empties hero 0's 420 HP.
		Boss.myData._atk = 100000;
		StartWith(0);
		TestEnv.Play("wait 15");
		Assert.Equal(EnumDefine.BattleFieldState.BattleResultLose, Field.myState);
		Assert.Contains("BattleField/myTeamHpLabel: 0 / 420", TestEnv.Screen());
		Assert.True(BattleFieldHandler.myLiteBattleResult.myLose.gameObject.activeInHierarchy);
		TestEnv.Play("wait 3");
		// A loss leaves stage 5 unfinished.
		Assert.Equal(0, PlayerPrefs.GetInt("AdventureInfo5isFinish"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TeamHpIsTheTeamsSumAndOnlyHitsInBattleCount()
	{
		Load(5, 0, 3);
		OpenPickUp();
		// Heroes 0 and 3 are picked but the pick screen is still open, so the boss hit below must
		// leave 870 untouched.
		Pick(0, 1);
		Field.MonsterDamage(Boss);
		Assert.Contains("BattleField/myTeamHpLabel: 870 / 870", TestEnv.Screen());
		TestEnv.Play("click PickUp.Close", "wait 0.5");
		// Atk 35 against the team's defence 10 + 12: 35*35/57.
		Field.MonsterDamage(Boss);
		// 35*35/57 = 21.5, kept as 21: 870 - 21 = 849.
		Assert.Contains("BattleField/myTeamHpLabel: 849 / 870", TestEnv.Screen());
		Boss.myData._atk = 100000;
		Field.MonsterDamage(Boss);
		// At 0 HP the battle is lost, and a further hit keeps the label at 0 rather than going
		// below it.
		Assert.Equal(0f, Field.GetTeamHpPercent());
		Assert.Equal(EnumDefine.BattleFieldState.BattleResultLose, Field.myState);
		Field.MonsterDamage(Boss);
		Assert.Contains("BattleField/myTeamHpLabel: 0 / 870", TestEnv.Screen());
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A ball of hero 0 put at (x, y) of the field, flying the given way.</summary>
	static Hero_Ball Ball(float x, float y, Vector3 direction)
	{
		// The ball is cloned from BallCreate's template under the same parent, so it sits where
		// shot balls do.
		BallCreate create = BattleFieldHandler.myBallCreate;
		Hero_Ball ball = NGUITools.AddChild(create.gameObject, create.originalHero_Ball.gameObject).GetComponent<Hero_Ball>();
		ball.transform.localPosition = new Vector3(x, y, 0);
		ball.LoadData(0, direction);
		TestEnv.Play("wait 0.3");
		// A ball that a trap takes is destroyed, and a destroyed Unity object converts to false,
		// which is what the trap tests assert.
		return ball;
	}

	static string TeamHp() { return Field.myTeamHpLabel.text; }

	[Fact]
	public void TrapsTakeTheBallAndHurtTheTeam()
	{
		// Stage 1 is the traps map (DataTablesTests reads its name as Battle_Traps).
		Load(1, 0);
		OpenPickUp();
		StartWith(0);
		// Against the team's defence 10: Hole 10 gives 5, Beast 15 gives 9 (hidden, it still bites),
		// Lava 12 gives 6, DownLine 8 gives 3.
		Assert.False(Ball(120, -50, Vector3.down));
		// Traced: 10*10/20 = 5, 15*15/25 = 9, 12*12/22 = 6.5 kept as 6, 8*8/18 = 3.6 kept as 3; so
		// 420 falls to 415, 406, 400 and 397.
		Assert.Equal("415 / 420", TeamHp());
		// The hole keeps the ball and shows one damage number and one team-loss label.
		Assert.Single(Engine.Find<Hole_HeroBall>());
		Assert.Single(Engine.Find<Hero_ObjectDamage>());
		Assert.Single(Engine.Find<Player_LoseHp>());
		Assert.False(Ball(200, 200, Vector3.down));
		Assert.Equal("406 / 420", TeamHp());
		Assert.False(Ball(0, -340, Vector3.down));
		Assert.Equal("400 / 420", TeamHp());
		Assert.Single(Engine.Find<Lava_HeroBall>());
		Assert.False(Ball(250, -340, Vector3.down));
		Assert.Equal("397 / 420", TeamHp());
		// The hole's number and the team's labels close.
		TestEnv.Play("wait 2");
		Assert.Empty(Engine.Find<Hero_ObjectDamage>());
		Assert.Empty(Engine.Find<Player_LoseHp>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KillingTheLavasMonsterSlidesItsCoverOpenAndABallPassingTheHiddenBeastRevealsIt()
	{
		Load(1, 0);
		OpenPickUp();
		StartWith(0);
		// The opener is the monster whose first target is the lava's game object.
		Monster opener = Engine.Find<Monster>().Find(m => m.myTargets.Length > 0);
		Lava lava = Engine.Find<Lava>()[0];
		Assert.Same(lava.gameObject, opener.myTargets[0]);
		// Die is sent as a message, so the monster dies without any ball.
		opener.SendMessage("Die");
		TestEnv.Play("wait 3");
		Assert.True(lava.isOpen);
		Assert.Equal(1f, lava.myMaskSlider.value);
		// The ball falls through onto the line below: the line's 3, no burn.
		Assert.False(Ball(0, -340, Vector3.down));
		Assert.Empty(Engine.Find<Lava_HeroBall>());
		// Only the line's 3 is lost (420 - 3 = 417); the lava's 6 no longer applies.
		Assert.Equal("417 / 420", TeamHp());

		Beast beast = Engine.Find<Beast>()[0];
		// Alpha 0 is the beast while hidden.
		Assert.Equal(0f, beast.myUISprite.alpha);
		Hero_Ball ball = Ball(90, 0, Vector3.up);
		// A ball passing it shows "!" and the beast fades in without biting, so HP stays at 417.
		Assert.Equal("!", ball.GetComponentInChildren<UILabel>().text);
		TestEnv.Play("wait 1");
		Assert.Equal(1f, beast.myUISprite.alpha);
		Assert.Equal("417 / 420", TeamHp());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AMapShowsItsFirstLayoutInStoryModeAndOneAtRandomOtherwise()
	{
		// Both modes reuse stage 5; a layout that is null or inactive doesn't count as shown.
		foreach (bool story in new[] { true, false })
		{
			BattleFieldHandler.LoadLevel(5, story);
			TestEnv.Play("wait 0.5");
			UIWidget[] layouts = Engine.Find<BattleFieldRandom>()[0].myRandom;
			List<UIWidget> shown = new List<UIWidget>(layouts).FindAll(w => w != null && w.gameObject.activeSelf);
			Assert.Single(shown);
			// Exactly one layout shows in either mode; only story mode pins it to the first one.
			if (story) Assert.Same(layouts[0], shown[0]);
		}
	}

	static string Toast() { return Engine.Find<SystemMessage>()[0].MySystemMessage[0].text; }

	[Fact]
	public void ATeamNeedsSlotOneTheTutorialHeroAndRoomForMore()
	{
		// Five owned heroes give icons 0 to 4 in id order, one more than the four team slots.
		Load(5, 0, 1, 2, 3, 4);
		OpenPickUp();
		TestEnv.Play("click PickUp.Close");
		Assert.Equal("Put a hero in the first slot before you start.", Toast());
		Pick(4, 3, 2, 1, 0);
		// The first four picks fill the team and hero 0 is turned away; the team lists ids in
		// ascending order, not in pick order.
		Assert.Equal("Your team is full.", Toast());
		Assert.Equal(new[] { 1, 2, 3, 4 }, BattleFieldHandler.myBattleFieldChooseHero.myHeros);
		// Clicking a picked hero's icon takes it off the team, and the rest move up, leaving -1 at
		// the end.
		TestEnv.Play("click Pick_HeadIcon[1]");
		Assert.Equal(new[] { 2, 3, 4, -1 }, BattleFieldHandler.myBattleFieldChooseHero.myHeros);
		// With hero 2's tutorial flag cleared, clicking icon 2 takes hero 2 off the team, and
		// closing is refused until it is picked again.
		PlayerPrefs.SetInt("TutorialValue52", 0);
		Pick(2);
		TestEnv.Play("click PickUp.Close");
		Assert.Equal("Pick the hero from the tutorial first.", Toast());
		Assert.Equal(EnumDefine.BattleFieldState.PickUp, Field.myState);
		StartWith(2);
		Assert.Equal(EnumDefine.BattleFieldState.Battle, Field.myState);
	}

	[Fact]
	public void DamageTakesTheCritTheElementAndTheWitchsBossBonus()
	{
		// Hero 4 is icon 1 and takes the second slot; clicking HeadIcon[1] below makes it fire the
		// next shot.
		Load(5, 0, 4);
		OpenPickUp();
		StartWith(0, 1);
		foreach (int id in new[] { 0, 4 })
		{
			HeroAtk atk = DataManager.playerInfo.GetHeroInfo(id).hero_Atk;
			// A fixed attack of 100 and a sure crit worth +50% make each hit exact.
			atk.hero_Atk_final_Min = atk.hero_Atk_final_Max = 100;
			atk.hero_Atk_criticalChance = 1f;
			atk.hero_Atk_CriticalDamage = 0.5f;
		}
		// Fire on the Dark boss: 100 * 1.5 crit * 1.15, then against defence 8.
		Shoot();
		// 172.5*172.5/(172.5+8) = 164.8, kept as 164.
		Assert.Equal(500 - 164, (int)Boss.myData._hp);
		Assert.Contains("HeroDamage(Clone)/myCritical: 164", TestEnv.Screen());
		Assert.Equal(1, ThreeStarHandler.myThreeStarSystem.CriticalTimes);
		// Dark on Dark never crits; the witch's talent makes it 100 * 1.85 on a boss.
		TestEnv.Play("click HeadIcon[1]");
		Shoot();
		// 185*185/(185+8) = 177.3, kept as 177; it shows as myNormal because no crit happens.
		Assert.Equal(500 - 164 - 177, (int)Boss.myData._hp);
		Assert.Contains("HeroDamage(Clone)/myNormal: 177", TestEnv.Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARegularMonsterMovesAndItsDeathOpensTheNextAndCountsAsAKill()
	{
		Load(6, 0);
		// The walker is the monster that opens others when it dies; the first of these starts
		// hidden.
		Monster walker = Engine.Find<Monster>().Find(m => m.myNextMonsters.Length > 0);
		Monster next = walker.myNextMonsters[0];
		// One patrol runs: after its rest the walker heads for the next point, not the one after.
		TestEnv.Play("wait 1.5");
		Assert.Equal(1, walker.myMonster_Move.tagID);
		OpenPickUp();
		StartWith(0);
		// It walks on from point to point.
		HashSet<Vector3> seen = new HashSet<Vector3>();
		for (int i = 0; i < 8; i++) { seen.Add(walker.transform.localPosition); TestEnv.Play("wait 1"); }
		// More than three distinct positions in eight seconds shows that it keeps walking.
		Assert.True(seen.Count > 3);
		Assert.False(next.gameObject.activeSelf);
		walker.myData._hp = 1;
		// Shot from 50 below and flying up, the ball hits the walker, and its HP of 1 makes the
		// hit fatal.
		Ball(walker.transform.localPosition.x, walker.transform.localPosition.y - 50, Vector3.up);
		TestEnv.Play("wait 0.5");
		// A destroyed Unity object compares equal to null, which is how its death is detected.
		Assert.True(walker == null);
		Assert.True(next.gameObject.activeSelf);
		Assert.Equal(1, ThreeStarHandler.myThreeStarSystem.killMonster);
		// The boss's HP is still full, so the single kill is the walker's.
		Assert.Equal(Boss.myMaxData._hp, Boss.myData._hp);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AI0014RefillsItsThreeMonstersEachWithItsOwnRowAndReplacesOnlyAKilledOne()
	{
		Load(14, 0);
		OpenPickUp();
		StartWith(0);
		AI_0014 ai = Engine.Find<AI_0014>()[0];
		TestEnv.Play("wait 10");
		// The copy keeps the first set of monsters for comparison after the refill.
		Monster[] refilled = (Monster[])ai.myMonster.Clone();
		foreach (Monster m in refilled)
		{
			Assert.InRange(m.id, 30, 34);
			// Each monster's max HP is its row's _InputHp times the field's _hpAdjust, and it
			// starts at full HP.
			Assert.Equal(MonsterReader.Data[m.id]._InputHp * Field.myData._hpAdjust, m.myMaxData._hp);
			Assert.Equal(m.myMaxData._hp, m.myData._hp);
		}
		// Separate data objects, so one monster's HP is not shared with another's.
		Assert.NotSame(refilled[0].myData, refilled[1].myData);
		refilled[1].SendMessage("Die");
		TestEnv.Play("wait 10");
		Assert.True(refilled[1] == null);
		Assert.True(ai.myMonster[1] != null);
		// Only slot 1 gets a new monster; slots 0 and 2 keep the same objects.
		Assert.Same(refilled[0], ai.myMonster[0]);
		Assert.Same(refilled[2], ai.myMonster[2]);
		Assert.Empty(Engine.Errors);
	}
}
