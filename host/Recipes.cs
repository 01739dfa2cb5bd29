using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene recipes, the stand-in for the game's scene files: each lists the root components of
/// a level and where the panels sit; SceneBuilder's wiring fills the rest.
/// </summary>
public static class Recipes
{
	/// <summary>The first scene of the build; the code never names it.</summary>
	public const string Title = "Title";
	public const string Menu = "Lite_Menu";

	/// <summary>Fields that the code only clones, beyond those named original... / myOriginal....</summary>
	static readonly string[] s_prefabFields =
	{
		"DataCenter.mySceneManager", "DataCenter.mySystemManager", "DataCenter.myTutorial_Touch",
		"DataCenter.myTutorial_Shake", "DataCenter.myTutorial_Tip",
		"SystemManager.systemDialog", "SystemManager.stageUnlockPanel",
		"Hole.origonalObjectDamage", "Lamp.myBlue", "Lamp.myGreen", "Lamp.myPurple", "Lamp.myRed",
	};

	/// <summary>Array fields that the code fills with its own clones.</summary>
	static readonly string[] s_runtimeFields =
	{
		"SystemMessage.MySystemMessage", "Story.myCharacter", "Story.myDialog", "Lava.myBubble",
		"AI_0014.myMonster", "PickUp.myPick_HeadIcon",
	};

	public static void Register()
	{
		SceneBuilder.PrefabFields.UnionWith(s_prefabFields);
		SceneBuilder.LeaveEmpty.UnionWith(s_runtimeFields);
		Engine.RegisterScene(Title, BuildTitle);
		Engine.RegisterScene(Menu, BuildMenu);
	}

	static DataCenter AddDataCenter(DataCenter.Type type)
	{
		DataCenter dataCenter = SceneBuilder.Add<DataCenter>();
		dataCenter.myType = type;
		// The toast prefab's label (SystemMessage clones it and reads its UILabel).
		dataCenter.mySystemManager.originalSystemMessage.originalSystemMessageLabel.AddComponent<UILabel>();
		return dataCenter;
	}

	static void BuildTitle()
	{
		AddDataCenter(DataCenter.Type.Rest);
		Loby_Background background = SceneBuilder.Add<Loby_Background>();
		background.Logo.gameObject.SetActive(false);
		background.myStart.SetActive(false);
		SceneBuilder.Add<LobyTopBar>();
	}

	static void BuildMenu()
	{
		AddDataCenter(DataCenter.Type.Rest);
		MainMenuPage main = SceneBuilder.Add<MainMenuPage>();
		SceneBuilder.Add<CommonPanel>();
		MenuManager menu = SceneBuilder.Add<MenuManager>();
		SceneBuilder.Add<TogglePanel>();
		SceneBuilder.Add<TopTitlePanel>(main.transform);
		MenuVillage(main.villageSheet.transform);
		MenuChapter(main.chapterSheet.transform, menu.stageChoosePage);
		MenuHero(main.heroSheet.transform, menu.heroPage);
		MenuStory(main.storySheet.transform, menu.storyPage);
		MenuStore(main.storeSheet.transform);
		MenuTutorial(main.tutorialSheet.transform);
		MenuSetting(main.settingSheet.transform);
		foreach (UIWidget sheet in new UIWidget[] { main.chapterSheet, main.heroSheet, main.storySheet, main.storeSheet, main.tutorialSheet, main.settingSheet })
			sheet.gameObject.SetActive(false);
		menu.stageChoosePage.gameObject.SetActive(false);
		menu.heroPage.gameObject.SetActive(false);
		menu.storyPage.gameObject.SetActive(false);
	}

	/// <summary>A list's cell prefab: in the scene beside its list (inactive) when it points at scene objects.</summary>
	static T Cell<T>(ContainerFill list, bool inScene) where T : ContainerFillChild
	{
		T cell = inScene ? SceneBuilder.Add<T>(list.transform) : SceneBuilder.Template<T>(typeof(T).Name);
		cell.gameObject.SetActive(false);
		list.originalChild = cell;
		return cell;
	}

	static void MenuVillage(Transform sheet)
	{
		MainPanel panel = SceneBuilder.Add<MainPanel>(sheet);
		SceneBuilder.AddTo<DecorationHero_Ice>(panel.ice);
		SceneBuilder.AddTo<DecorationHero_Green>(panel.green);
		SceneBuilder.AddTo<DecorationHero_Cat>(panel.cat);
		SceneBuilder.AddTo<DecorationHero_Thief>(panel.thief);
		SceneBuilder.AddTo<DecorationHero_Hero>(panel.hero);
		SceneBuilder.AddTo<DecorationHero_Fire>(panel.fire);
		panel.bahaPanel.gameObject.SetActive(false);
		panel.gameCenterContent.gameObject.SetActive(false);
		SceneBuilder.AddTo<GameWebView>(panel.bahaPanel.gameObject).m_isSizedBySizeSprite = true;
		SceneBuilder.Add<House>(sheet);
	}

	static void MenuChapter(Transform sheet, StageChoosePage page)
	{
		ChapterPanel chapters = SceneBuilder.Add<ChapterPanel>(sheet);
		ChapterItem item = Cell<ChapterItem>(chapters.m_grid, false);
		StagePanel stages = SceneBuilder.Share(page.stagePanel);
		// The lock's star count sits on the lock; the full-screen picture hides the game UI.
		foreach (ChapterItem chapter in new[] { item, stages.chpaterItem })
			chapter.lockStarNumber.transform.SetParent(chapter.lockStarWidget.transform, false);
		stages.grid.transform.SetParent(stages.gameUI.transform, false);
		stages.chpaterItem.transform.SetParent(stages.gameUI.transform, false);
		stages.grid.childCount = 25;
		stages.tweenRadial = stages.backgroundTexture.gameObject.AddComponent<RSTweenRadial>();
		stages.tweenRadial.enabled = false;
		Cell<StageItem>(stages.grid, true);
	}

