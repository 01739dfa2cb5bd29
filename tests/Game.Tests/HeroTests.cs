/*
 * Drives the menu's hero sheet and hero page with TestEnv's scripted clicks, drags and keys, after
 * MenuOwning saves which heroes are owned and opens the hero tab. Shown and Expected turn the page
 * into a line holding the hero's name and the slot portraits from left to right. A test can then
 * compare what the slots show against the owned heroes' sprite names. The last test reads ability
 * totals straight from the loaded player info, with no scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The owned heroes: hero sheet and hero page (J16), and the swipe view's rules.</summary>
public class HeroTests
{
	public HeroTests() { TestEnv.NewGame(); }

	/// <summary>A saved game owning these heroes, loaded as the game loads it, in the menu.</summary>
	static void MenuOwning(params int[] heroIds)
	{
		// Ownership is id + "hero_Evolve"; LoadData comes after it so the player info picks the
		// keys up.
		foreach (int id in heroIds) PlayerPrefs.SetInt(id + "hero_Evolve", 1);
		DataManager.playerInfo.LoadData();
		Engine.LoadScene(Recipes.Menu);
		TestEnv.Play("wait 1", "click TogglePanel.OnHeroClick", "wait 1");
	}

	static string Name(int heroId) { return HeroLiteReader.GetHeroName(heroId); }

	/// <summary>The heroes on the page: its name label, then the portraits of the slots from the left.</summary>
	static string Shown()
	{
		HeroPage page = Engine.Find<HeroPage>()[0];
		// Sorting by x gives the slots from left to right: the hero before, the current one, then
		// the hero after.
		return page.heroName.text + ": " + string.Join(" ", Engine.Find<HeroViewAnchor>()
			.OrderBy(a => a.transform.localPosition.x).Select(a => a.heroPic.GetComponent<UITexture>().mainTexture.name));
	}

	static string Expected(int heroId, params int[] slots)
	{
		return Name(heroId) + ": " + string.Join(" ", slots.Select(id => DataManager.playerInfo.GetHeroInfo(id).GetSpriteName()));
	}

	[Fact]
	public void TheSheetListsTheOwnedHeroesAndAClickOpensOneOnItsPage()
	{
		MenuOwning(0, 2, 5);
		Assert.Equal(3, Engine.Find<HeroSelectIcon>().Count(i => i.gameObject.activeInHierarchy));

		// Icon 1 is the second owned hero, hero 2.
		TestEnv.Play("click HeroSelectIcon[1].OnIconClick", "wait 1");
		HeroPage page = Engine.Find<HeroPage>()[0];
		Assert.Contains("heroPanel/heroName: " + Name(2), TestEnv.Screen());
		Assert.Contains("detailContent/biography: " + DataManager.GetTextByStringId(HeroLiteReader.Data[2]._introduceID), TestEnv.Screen());
		// The defence bar shows the hero's fifth table ability.
		Assert.Equal(HeroLiteReader.Data[2]._heroAbility[4], page.def.value);
		Assert.Equal(Expected(2, 0, 2, 5), Shown());

		TestEnv.Play("click HeroPage.OnSkillTabClick");
		Assert.Contains("skillContent/skillDesc: ", TestEnv.Screen());
		Assert.DoesNotContain("detailContent/", TestEnv.Screen());

		// Next from hero 2 shows hero 0, the one before it in id order.
		TestEnv.Play("click HeroPage.OnNextHeroClick", "wait 1");
		Assert.Equal(Expected(0, 5, 0, 2), Shown());
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Next (+1) slides the view right to the hero before, previous to the one after; both wrap round.</summary>
	[Fact]
	public void NextAndPreviousWrapRoundTheOwnedHeroes()
	{
		MenuOwning(0, 2, 5);
		TestEnv.Play("click HeroSelectIcon[0].OnIconClick", "wait 1");
		Assert.Equal(Expected(0, 5, 0, 2), Shown());

		// From hero 0, Next wraps to hero 5, the last owned; three Previous clicks then go all the
		// way round back to 5.
		TestEnv.Play("click HeroPage.OnNextHeroClick", "wait 1");
		Assert.Equal(Expected(5, 2, 5, 0), Shown());
		TestEnv.Play("click HeroPage.OnPreHeroClick", "wait 1", "click HeroPage.OnPreHeroClick", "wait 1",
			"click HeroPage.OnPreHeroClick", "wait 1");
		Assert.Equal(Expected(5, 2, 5, 0), Shown());
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A swipe past a third of half the screen moves one hero, a shorter one slides back; one hero stays.</summary>
	[Fact]
	public void ASwipeMovesOneHeroOnlyWhenLongEnough()
	{
		MenuOwning(0, 2, 5);
		TestEnv.Play("click HeroSelectIcon[0].OnIconClick", "wait 1");
		// A 100-pixel drag to the left slides back to hero 0; the 160-pixel drag below moves on to
		// hero 2, the hero after.
		TestEnv.Play("press DragViewControl 320 480", "drag DragViewControl 318 480", "drag DragViewControl 220 480",
			"release DragViewControl", "wait 1");
		Assert.Equal(Expected(0, 5, 0, 2), Shown());
		TestEnv.Play("press DragViewControl 320 480", "drag DragViewControl 318 480", "drag DragViewControl 160 480",
			"release DragViewControl", "wait 1");
		Assert.Equal(Expected(2, 0, 2, 5), Shown());

		TestEnv.NewGame();
		// With one hero owned, all three slots show it and a long drag to the right changes
		// nothing.
		MenuOwning(3);
		TestEnv.Play("click HeroSelectIcon.OnIconClick", "wait 1", "press DragViewControl 320 480",
			"drag DragViewControl 322 480", "drag DragViewControl 600 480", "release DragViewControl", "wait 1");
		Assert.Equal(Expected(3, 3, 3, 3), Shown());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BackAndEscapeReturnToTheSheetAndTheMagnifierShowsThePortraitAlone()
	{
		MenuOwning(0, 2);
		TestEnv.Play("click HeroSelectIcon.OnIconClick", "wait 1", "click HeroPage.OnHeroMagnifierClick");
		HeroPage page = Engine.Find<HeroPage>()[0];
		Assert.True(page.backgroundHeroPic.isActiveAndEnabled);
		Assert.Equal(DataManager.playerInfo.GetHeroInfo(0).GetSpriteName(), page.backgroundHeroPic.mainTexture.name);
		// While magnified, only the portrait shows and nothing from heroPage is on screen.
		Assert.DoesNotContain("heroPage", TestEnv.Screen());
		TestEnv.Play("click HeroPage.OnCloseHeroMagnifierClick");
		Assert.False(page.backgroundHeroPic.isActiveAndEnabled);

		// Escape and the back button both close the page and leave the sheet's two icons showing.
		TestEnv.Play("key Escape", "wait 1");
		Assert.False(page.gameObject.activeInHierarchy);
		Assert.Equal(2, Engine.Find<HeroSelectIcon>().Count(i => i.gameObject.activeInHierarchy));
		TestEnv.Play("click HeroSelectIcon.OnIconClick", "wait 1", "click HeroPage.OnBackBtnClick", "wait 1");
		Assert.Equal(2, Engine.Find<HeroSelectIcon>().Count(i => i.gameObject.activeInHierarchy));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnOwnedHerosAbilitiesAddTheTableTheKeptStrengthenAndTheEvolve()
	{
		// Hero 0 at evolve 2, with a kept strengthen of 3 on STR.
		PlayerPrefs.SetInt("0hero_Evolve", 2);
		PlayerPrefs.SetInt("0STRheroReal", 3);
		DataManager.playerInfo.LoadData();
		HeroInfo hero = DataManager.playerInfo.GetHeroInfo(0);
		// Each total is the table value, plus 3 on STR from the kept strengthen, plus the table
		// value again from the evolve: STR is 12 + 3 + 12 = 27.
		Assert.Equal(new[] { 10 + 10, 12 + 3 + 12, 9 + 9 }, new[] { hero.hero_VIT.hero_Final, hero.hero_STR.hero_Final, hero.hero_DEX.hero_Final });
		// Hero 1 is not owned, so its totals stay at 0.
		Assert.Equal(0, DataManager.playerInfo.GetHeroInfo(1).hero_DEX.hero_Final);
		Assert.Empty(Engine.Errors);
	}
}
