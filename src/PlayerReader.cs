/*
 * Defines one player-level row and loads GameData/Player into a static array indexed by level,
 * holding an experience cap, a hero level-up cost and a skill cost per skill slot; the getters
 * read straight from that array once ReadData has run.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Player_Define
{
	public int _id;
	public int _maxExp;
	public int _heroLevelUpCost;

	/// <summary>
	/// Sized by GameDefine._maxHeroSkills and filled from column 3 onward, one column per entry.
	/// </summary>
	public int[] _skillCost = new int[GameDefine._maxHeroSkills];
}

public static class PlayerReader 
{
	//pkg-structure
	public static Data_Player_Define[]  Data = new Data_Player_Define[GameDefine._maxDataPlayer] ;
	
	//pkg-function
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Player",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			// The first column is the level and picks the slot; it must be below _maxDataPlayer
			// (100).
			int tmp_id = Convert.ToInt32(item[0]);
			
			Data[tmp_id] = new Data_Player_Define();
			
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._maxExp = Convert.ToInt32(item[1]);
			Data[tmp_id]._heroLevelUpCost = Convert.ToInt32(item[2]);
			for(int s=0 ; s<GameDefine._maxHeroSkills ; s++)
				Data[tmp_id]._skillCost[s] = Convert.ToInt32(item[3+s]);
		}
	}

	/// <summary>
	/// lv indexes the table directly, so that level's row must have been loaded.
	/// </summary>
	public static int GetMaxExp(int lv)
	{
		return Data [ lv ]._maxExp;
	}

	public static int GetHerolevelUpCost (int lv)
	{
		return Data [lv]._heroLevelUpCost;
	}

	/// <summary>
	/// Selects the row by lv, then uses skillID as a position in _skillCost, so skillID must be
	/// below GameDefine._maxHeroSkills.
	/// </summary>
	public static int GetHeroSkillCost (int skillID, int lv)
	{
		return Data [lv]._skillCost[skillID];
	}
}
