/*
 * Loads GameData/String, the general id-to-text table, into a static array and serves texts by id
 * with "[j]" markers turned into line breaks.
 */
using UnityEngine;
using System;

//define data structure
public class Data_String_Define
{
	public int _id;
	public string _text;
}

public static class StringReader 
{
	//pkg-structure
	public static Data_String_Define[]  Data = new Data_String_Define[GameDefine._maxDataString] ;
	
	//pkg-function
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/String",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);

			// The id must be below _maxDataString (500); a repeated id overwrites the earlier
			// text.
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_String_Define();
			
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._text = item[1];
		}
	}

	/// <summary>
	/// Returns an empty string for an id at or above the limit or never loaded; the "[j]"
	/// replacement runs on every call and leaves the stored text unchanged.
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
