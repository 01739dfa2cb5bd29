using UnityEngine;

/// <summary>
/// Story-mode hero gifts and the tutorial of each new hero: a hero that has joined must be put on
/// the team at the pick screen, and in battle a tip points at its slot until the slot is tapped.
/// </summary>
public static class TutorialHandler {

	// Heroes that join in story mode when the player does not own them yet, one row each:
	// {stage id, hero id, story after which the hero joins: 0 the opening, 1 the ending}.
	// A stage without an opening story still gives its opening hero.
	static readonly int[,] newHeroList = {
		{0, 0, 0},
		{0, 1, 1},
		{2, 2, 0},
		{3, 3, 0},
		{4, 4, 0},
		{7, 5, 0},
		{12, 6, 0},
		{17, 7, 0},
	};

	// A new hero's tutorial is row hero id + 50 of the tutorial table, the id its tip gets
	// (BattleFieldChooseHero.CheckSuggestHeroTutorial).
	const int newHeroTutorialStartId = 50;

	/// <summary>
	/// The hero the pick screen must put on the team: the first owned new hero whose tutorial is
	/// not done yet, or -1.
	/// </summary>
	public static int PickUpTutorial(){
		PlayerInfo playerInfo = DataManager.playerInfo;
		for(int i = 0; i < newHeroList.GetLength(0); i++){
			int heroId = newHeroList[i,1];
			if(playerInfo.GetHeroInfo(heroId).Owned() && TutorialReader.CheckData(heroId + newHeroTutorialStartId)){
				return heroId;
			}
		}
		return -1;
	}

	/// <summary>
	/// The hero whose slot gets the tip when the battle starts: the same hero the pick screen
	/// asked for, since its tutorial ends only when the tip is tapped.
	/// </summary>
	public static int SuggestHeroTutorial(){
		return PickUpTutorial();
	}

	/// <summary>
	/// The hero a stage gives, for the stage map's preview; the first row of the stage.
	/// </summary>
	public static bool TryGetNewHeroIdByStageId(int stageId, out int heroId){
		for(int i = 0; i < newHeroList.GetLength(0); i++){
			if(newHeroList[i,0] == stageId){
				heroId = newHeroList[i,1];
				return true;
			}
		}
		heroId = -1;
		return false;
	}

	public static void Story_OP_AddHero(){
		AddHero(0);
	}

	public static void Story_ED_AddHero(){
		AddHero(1);
	}

	/// <summary>
	/// No story outside battle gives a hero or starts a tutorial, so nothing follows one.
	/// </summary>
	public static void CheckStoryEnd_NotBattle(){
	}

	/// <summary>
	/// Shows the new-hero panel for the hero this stage gives after the given story, which also
	/// makes the hero owned. Heroes already owned are not given again.
	/// </summary>
	static void AddHero(int storyType){
		PlayerInfo playerInfo = DataManager.playerInfo;
		int stageId = BattleFieldHandler.myBattleField.battleFieldId;
		for(int i = 0; i < newHeroList.GetLength(0); i++){
			if(newHeroList[i,0] == stageId && newHeroList[i,2] == storyType && !playerInfo.GetHeroInfo(newHeroList[i,1]).Owned()){
				NewHero tmpNewHero = DataCenterHandler.myDataCenter.myNewHero.GetComponent<NewHero>();
				tmpNewHero.LoadData(newHeroList[i,1]);
				tmpNewHero.Open();
			}
		}
	}
}
