/*
 * Defines a trap row and loads GameData/Trap into a static array indexed by trap id, turning the
 * whole-number drop rate column into a fraction.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Trap_Define
{
	public int _id;
	public string _trapName;
	public int _hp;
	public int _atk;
	public float _dropRate;
	public int _gold;
}

public static class TrapReader
{
	//reading
	public static Data_Trap_Define[]		Data = new Data_Trap_Define[GameDefine._maxDataTrap] ;
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Trap",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);

			// Ids must be below _maxDataTrap (20); a repeated id replaces the earlier row.
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_Trap_Define();
			
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._trapName = item[1];
			Data[tmp_id]._hp = Convert.ToInt32(item[2]);
			Data[tmp_id]._atk = Convert.ToInt32(item[3]);
			// The column is a whole-number percentage: 25 becomes 0.25f, and a decimal entry
			// throws FormatException.
			Data[tmp_id]._dropRate = ( Convert.ToInt32(item[4])) / 100.0f ;
			Data[tmp_id]._gold = Convert.ToInt32(item[5]);
		}
	}
}