	static void MenuHero(Transform sheet, HeroPage page)
	{
		HeroSelectPanel heroes = SceneBuilder.Add<HeroSelectPanel>(sheet);
		Cell<HeroSelectIcon>(heroes.grid, true);
		foreach (HeroViewAnchor slot in Slots<HeroViewAnchor>(page.dragHeroControel, page))
			slot.heroPic.gameObject.AddComponent<UITexture>();
		// The page's panel holds all but the magnified portrait; the tabs hold the profile and the skill.
		Under(page.heroPanel, page.dragHeroControel, page.heroElement, page.heroTitle, page.heroName, page.detailContent.transform, page.skillContent.transform);
		Under(page.detailContent.transform, page.hp, page.atk, page.hit, page.cri, page.def, page.age, page.personality, page.interestDetail, page.biography);
		Under(page.skillContent.transform, page.skillDesc, page.anime);
		Under(page.backgroundPanel, page.backgroundHeroPic);
		page.skillContent.SetActive(false);
		page.backgroundPanel.gameObject.SetActive(false);
	}

	static void Under(Component parent, params Component[] children)
	{
		foreach (Component child in children) child.transform.SetParent(parent.transform, false);
	}

	/// <summary>
	/// A swipe view's three slots a screen width apart, each sliding by its own tween, the view
	/// dragged through its collider; the page hears when it settles.
	/// </summary>
	static List<T> Slots<T>(DragViewControl view, MonoBehaviour page) where T : DragViewAnchor
	{
		SceneBuilder.Share(page);
		view.gameObject.AddComponent<BoxCollider>();
		List<T> slots = new List<T>();
		for (int i = 0; i < 3; i++)
		{
			T slot = SceneBuilder.Add<T>(view.transform);
			slot.transform.localPosition = new Vector3((i - 1) * GameDefine._screenWidth, 0f, 0f);
			slot.gameObject.AddComponent<TweenPosition>().enabled = false;
			slots.Add(slot);
		}
		view.onDragFinish.Add(new EventDelegate(page, "OnDragFinish"));
		return slots;
	}

	static void MenuStory(Transform sheet, StoryPage page)
	{
		StoryPanel stories = SceneBuilder.Add<StoryPanel>(sheet);
		Cell<StoryItem>(stories.grid, false);
		Slots<PictrueContent>(page.dragViewControl, page);
	}

	static void MenuStore(Transform sheet)
	{
		BuyConfirmDialog dialog = SceneBuilder.Add<BuyConfirmDialog>(sheet);
		dialog.titleLabelAdjuster.stringID = 5100;
		dialog.gameObject.SetActive(false);
		StorePanel store = SceneBuilder.Add<StorePanel>(sheet);
		Cell<StoreItem>(store.table, true);
	}

	static void MenuTutorial(Transform sheet)
	{
		TutorialPanel tutorials = SceneBuilder.Add<TutorialPanel>(sheet);
		Cell<TutorialItem>(tutorials.table, true).table = tutorials.table;
	}

	static void MenuSetting(Transform sheet)
	{
		SettingPanel settings = SceneBuilder.Add<SettingPanel>(sheet);
		settings.musicSlider.onChange.Add(new EventDelegate(settings, "OnMusicChanged"));
		settings.soundSlider.onChange.Add(new EventDelegate(settings, "OnSoundChanged"));
		settings.effectToggle.onChange.Add(new EventDelegate(settings, "OnEffectChanged"));
		// The dialog lists the four languages as one group of toggles, each item on its toggle.
		LanguageDialog dialog = SceneBuilder.AddTo<LanguageDialog>(settings.languageObject);
		dialog.OnEventDisable = new EventDelegate(settings, "OnLanguageDialogClose");
		LanguageType[] languages = { LanguageType.Traditional, LanguageType.Simplified, LanguageType.English, LanguageType.Japan };
		dialog.languageItems = new LanguageItem[languages.Length];
		for (int i = 0; i < languages.Length; i++)
		{
			UIToggle toggle = SceneBuilder.Add<UIToggle>(dialog.transform);
			toggle.gameObject.name = languages[i].ToString();
			toggle.group = 1;
			LanguageItem item = toggle.gameObject.AddComponent<LanguageItem>();
			item.toggle = toggle;
			item.type = languages[i];
			SceneBuilder.AddTo<LanguageItem>(toggle.gameObject).label.text = new RSLanguage(languages[i]).GetLanguageDescription();
			dialog.languageItems[i] = item;
		}
		// The credits roll in a clipped panel that the tween moves up.
		CreditView credits = settings.creditView.AddComponent<CreditView>();
		credits.scrollView = SceneBuilder.Add<UIPanel>(settings.creditView.transform);
		credits.animeTweenPosition = credits.scrollView.gameObject.AddComponent<TweenPosition>();
		credits.animeTweenPosition.enabled = false;
		credits.creditTable = SceneBuilder.Add<TableFill>(credits.scrollView.transform);
		Cell<CreditItem>(credits.creditTable, false);
		settings.languageObject.SetActive(false);
		settings.creditView.SetActive(false);
	}
}
