/*
 * Loads GameData/String_Hero, a table of id and text, into a static array and returns each text by
 * id with "[j]" replaced by a newline.
 */
using UnityEngine;
using System;

//define data structure
public class Data_StringHero_Define
{
	public int _id;
	public string _text;
}

public static class StringHeroReader 
{
	//pkg-structure
	public static Data_StringHero_Define[]  Data = new Data_StringHero_Define[GameDefine._maxDataStringHero] ;
	
	//pkg-function
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/String_Hero",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);

			// Each row needs an id below _maxDataStringHero (500) and a non-empty text column; a
			// repeated id replaces the earlier text.
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_StringHero_Define();
			
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._text = item[1];
		}
	}

	/// <summary>
	/// Ids at or above _maxDataString or with no loaded row give an empty string; otherwise each
	/// "[j]" becomes a newline, so "A[j]B" comes back as two lines.
	/// </summary>
	public static string GetData (int id)
	{
		if(id>=GameDefine._maxDataString || Data[id]==null)
			return string.Empty;
		
		string result;
		
		result = Data[id]._text;
		result = result.Replace( "[j]", '\n'.ToString() ); 
		return result;
	}
}
