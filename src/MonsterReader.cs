/*
 * Defines a monster row and loads GameData/Monster into a static array indexed by monster id.
 * ReadData fills the id, name, sprite, boss flag, element and the _Input fields from the table
 * columns; the float fields from _hp to _exp are not set here and stay 0 after loading.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Monster_Define
{
	public int 					_id;
	public string 				_nameString;
	public string 				_spriteName;
	public bool					_isBoss;
	public EnumDefine.Element 	_element;
	/// <summary>
	/// The _Input fields hold the table's values as read, with attack speed already divided by 100.
	/// </summary>
	public int 					_InputHp;
	public int 					_InputAtk;
	public float 				_InputAtkSpeed;
	public int 					_InputDef;
	public int 					_InputGold;
	public int 					_InputExp;

	/// <summary>
	/// ReadData leaves these at their default of 0.
	/// </summary>
	public float 				_hp;
	public float 				_atk;
	public float				_atkSpeed;
	public float 				_def;
	public float 				_gold;
	public float 				_exp;
}

public static class MonsterReader 
{
	//reading
	public static Data_Monster_Define[]		Data = new Data_Monster_Define[GameDefine._maxDataMonster] ;
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Monster",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			// Ids must be below _maxDataMonster (150); a repeated id replaces the earlier row.
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_Monster_Define();
			
			Data[tmp_id]._id = tmp_id;						//0
			Data[tmp_id]._nameString = item[1];				//1
			Data[tmp_id]._spriteName = item[2];				//2
			// The column is read as an integer first, so 0 gives false, any other number gives
			// true, and text such as "true" throws FormatException.
			Data[tmp_id]._isBoss = Convert.ToBoolean(Convert.ToInt32(item[3]));					//3
			// An unrecognised element name is stored as Element.Error rather than stopping the
			// load.
			Data[tmp_id]._element = EnumDefine.GetElement(item[4]);					//4
			Data[tmp_id]._InputHp = Convert.ToInt32(item[5]);				//5
			Data[tmp_id]._InputAtk = Convert.ToInt32(item[6]);				//6
			// The column holds hundredths as a whole number: 150 becomes 1.5f, and a decimal such
			// as "1.5" throws.
			Data[tmp_id]._InputAtkSpeed = (Convert.ToInt32(item[7]) / 100.0f);		//7
			Data[tmp_id]._InputDef = Convert.ToInt32(item[8]);				//8
			Data[tmp_id]._InputGold = Convert.ToInt32(item[9]);				//9
			Data[tmp_id]._InputExp = Convert.ToInt32(item[10]);				//10
		}
	}
	
}
