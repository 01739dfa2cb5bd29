/*
 * Walks the menu's chapter sheet, stage page and stage unlock box. Before that, Finish marks
 * stages as finished to set the progress these screens depend on. The battle scene is registered
 * with an empty setup, so picking a stage only has to reach that scene name. Helpers read the
 * newest toast, map a stage id to its item on a 25-item page and find the unlock box by name. A
 * last test checks CacheDictionary's eviction on its own.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Choose a chapter (J6), a stage (J7), unlock a stage (J8); the locks they rest on.</summary>
public class StageTests
{
	const string Battle = "Battle_Meadow";

	public StageTests()
	{
		TestEnv.NewGame();
		// The empty builder lets the battle scene load without any battle content.
		Engine.RegisterScene(Battle, () => { });
	}

	static void Finish(int first, int last, int stars)
	{
		// stars sets the first that many goals as reached: 2 gives {true, true, false}, and 0
		// finishes the stage with none.
		for (int i = first; i <= last; i++) DataManager.playerInfo.FinishStage(i, new[] { stars > 0, stars > 1, stars > 2 });
	}

	static void OpenChapterSheet()
	{
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1", "click MainPanel.OnStart", "wait 1");
	}

	static string Text(int id) { return DataManager.GetTextByStringId(id); }

	static string NewestToast() { return SystemMessageHandler.mySystemMessage.MySystemMessage[0].text; }

	static StagePanel Stages { get { return MenuManager.Instance.stageChoosePage.stagePanel; } }

	/// <summary>
	/// Each page holds 25 stages, so stage 26 maps to item 1 of the second chapter's page.
	/// </summary>
	static StageItem Stage(int stageId) { return Stages.grid.GetChildren<StageItem>()[stageId % 25]; }

	static StageUnlockPanel UnlockBox() { return (StageUnlockPanel)Commands.Find("StageUnlockPanel"); }

	[Fact]
	public void TheChapterSheetListsTheChaptersAndAnOpenOneShowsItsStagePage()
	{
		OpenChapterSheet();
		List<ChapterItem> chapters = Object.FindObjectOfType<ChapterPanel>().m_grid.GetChildren<ChapterItem>();
		// There must be one item per chapter in the table.
		Assert.Equal(BattleFieldReader.GetChapterMaxCount(), chapters.Count);
		string screen = TestEnv.Screen();
		Assert.Contains("ChapterItem(Clone)/titleLabel: " + Text(100), screen);
		Assert.Contains("ChapterItem(Clone)/titleLabel: " + Text(101), screen);
		// A fresh game shows 0 of 75 stars (25 stages × 3) and a lock of 65 on the second chapter.
		Assert.Contains("ChapterItem(Clone)/showStarLabel: [b]0 / 75", screen);
		Assert.Contains("ChapterItem(Clone)/lockStarWidget/lockStarNumber: 65", screen);
		Assert.False(chapters[0].maskSprite.gameObject.activeSelf);
		Assert.True(chapters[1].maskSprite.gameObject.activeSelf);

		// Clicking the locked second chapter shows texts 125 and 173 and does not open the stage
		// page.
		TestEnv.Play("click ChapterItem[1].OnChapterClick", "wait 1");
		Assert.Contains(Text(125), TestEnv.Screen());
		Assert.Contains(Text(173), TestEnv.Screen());
		Assert.False(Stages.gameObject.activeInHierarchy);

		// The bare name clicks the first chapter, which is open.
		TestEnv.Play("click ChapterItem.OnChapterClick", "wait 1");
		Assert.True(Stages.gameObject.activeInHierarchy);
		Assert.Contains("stagePanel/gameUI/chpaterItem/titleLabel: " + Text(100), TestEnv.Screen());
		Assert.Contains("StageItem(Clone)/stageItemNormal/number: 1", TestEnv.Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AChapterOpensOnlyAfterThePreviousChapterAndWithEnoughStars()
	{
		// Stages 0–23 at three stars give 72 stars, but stage 24 is unfinished, so only text 125
		// appears and slot 1 stays empty.
		Finish(0, 23, 3);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem[1].OnChapterClick");
		Assert.Equal(Text(125), NewestToast());
		Assert.Null(SystemMessageHandler.mySystemMessage.MySystemMessage[1]);

		// Finishing stage 24 with zero stars is enough, since 72 stars already pass the lock.
		Finish(24, 24, 0);
		TestEnv.Play("click ChapterItem[1].OnChapterClick", "wait 1");
		Assert.Equal(2, Stages.chapterId);
		Assert.True(Stages.gameObject.activeInHierarchy);

		DataManager.playerInfo.ResetData();
		// All 25 stages at two stars give 50 stars, below 65, so only text 173 appears.
		Finish(0, 24, 2);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem[1].OnChapterClick");
		Assert.Equal(Text(173), NewestToast());
		Assert.Null(SystemMessageHandler.mySystemMessage.MySystemMessage[1]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AStagePageFillsItsStarsUnlocksTheNewGroupOnceAndAStageLoadsItsBattle()
	{
		Finish(0, 4, 3);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem.OnChapterClick", "wait 1");
		// The stage UI stays hidden while the radial tween plays.
		Assert.False(Stages.gameUI.activeSelf);
		Assert.True(Stages.tweenRadial.enabled);

		TestEnv.Play("wait 2");
		Assert.Equal(0.15f, Stages.backgroundTexture.fillAmount, 3);
		// After 2 s the items still tweening are exactly the newly opened group 5–9, and group 5
		// is recorded as seen.
		List<int> unlocking = Stages.grid.GetChildren<StageItem>().FindAll(s => s.GetTween().enabled).ConvertAll(s => s.GetStageId());
		Assert.Equal(new[] { 5, 6, 7, 8, 9 }, unlocking);
		Assert.True(DataManager.playerInfo.IsLookedStageGroupId(5));

		// Closing, waiting, going back with Escape and reopening must tween no item again, because
		// the group was already seen.
		TestEnv.Play("click StagePanel.OnCloseFullScreenPitureClick", "wait 6", "key Escape", "click ChapterItem.OnChapterClick", "wait 1");
		Assert.True(Stages.gameUI.activeInHierarchy);
		Assert.DoesNotContain(Stages.grid.GetChildren<StageItem>(), s => s.GetTween().enabled);

		// These are preset to other values so the asserts show that the stage click itself writes
		// them.
		BattleFieldHandler._winRound = 3;
		BattleFieldHandler._isStoryMode = false;
		TestEnv.Play("click StageItem[5].OnTweenBtnClick", "wait 1");
		Assert.Equal(Battle, Application.loadedLevelName);
		Assert.Equal(5, BattleFieldHandler._targetMapID);
		Assert.True(BattleFieldHandler._isStoryMode);
		Assert.Equal(0, BattleFieldHandler._winRound);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StagesShowTheirProgressAndTheGroupsAfterTheNewestAreHidden()
	{
		Finish(0, 3, 3);
		Finish(4, 4, 1);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem.OnChapterClick", "wait 3", "click StagePanel.OnCloseFullScreenPitureClick");

		// Stages 0–3 at three stars show the third star and the clear mark.
		StageItemNormal cleared = Stage(0).stageItemNormal;
		Assert.True(cleared.stageStar3.lightStar.gameObject.activeSelf);
		Assert.True(cleared.clearStage.gameObject.activeSelf);
		// Stage 4 at one star shows only its first star and no clear mark, and its border is the
		// boss icon.
		StageItemNormal oneStar = Stage(4).stageItemNormal;
		Assert.True(oneStar.stageStar1.lightStar.gameObject.activeSelf);
		Assert.False(oneStar.stageStar2.lightStar.gameObject.activeSelf);
		Assert.False(oneStar.clearStage.gameObject.activeSelf);
		Assert.Equal("Stage_Icon_boss", Stage(4).borderPic.spriteName);
		Assert.True(Stage(4).borderPic.gameObject.activeSelf);

		// Stage 5 is playable. Stage 6 is locked and has no border or hero preview. Stage 7 is a
		// treasure stage that previews hero 5's head.
		Assert.True(Stage(5).stageItemNormal.gameObject.activeSelf);
		Assert.True(Stage(6).stageItemLock.gameObject.activeSelf);
		Assert.False(Stage(6).borderPic.gameObject.activeSelf);
		Assert.False(Stage(6).previewHeroTip.gameObject.activeSelf);
		Assert.Equal("Stage_Icon_Treasure", Stage(7).borderPic.spriteName);
		Assert.True(Stage(7).previewHeroTip.gameObject.activeSelf);
		Assert.Equal(DataManager.playerInfo.GetHeroInfo(5).GetSpriteName() + "_1", Stage(7).previewHeroTip.heroIcon.myHeadIcon_Head.spriteName);
		// Only stages 0–9 are shown; groups after the newest playable one stay hidden.
		for (int i = 0; i < 25; i++) Assert.Equal(i < 10, Stage(i).gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AStagePastTheFreeOnesShowsTheUnlockBoxWhoseStoreButtonOpensTheStore()
	{
		Finish(0, 24, 3);
		OpenChapterSheet();
		Assert.Empty(Engine.Find<StageUnlockPanel>());
		// Stage 25, the first of chapter 2, lies past the free stages: clicking it toasts text 126
		// and shows the unlock box.
		TestEnv.Play("click ChapterItem[1].OnChapterClick", "wait 1", "click StageItem.OnTweenBtnClick", "wait 1");
		Assert.Equal(Text(126), NewestToast());
		StageUnlockPanel box = UnlockBox();
		Assert.False(box.watchMovieView.gameObject.activeSelf);
		// A button calls only public methods: the finished ad's private handler is out of reach.
		TestEnv.Play("click StageUnlockPanel.Instance_OnFinish", "wait 1");
		// The menu stays loaded and stage 25 stays disabled.
		Assert.Equal(Recipes.Menu, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("AdventureInfo25isEnable"));

		// The store button closes the box and the stage page and shows the store sheet, without
		// buying anything.
		TestEnv.Play("click StageUnlockPanel.OnClickGoStore", "wait 1");
		Assert.False(box.gameObject.activeSelf);
		Assert.False(Stages.gameObject.activeInHierarchy);
		Assert.True(MenuManager.Instance.mainMenuPage.storeSheet.gameObject.activeInHierarchy);
		Assert.False(DataManager.playerInfo.HasStoreItem(OwnStoreType.Stage));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AStagePastTheFreeOnesOpensOnlyByAWatchedAdOrTheStageItem()
	{
		Finish(0, 24, 3);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem[1].OnChapterClick", "wait 1", "click StageItem.OnTweenBtnClick");
		// With no ad loaded the box shows its mask, and the show-ad button loads nothing.
		Assert.True(UnlockBox().maskSprite.gameObject.activeSelf);
		TestEnv.Play("click StageUnlockPanel.OnClickShowAd", "wait 1");
		Assert.Equal(Recipes.Menu, Application.loadedLevelName);

		// After a test ad is loaded, the next open of the box hides the mask.
		AdNetwork.LoadTestAd(string.Empty);
		TestEnv.Play("click StageItem.OnTweenBtnClick");
		Assert.False(UnlockBox().maskSprite.gameObject.activeSelf);
		TestEnv.Play("click StageUnlockPanel.OnClickShowAd", "wait 1");
		// The watched ad enables stage 25, loads its battle and uses up the ad.
		Assert.Equal(Battle, Application.loadedLevelName);
		Assert.Equal(25, BattleFieldHandler._targetMapID);
		Assert.Equal(1, PlayerPrefs.GetInt("AdventureInfo25isEnable"));
		Assert.False(AdManager.Instance.IsReady(string.Empty));

		// Owning the stage item lets stage 26 (item 1) load without the box.
		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.Stage);
		OpenChapterSheet();
		TestEnv.Play("click ChapterItem[1].OnChapterClick", "wait 1", "click StageItem[1].OnTweenBtnClick", "wait 1");
		Assert.Equal(Battle, Application.loadedLevelName);
		Assert.Equal(26, BattleFieldHandler._targetMapID);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheCacheDropsTheEntriesUsedLongestAgoBeyondItsSize()
	{
		CacheDictionary cache = new CacheDictionary();
		CacheElement element;
		cache.ResetMaxCacheCount(2);
		cache.AddCacheElement("a", new CacheElement());
		cache.AddCacheElement("b", new CacheElement());
		// Reading a marks it as recently used, so adding c evicts b.
		Assert.True(cache.TryGetCacheElement("a", out element));
		cache.AddCacheElement("c", new CacheElement());
		Assert.False(cache.TryGetCacheElement("b", out element));
		Assert.True(cache.TryGetCacheElement("a", out element));
		// Shrinking to one entry keeps only a, the entry read last.
		cache.ResetMaxCacheCount(1);
		Assert.False(cache.TryGetCacheElement("c", out element));
		Assert.True(cache.TryGetCacheElement("a", out element));
	}
}
