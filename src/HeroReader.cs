/*
 * Loads the hero table from the GameData/Hero text asset into a static array indexed by hero id,
 * then answers lookups for skill ids, evolve costs and sprite names. ReadData must run before any
 * getter. The sprite getters also go through DataManager.playerInfo to find the hero's current
 * evolve level.
 */
using UnityEngine;
using System;

//Define
public static class HeroReader 
{
	//pkg-structure
	public static Data_Hero_Define[]    Data = new Data_Hero_Define[GameDefine._maxDataHero] ;
	
	//pkg-variable
	public static int                   totalHero = 0;
	
	//pkg-function

	public static void ReadData ()
	{
		// If the asset is absent, the cast gives null and the following text access throws.
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Hero",typeof(TextAsset));
		// Rows are split on the newline character only, so a row keeps any carriage return at its
		// end.
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		// Row 0 is the header and is skipped; reading stops at the first empty row, so rows after
		// a blank line are ignored.
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			// RemoveEmptyEntries drops empty cells, so a blank cell shifts every later column one
			// place left.
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			// The id column picks the slot: an id of 15 or more throws, and a repeated id replaces
			// the earlier row.
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_Hero_Define();
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._spriteName = item[1];
			Data[tmp_id]._titleString = item[2];
			Data[tmp_id]._nameString = item[3];
			Data[tmp_id]._element = EnumDefine.GetElement(item[4]);
			Data[tmp_id]._tallentID = Convert.ToInt32(item[5]);
			Data[tmp_id]._tallentIconName = item[6];
			Data[tmp_id]._tallentName = item[7];
			Data[tmp_id]._tallentDescription = item[8];
			Data[tmp_id]._vit = Convert.ToInt32(item[9]);
			Data[tmp_id]._str = Convert.ToInt32(item[10]);
			Data[tmp_id]._dex = Convert.ToInt32(item[11]);
			// Skill ids come from columns 12 through 21 when _maxHeroSkills is 10.
			for(int j=0 ; j<GameDefine._maxHeroSkills ; j++)
				Data[tmp_id]._skill[j] = Convert.ToInt32(item[12+j]);
			// Evolve costs follow the skills in columns 22 and 23.
			for(int j=0 ; j<GameDefine._maxEvolveTimes ; j++)
				Data[tmp_id]._evolveCost[j] = Convert.ToInt32(item[22+j]);
			
			// Ends as the index of the last row read, which equals the number of data rows; eight
			// rows after the header leave totalHero at 8.
			totalHero = i;
		}
	}
	
	public static int GetSkillID (int heroID,int skillSlot)
	{
		return Data[heroID]._skill[skillSlot];
	}
	
	/// <summary>
	/// evolve is 1-based: evolve 1 reads _evolveCost[0], evolve 2 reads _evolveCost[1], and
	/// anything above _maxEvolveTimes returns 0.
	/// </summary>
	public static int GetEvolveCost (int heroID,int evolve)
	{
		if(evolve>GameDefine._maxEvolveTimes)
			return 0;
		return Data [heroID]._evolveCost [evolve-1];
	}

	/// <summary>
	/// Looks the hero up in the player's saved data and appends its evolve level to the table
	/// sprite name, so a base name X at evolve 2 gives "X_2"; the table is indexed by the id stored
	/// in that HeroInfo.
	/// </summary>
	public static string GetEvolveSpriteName (int heroId)
	{
		PlayerInfo tmpInfo = DataManager.playerInfo;
		HeroInfo tmpHero = tmpInfo.GetHeroInfo (heroId);
		return Data [tmpHero.id]._spriteName + "_" + tmpHero.evolve;
	}

	/// <summary>
	/// Returns exactly what GetEvolveSpriteName returns for the same hero.
	/// </summary>
	public static string GetHeroBodySpriteName (int heroId)
	{
		return GetEvolveSpriteName(heroId);
	}
}
