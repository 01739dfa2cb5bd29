/*
 * Builds story scripts from two tab-separated assets, GameData/Story and then
 * GameData/Story_Other, into a static array indexed by story id, where each story holds parallel
 * per-line character ids and texts. Rows with the same story id add lines to one shared entry, and
 * a row in the second asset replaces the same story and line loaded from the first. isExist tells
 * callers whether a given story line has text.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Story_Define
{
	public int 					_storyID;
	/// <summary>
	/// Both arrays are indexed by dialog line; a line never loaded keeps null text, which isExist
	/// relies on.
	/// </summary>
	public int[]				_characterID = new int[GameDefine._maxDataDialog];
	public string[]				_text = new string[GameDefine._maxDataDialog];
}

public static class StoryReader 
{
	//reading
	public static Data_Story_Define[]		Data = new Data_Story_Define[GameDefine._maxDataStory] ;
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Story",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			int tmp_story = Convert.ToInt32(item[0]);
			
			// Created on the story's first row only, so later rows add lines to the same entry
			// instead of replacing it.
			if(Data[tmp_story]==null)
			{
				Data[tmp_story] = new Data_Story_Define();
				Data[tmp_story]._storyID = tmp_story;
			}

			int tmp_dialog = Convert.ToInt32(item[1]);
			
			// A negative line index registers the story without writing a line, so a row with -1
			// creates an empty story.
			if(tmp_dialog >= 0)
			{
				Data[tmp_story]._characterID[tmp_dialog] = Convert.ToInt32(item[2]);
				Data[tmp_story]._text        [tmp_dialog] = item[3];
			}
		}
		
		// Read after the first asset, so its rows take precedence where both set the same story
		// and line.
		TextAsset tmpAsset2 = (TextAsset) Resources.Load("GameData/Story_Other",typeof(TextAsset));
		string[] tmpLine2 = tmpAsset2.text.Split("\n"[0]);
		
		for(int i=1 ; i<tmpLine2.Length ; i++)
		{
			if(tmpLine2[i]==string.Empty)
				break;
			
			string[] item = tmpLine2[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			int tmp_story = Convert.ToInt32(item[0]);
			if(Data[tmp_story]==null)
			{
				Data[tmp_story] = new Data_Story_Define();
				Data[tmp_story]._storyID = tmp_story;
			}
			
			//get story_row
			int tmp_dialog = Convert.ToInt32(item[1]);

			// This pass has no line-index check, so every row here must carry a line index from 0
			// to _maxDataDialog - 1.
			Data[tmp_story]._characterID[tmp_dialog] = Convert.ToInt32(item[2]);
			Data[tmp_story]._text        [tmp_dialog] = item[3];
		}

	}

	/// <summary>
	/// True only when the story was loaded, dialogID is below _maxDataDialog and that line has
	/// text; storyID must lie within Data's bounds.
	/// </summary>
	public static bool isExist (int storyID,int dialogID)
	{
		if(Data[storyID]!=null 
		   && dialogID<GameDefine._maxDataDialog
		   && Data[storyID]._text[dialogID]!=null)
			return true;
		return false;
	}
}
