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

	/// <summary>Fields that the scene leaves empty: arrays that the code fills with its own clones, and more.</summary>
	static readonly string[] s_runtimeFields =
	{
		"SystemMessage.MySystemMessage", "Story.myCharacter", "Story.myDialog", "Lava.myBubble",
		"AI_0014.myMonster", "PickUp.myPick_HeadIcon",
		"HeadIcon.myTutorial_Tip", "Pick_HeadIcon.myTutorial", "Beast.myBeastCenter", "Tutorial_Story0003.myTutorial_Spy",
		// A monster's next monster and its points, a map's layouts and a beast's fade are the scene's own:
		// the recipe places them, or leaves them empty.
		"Monster.myNextMonster", "Monster_Move.myMoveTagPoints", "BattleFieldRandom.myRandom", "Beast.hideTweenAlpha",
	};

	public static void Register()
	{
		SceneBuilder.PrefabFields.UnionWith(s_prefabFields);
		SceneBuilder.LeaveEmpty.UnionWith(s_runtimeFields);
		Engine.RegisterScene(Title, BuildTitle);
		Engine.RegisterScene(Menu, BuildMenu);
		BattleFieldReader.ReadData();
		for (int i = 0; i < BattleFieldReader._totalBattleField; i++)
		{
			string map = BattleFieldReader.GetData(i);
			Engine.RegisterScene(map, () => BuildBattle(map));
		}
	}

	static DataCenter AddDataCenter(DataCenter.Type type)
	{
		DataCenter dataCenter = SceneBuilder.Add<DataCenter>();
		dataCenter.myType = type;
		// The toast prefab's label (SystemMessage clones it and reads its UILabel).
		dataCenter.mySystemManager.originalSystemMessage.originalSystemMessageLabel.AddComponent<UILabel>();
		// The unlock box is closed until StageUnlockPanel.Show opens it.
		dataCenter.mySystemManager.stageUnlockPanel.gameObject.SetActive(false);
		return dataCenter;
	}

	static void BuildTitle()
	{
		AddDataCenter(DataCenter.Type.Rest);
		Loby_Background background = SceneBuilder.Add<Loby_Background>();
		background.Logo.gameObject.SetActive(false);
		background.myStart.SetActive(false);
		// The intro lights the fires' own particles and colliders.
		for (int i = 0; i < background.myLobyFire.Length; i++)
		{
			background.myFire[i] = background.myLobyFire[i].myFire;
			background.myBoxCollider[i] = background.myLobyFire[i].myBoxCollider;
		}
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
		// The page label and the two sliders are the UI that the reader shows and hides.
		Under(page.uiView, page.pageLabel, page.pageSlider, page.lightSlider);
		page.pageSlider.onChange.Add(new EventDelegate(page, "OnPageSliderChanged"));
		page.lightSlider.onChange.Add(new EventDelegate(page, "OnLightSliderChanged"));
		Slider(page.lightSlider, 400);
		Slider(page.pageSlider, -400);
	}

	/// <summary>A slider's bar across the screen at the height y: a touch moves it along the bar.</summary>
	static void Slider(UISlider slider, float y)
	{
		slider.gameObject.AddComponent<UISprite>().SetDimensions(480, 40);
		slider.transform.localPosition = new Vector3(0, y, 0);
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
		TutorialItem item = Cell<TutorialItem>(tutorials.table, true);
		item.table = tutorials.table;
		// A bar click shows or hides the description and its picture; shown, they lay the list out again.
		Under(item.contentWidget, item.descLabel, item.schematicAnimation);
		item.contentWidget.transform.localPosition = new Vector3(0, -100, 0);
		item.contentWidget.gameObject.AddComponent<TutorialContent>().table = tutorials.table;
	}

	static void MenuSetting(Transform sheet)
	{
		SettingPanel settings = SceneBuilder.Add<SettingPanel>(sheet);
		settings.musicSlider.onChange.Add(new EventDelegate(settings, "OnMusicChanged"));
		settings.soundSlider.onChange.Add(new EventDelegate(settings, "OnSoundChanged"));
		settings.effectToggle.onChange.Add(new EventDelegate(settings, "OnEffectChanged"));
		Slider(settings.musicSlider, 100);
		Slider(settings.soundSlider, 0);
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

	/// <summary>The map that holds one of each trap.</summary>
	const string TrapMap = "Battle_Traps";

	/// <summary>
	/// A battle map: the field's controllers, the team's four slots near the bottom, the monsters of
	/// the Monster table as the placed enemies, and on the trap map one of each trap.
	/// </summary>
	static void BuildBattle(string mapName)
	{
		DataCenter dataCenter = AddDataCenter(DataCenter.Type.Battle);
		// A story line's box has no dimming tweens here.
		dataCenter.originalStory.myOriginalDialog.myTweenColor = new TweenColor[0];
		SceneBuilder.AddTo<NewHero>(dataCenter.myNewHero).gameObject.SetActive(false);
		SceneBuilder.Add<ThreeStarSystem>();
		SceneBuilder.Add<Lite_StageClear>();
		Lite_BattleResult result = SceneBuilder.Add<Lite_BattleResult>();
		foreach (UIWidget part in new UIWidget[] { result.myWin, result.myLose, result.myHouse, result.myCanBuyLabel })
			part.gameObject.SetActive(false);
		// The win's labels sit on the win panel; the lose screen has its tip, a tap for the next one.
		foreach (Component part in new Component[] { result.myGoldBar, result.myGoldIncome, result.myStarLabel[0], result.myStarLabel[1], result.myStarLabel[2] })
			part.transform.SetParent(result.myWin.transform, false);
		SceneBuilder.Add<Lite_LoseTips>(result.myLose.transform).myLabelAdjuster.stringID = 131;
		result.gameObject.SetActive(false);
		PreView preView = SceneBuilder.Add<PreView>();
		// PickUp stays up when PreView closes, so it is a root of its own.
		PickUp pickUp = SceneBuilder.Share(preView.myPickUp);
		pickUp.transform.SetParent(null, false);
		preView.gameObject.SetActive(false);
		pickUp.gameObject.SetActive(false);
		BattleFieldChooseHero team = SceneBuilder.Add<BattleFieldChooseHero>();
		for (int i = 0; i < 4; i++)
		{
			team.myHeadIcon[i].myID = i;
			team.myHeadIcon[i].transform.localPosition = new Vector3(-225 + 150 * i, -330, 0);
		}
		BattleField field = SceneBuilder.Add<BattleField>();
		field.myStageTutorialTip.gameObject.SetActive(false);
		field.bossHp.gameObject.SetActive(false);
		field.originalPlayer_LoseHp.gameObject.AddComponent<DestoryCommand>().lifeTime = 1f;
		SceneBuilder.Add<JumpOut>();
		SceneBuilder.Add<BallCreate>();
		SceneBuilder.Add<TouchDetect>();

		Transform quake = SceneBuilder.Add<EarthQuake>().transform;
		SceneBuilder.Add<MonsterContainer>(quake);
		SceneBuilder.Add<ObjectContainer>(quake);
		// The map's layout variants, widgets standing in for their art.
		BattleFieldRandom layouts = SceneBuilder.Add<BattleFieldRandom>(quake);
		for (int i = 0; i < 3; i++) layouts.myRandom[i] = SceneBuilder.Add<UIWidget>(layouts.transform);
		Monster opener = AddMonsters(quake);
		if (mapName == TrapMap) AddTraps(quake, opener);
		AddTutorials(field.myStageTutorialTip, quake);
		// Last, so that the boss has set the win goal that the intro shows.
		SceneBuilder.Add<Introduction>();
	}

	/// <summary>
	/// The battle's tutorials. The stage tip (tutorial 0: once stage 0 is won) brings up two pages
	/// through Tutorial_Story0001, traps and the skill of Brina, whom stage 0 gives; a tap on the last
	/// page ends it. Stage 3, where hero 3 joins, points at hero 3 and, once the box is broken, at hero 1.
	/// </summary>
	static void AddTutorials(Tutorial_Tip tip, Transform field)
	{
		UIPanel pages = SceneBuilder.Add<UIPanel>();
		pages.name = "BattleTutorial";
		Lite_BattleFieldTutorial traps = SceneBuilder.Add<Lite_BattleFieldTutorial>(pages.transform);
		Lite_BattleFieldTutorial skill = SceneBuilder.Add<Lite_BattleFieldTutorial>(pages.transform);
		traps.tutodialID = 2;
		traps.myPreviousTutorial = null;
		traps.myNextTutorial = skill;
		skill.myType = Lite_BattleFieldTutorial.Type.HeroAbility;
		skill.tutodialID = 1;
		skill.isNext = true;
		skill.myPreviousTutorial = traps;
		skill.myNextTutorial = null;
		pages.gameObject.SetActive(false);
		tip.gameObject.AddComponent<Tutorial_Story0001>().myTarget = pages.gameObject;
		tip.TargetSwitch = skill.gameObject;
		tip.isClickFinish = true;
		if (BattleFieldHandler._targetMapID != 3) return;
		Rock box = SceneBuilder.Add<Rock>(field);
		box.myBoxCollider2D.size = new Vector2(80, 80);
		SceneBuilder.Add<Tutorial_Story0003>().myBox = box.gameObject;
	}

	static readonly EnumDefine.MoveMode[] s_moveModes =
	{
		EnumDefine.MoveMode.Walk_BackAndForth, EnumDefine.MoveMode.Walk_Cycle, EnumDefine.MoveMode.Jump_BackAndForth,
		EnumDefine.MoveMode.Jump_Cycle, EnumDefine.MoveMode.Teleport_Random, EnumDefine.MoveMode.Ghost_Random,
	};

	/// <summary>The stage that AI_0014's number names.</summary>
	const int AIStage = 14;

	/// <summary>
	/// The placed enemies, picked by the stage in turn from the Monster table: a boss in the middle,
	/// and in the top corners, above the team's line of fire to the boss, two regular monsters moving
	/// between their points; the left one's death opens a third. AI_0014's stage also holds AI_0014,
	/// which sends its fog and keeps up its own monsters. Gives the left one.
	/// </summary>
	static Monster AddMonsters(Transform field)
	{
		DataCenterHandler.LoadData();
		List<int> bosses = new List<int>(), regulars = new List<int>();
		// Ids from 30 are AI_0014's.
		foreach (Data_Monster_Define data in MonsterReader.Data)
			if (data != null && data._id < 30) (data._isBoss ? bosses : regulars).Add(data._id);
		int stage = BattleFieldHandler._targetMapID;
		Monster boss = AddMonster(new GameObject("Boss"), bosses[stage % bosses.Count], EnumDefine.MoveMode.Stay, new Vector2(200, 160), new Vector2(160, 120));
		boss.transform.SetParent(field, false);
		boss.transform.localPosition = new Vector3(0, 250, 0);
		Monster left = AddRegular(field, regulars, stage, -1);
		AddRegular(field, regulars, stage + 1, 1);
		Monster next = AddRegular(field, regulars, stage + 2, -1);
		next.isNext = true;
		left.myNextMonsters = new[] { next };
		if (stage != AIStage) return left;
		AI_0014 ai = SceneBuilder.Add<AI_0014>(field);
		ai.transform.localPosition = new Vector3(-150, 150, 0);
		PoisionFog fog = ai.myOriginalPoisionFog;
		fog.myTweenPosition = fog.gameObject.AddComponent<TweenPosition>();
		fog.myTweenPosition.enabled = false;
		// Its monsters walk anywhere in the range it gives them: their points are empty.
		GameObject monster = new GameObject("Monster");
		Engine.MakeTemplate(monster);
		ai.myOriginalMonster = AddMonster(monster, 30, EnumDefine.MoveMode.Walk_BackAndForth, new Vector2(100, 80), new Vector2(80, 40));
		return left;
	}

	/// <summary>
	/// The turn's regular monster and move mode, moving between five points of a top corner (side -1
	/// left, 1 right).
	/// </summary>
	static Monster AddRegular(Transform field, List<int> regulars, int turn, int side)
	{
		Monster monster = AddMonster(new GameObject("Monster"), regulars[turn % regulars.Count], s_moveModes[turn % s_moveModes.Length],
			new Vector2(120, 100), new Vector2(96, 50));
		monster.transform.SetParent(field, false);
		TagPoint[] points = monster.myMonster_Move.myMoveTagPoints;
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = SceneBuilder.Add<TagPoint>(field);
			points[i].transform.localPosition = new Vector3(side * (270 - 30 * i), 360 + 40 * (i % 2), 0);
		}
		monster.transform.localPosition = points[0].transform.localPosition;
		return monster;
	}

	/// <summary>
	/// A monster as a scene holds one: it moves itself (its Monster_Move and move tween are on its own
	/// object) and its sprite bobs, each tween running the next step when it ends; its attack's target
	/// circle is the Monster_Attack object itself (a ball on it stops the attack); its parts point at it.
	/// </summary>
	static Monster AddMonster(GameObject go, int id, EnumDefine.MoveMode mode, Vector2 sprite, Vector2 box)
	{
		Monster monster = go.AddComponent<Monster>();
		Monster_Move move = go.AddComponent<Monster_Move>();
		monster.id = id;
		monster.myMonster_Move = move;
		monster.myNextMonsters = new Monster[0];
		monster.myTargets = new GameObject[0];
		SceneBuilder.AddTo<Monster>(go);
		monster.originalHeroDamage = DamageNumber<Hero_Damage>("HeroDamage");
		monster.myUISprite.SetDimensions((int)sprite.x, (int)sprite.y);
		monster.myBoxCollider2D.size = box;
		move.myMoveMode = mode;
		move.controlMove = go.AddComponent<TweenPosition>();
		move.controlMove.enabled = false;
		move.controlShake = monster.myUISprite.gameObject.AddComponent<TweenPosition>();
		move.controlShake.enabled = false;
		SceneBuilder.AddTo<Monster_Move>(go);
		move.myMonster = monster;
		move.controlMove.onFinished.Add(new EventDelegate(move, "MoveController"));
		move.controlShake.onFinished.Add(new EventDelegate(move, "ShakeController"));
		Monster_Attack attack = monster.myMonster_Attack;
		attack.myMonster = monster;
		attack.myTarget = attack.gameObject;
		attack.myCollllider.isTrigger = true;
		attack.myCollllider.radius = 40;
		attack.myTweenColor.onFinished.Add(new EventDelegate(attack, "DoDamage"));
		return monster;
	}

	/// <summary>A damage number (Hero_Damage or Hero_ObjectDamage): it pops and, a second later, closes.</summary>
	static GameObject DamageNumber<T>(string name) where T : MonoBehaviour
	{
		T damage = SceneBuilder.Template<T>(name);
		TweenScale pop = damage.gameObject.AddComponent<TweenScale>();
		pop.from = new Vector3(1.5f, 1.5f, 1f);
		pop.onFinished.Add(new EventDelegate(damage, "Close"));
		return damage.gameObject;
	}

	/// <summary>
	/// One of each trap: a hole whose floor crumbles at the start, lava whose cover the opener's
	/// death slides open, a hiding beast that a ball passing near reveals, the bottom line, and a
	/// lamp of each colour.
	/// </summary>
	static void AddTraps(Transform parent, Monster opener)
	{
		Hole hole = SceneBuilder.Add<Hole>(parent);
		hole.myType = Hole.Type.Working;
		hole.origonalObjectDamage = DamageNumber<Hero_ObjectDamage>("ObjectDamage");
		hole.transform.localPosition = new Vector3(120, -150, 0);
		Trigger(hole.gameObject, 80, 60);
		SceneBuilder.Add<Hole_Floor>(hole.transform).shakeTime = 0.5f;

		Lava lava = SceneBuilder.Add<Lava>(parent);
		lava.duration = 2f;
		lava.myBoxCollider2D.isTrigger = true;
		// Along the bottom, in front of the line: what comes down onto it burns while the cover is shut.
		lava.transform.localPosition = new Vector3(0, -420, 0);
		opener.myTargets = new[] { lava.gameObject };

		BeastCenter beast = SceneBuilder.Add<BeastCenter>(parent);
		beast.isHiding = true;
		Beast hidden = beast.myOriginalBeast;
		hidden.myCircleCollider2D.isTrigger = true;
		hidden.myCircleCollider2D.radius = 40;
		hidden.hideTweenAlpha = hidden.myUISprite.gameObject.AddComponent<TweenAlpha>();
		hidden.hideTweenAlpha.to = 0f;
		hidden.hideTweenAlpha.enabled = false;
		GameObject circle = new GameObject("Beast_Detect");
		circle.transform.SetParent(hidden.transform, false);
		Beast_Detect detect = SceneBuilder.AddTo<Beast_Detect>(circle);
		detect.myCircleCollider2D.isTrigger = true;
		detect.myCircleCollider2D.radius = 70;
		detect.myOriginalShock.text = "!";
		beast.transform.localPosition = new Vector3(200, 100, 0);

		DownLine line = SceneBuilder.Add<DownLine>(parent);
		line.transform.localPosition = new Vector3(0, -440, 0);
		Trigger(line.gameObject, 640, 10);

		for (int i = 0; i < 4; i++)
		{
			Lamp lamp = SceneBuilder.Add<Lamp>(parent);
			lamp.myType = (Lamp.Type)i;
			lamp.transform.localPosition = new Vector3(-270 + 180 * i, 20, 0);
		}
	}

	static void Trigger(GameObject go, float width, float height)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
	}
}
