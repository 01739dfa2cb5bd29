/*
 * Keeps a four-slot battle team of hero IDs, where -1 marks an empty slot. Awake registers the
 * instance with BattleFieldHandler, and Start restores the slots from PlayerPrefs. In the pick-up
 * state, clicking an icon adds or removes a hero. SortData then compacts and orders the slots and
 * refreshes their head icons, team HP is recalculated, and the slots are saved.
 */
using UnityEngine;

public class BattleFieldChooseHero : MonoBehaviour
{
	public PickUp		myPickUp;
	public int[]		myHeros				= new int[4];
	public HeadIcon[]	myHeadIcon			= new HeadIcon[4];

	public BattleFieldChooseHero()
	{
	}

	void Awake()
	{
		BattleFieldHandler.myBattleFieldChooseHero = this;
	}

	void Start()
	{
		LoadData();
	}
	
	/// <summary>
	/// Toggles a hero. Because SortData keeps the empty slots last, a hero already on the team is
	/// found before any empty slot. Otherwise the first empty slot takes the hero.
	/// </summary>
	public void CheckNewHero(int targetID)
	{	
		int i = 0;
		for(i = 0; i < 4; i ++)
		{
			if(myHeros[i] == targetID)
			{
				myHeros[i] = -1;
				for(int j = 0; j < GameDefine._maxDataLiteHero; j ++)
				{
					if(myPickUp.myPick_HeadIcon[j] != null && myPickUp.myPick_HeadIcon[j].heroID == targetID)
					{
						myPickUp.myPick_HeadIcon[j].ChangeSelect(false);
					}
				}
				break;
			}
			else if(myHeros[i] == -1)
			{
				myHeros[i] = targetID;
				for(int j = 0; j < GameDefine._maxDataLiteHero; j ++)
				{
					if(myPickUp.myPick_HeadIcon[j] != null && myPickUp.myPick_HeadIcon[j].heroID == targetID)
					{
						myPickUp.myPick_HeadIcon[j].ChangeSelect(true);
					}
				}
				break;
			}
		}
		
		// The counter reaches 4 only when neither branch broke out: all four slots hold other
		// heroes, so a message is shown and nothing changes.
		if(i == 4)
		{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(13), false);		
		}
		SortData();
		BattleFieldHandler.myBattleField.CalculateTeamHp();
		SaveData();
	}
	
	public void HeadIconClick(HeadIcon tmpMyHeadIcon)
	{
		if(BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.PickUp)
		{
			CheckNewHero(tmpMyHeadIcon.heroID);
		}
		else if(BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.PreView)
		{
			BattleFieldHandler.myPreView.Switch();
		}
		else if(BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Battle)
		{
			// Deselects the icon of the previously selected slot before the clicked icon's slot
			// becomes the selected one.
			myHeadIcon[BattleFieldHandler.myBattleField.selectedHeroSlot].Select(false);
			BattleFieldHandler.myBattleField.selectedHeroSlot = tmpMyHeadIcon.myID;
			tmpMyHeadIcon.Select(true);
		}
	}
	
	
	/// <summary>
	/// Moves filled slots to the front in ascending ID order. For example, {7,-1,3,-1} becomes
	/// {3,-1,7,-1} and then {3,7,-1,-1}.
	/// </summary>
	public void SortData()
	{
		for(int i = 0; i < 4; i ++)
		{
			for(int j = i + 1; j < 4; j ++)
			{
				if(myHeros[j] == -1)
				{
					continue;
				}
				if(myHeros[i] == -1)
				{
					myHeros[i] = myHeros[j];
					myHeros[j] = -1;
				}
				else if(myHeros[j] < myHeros[i])
				{
					int k = myHeros[j];
					myHeros[j] = myHeros[i];
					myHeros[i] = k;
				}
			}
		}
		// Every icon is reloaded, and -1 clears it, so icons for slots that were emptied do not
		// keep stale heroes.
		for(int i = 0; i < 4; i ++)
		{
			if(myHeros[i] != -1)
				myHeadIcon[i].LoadData(myHeros[i]);
			else
				myHeadIcon[i].LoadData(-1);
		}
	}
	
	private void LoadData()
	{
		PlayerInfo tmpPlayerInfo = DataManager.playerInfo;
		for(int i = 0; i < 4; i ++)
		{
			// The keys are "myHeros" followed by the slot index, and a missing key reads as an
			// empty slot.
			myHeros[i] = PlayerPrefs.GetInt("myHeros"+i.ToString(),-1);
			if(myHeros[i] != -1)
			{
				HeroInfo tmpHeroInfo = tmpPlayerInfo.GetHeroInfo(myHeros[i]);
				// A stored hero whose evolve is 0 is dropped instead of shown.
				if(tmpHeroInfo.evolve != 0)
				{
					myHeadIcon[i].LoadData(myHeros[i]);
				}
				else
				{
					myHeros[i] = -1;
				}
			}
		}
		SortData();
		BattleFieldHandler.myBattleField.CalculateTeamHp();
	}
	
	public void SaveData()
	{
		for(int i = 0; i < 4; i ++)
		{
			PlayerPrefs.SetInt("myHeros"+i.ToString(),myHeros[i]);
		}
	}
	
	/// <summary>
	/// Sums the final HP of the filled slots and scales it by the player buff, truncating the
	/// result. For example, 1000 + 500 at 1.5 gives 2250.
	/// </summary>
	public int CalculateMaxHp()
	{
		PlayerInfo tmpPlayerInfo = DataManager.playerInfo;
		int tmpMaxHp = 0;
		if(myHeros[0] != -1)
		{
			tmpMaxHp += tmpPlayerInfo.GetHeroInfo(myHeros[0]).hero_Hp.hero_Hp_Final;
		}
		if(myHeros[1] != -1)
		{
			tmpMaxHp += tmpPlayerInfo.GetHeroInfo(myHeros[1]).hero_Hp.hero_Hp_Final;
		}
		if(myHeros[2] != -1)
		{
			tmpMaxHp += tmpPlayerInfo.GetHeroInfo(myHeros[2]).hero_Hp.hero_Hp_Final;
		}
		if(myHeros[3] != -1)
		{
			tmpMaxHp += tmpPlayerInfo.GetHeroInfo(myHeros[3]).hero_Hp.hero_Hp_Final;
		}
		tmpMaxHp = (int)(tmpMaxHp*BattleFieldHandler.myBattleField.PlayerBuffEffect);
		return tmpMaxHp;
	}
	
	public void CheckSuggestHeroTutorial()
	{
		int tmpHeroId = TutorialHandler.SuggestHeroTutorial();
		
		for(int i = 0; i < 4; i ++)
		{
			if(BattleFieldHandler.myBattleFieldChooseHero.myHeros[i] == tmpHeroId)
			{
				BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].myTutorial_Tip = NGUITools.AddChild(BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].gameObject, 
				                                     DataCenterHandler.myDataCenter.myTutorial_Tip.gameObject).GetComponent<Tutorial_Tip>();
				BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].myTutorial_Tip.TargetSwitch = BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].gameObject;
				// The tip ID is the suggested hero's ID plus 50.
				BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].myTutorial_Tip.tipID = tmpHeroId + 50;
				BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[i].myTutorial_Tip.isClickFinish = true;				
			}
		}
	}

}
