/*
 * Defines one hero-skill row and loads the GameData/Hero_Skill table into a static array indexed
 * by skill id. The getters turn a skill's row into an effect value or an upgrade cost for a given
 * level and report whether its group is treated as a percentage. All of them assume ReadData has
 * filled the slot for the id they receive.
 */
using UnityEngine;
using System;

//define data structure
public class Data_HeroSkill_Define
{
	public int 		    _id;
	public int			_groupID;
	public int 			_groupRank;
	public string 		_iconName;
	public string 		_name;
	public string		_description;

	/// <summary>
	/// Effect at level 1; GetEffect adds _levelEffect once for each level above 1.
	/// </summary>
	public int			_learnEffect;
	public int 		    _levelEffect;
	/// <summary>
	/// GetCost returns _firstCost at level 0; from level 1 on it uses _eachCost plus _levelCost for
	/// each level above 1.
	/// </summary>
	public int 			_firstCost;
	public int 			_eachCost;
	public int 			_levelCost;
}

public static class HeroSkillReader 
{
	public static Data_HeroSkill_Define[]       Data = new Data_HeroSkill_Define[GameDefine._maxDataHeroSkill] ;

	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Hero_Skill",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		// Starts at 1 to skip the header and stops at the first empty row.
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			// Ids must be below _maxDataHeroSkill (200); a repeated id replaces the earlier row.
			int tmp_id = Convert.ToInt32(item[0]);
			
			Data[tmp_id] = new Data_HeroSkill_Define();
			
			Data[tmp_id]._id = tmp_id;					//0
			Data[tmp_id]._groupID = Convert.ToInt32(item[1]);			//1
			Data[tmp_id]._groupRank = Convert.ToInt32(item[2]);			//2
			Data[tmp_id]._iconName = item[3];			//3
			Data[tmp_id]._name = item[4];			//4
			Data[tmp_id]._description = item[5];			//5
			Data[tmp_id]._learnEffect = Convert.ToInt32(item[6]);			//6
			Data[tmp_id]._levelEffect = Convert.ToInt32(item[7]);			//7
			Data[tmp_id]._firstCost = Convert.ToInt32(item[8]);			//8
			Data[tmp_id]._eachCost = Convert.ToInt32(item[9]);			//9
			Data[tmp_id]._levelCost = Convert.ToInt32(item[10]);			//10
		}
	}

	/// <summary>
	/// Level 0 gives 0; otherwise learn effect plus level effect times (lv - 1). With _learnEffect
	/// 10 and _levelEffect 5, level 3 gives 10 + 5 * 2 = 20.
	/// </summary>
	public static int GetEffect (int skillId,int lv)
	{
		int tmpEffuct;

		if(lv==0)
		{
			tmpEffuct = 0;
			return tmpEffuct;
		}

		tmpEffuct = Data [skillId]._learnEffect + Data [skillId]._levelEffect * (lv - 1);
		return tmpEffuct;

	}

	/// <summary>
	/// Decides by the skill's group id alone: the listed groups return true and every other group
	/// returns false, so a new percentage group needs its own case here.
	/// </summary>
	public static bool IsPercent (int _skillID)
	{
		switch(Data [_skillID]._groupID)
		{
		case 1:
		case 3:
		case 5:
		case 6:
		case 7:
		case 8:
		case 10:
		case 12:
		case 13:
		case 14:
		case 15:
		case 17:
		case 19:
			return true;
		}
		return false;
	}

	/// <summary>
	/// With _firstCost 100, _eachCost 50 and _levelCost 20, level 0 gives 100, level 1 gives 50 and
	/// level 3 gives 50 + 20 * 2 = 90.
	/// </summary>
	public static int GetCost (int skillId,int lv)
	{
		int tmpCost=0;
		
		if(lv==0)
		{
			tmpCost = Data [skillId]._firstCost;
		}
		else
		{
			tmpCost = Data [skillId]._eachCost + Data [skillId]._levelCost*(lv-1);
		}

		return tmpCost;
	}

	/// <summary>
	/// Reads the group id straight from the loaded row, so the id's slot must be filled.
	/// </summary>
	public static int GetGroup (int skillId)
	{
		return Data [skillId]._groupID;
	}

}
