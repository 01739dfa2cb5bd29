/*
 * Keeps tutorial gating rows loaded from GameData/Tutorial together with each tutorial's progress
 * value, stored in PlayerPrefs under "TutorialValue" plus the id. ReadData builds the rows and
 * pulls their saved values. LoadData, SaveData and ResetData sweep all _maxDataTutorial slots.
 * CheckData decides from player level, last finished stage and the stored value whether a tutorial
 * is due, and SetData updates one value in memory and PlayerPrefs together.
 */
using UnityEngine;
using System;

//define data structure
public class Data_Tutorial_Define
{
	public int 					_id;
	public int 					_playerLvLimit;
	public int 					_storyStageLimit;
	public int 					_value;
}

public static class TutorialReader 
{
	public static Data_Tutorial_Define[]		Data = new Data_Tutorial_Define[GameDefine._maxDataTutorial] ;
	
	public static void ReadData ()
	{
		TextAsset tmpAsset = (TextAsset) Resources.Load("GameData/Tutorial",typeof(TextAsset));
		string[] tmpLine = tmpAsset.text.Split("\n"[0]);
		char[] tmpChar = {'\t'};
		
		for(int i=1 ; i<tmpLine.Length ; i++)
		{
			if(tmpLine[i]==string.Empty)
				break;
			
			string[] item = tmpLine[i].Split(tmpChar, StringSplitOptions.RemoveEmptyEntries);
			
			int tmp_id = Convert.ToInt32(item[0]);
			Data[tmp_id] = new Data_Tutorial_Define();
			
			Data[tmp_id]._id = tmp_id;
			Data[tmp_id]._playerLvLimit = Convert.ToInt32(item[1]);
			Data[tmp_id]._storyStageLimit = Convert.ToInt32(item[2]);
			// Starts from the saved value, or 0 when nothing has been saved for this id.
			Data[tmp_id]._value = PlayerPrefs.GetInt("TutorialValue"+tmp_id,0);
		}
	}

	/// <summary>
	/// Touches every slot up to _maxDataTutorial (100), so every slot must have been created by
	/// ReadData first or a null row throws.
	/// </summary>
	public static void LoadData()
	{
		for(int i=0 ; i<GameDefine._maxDataTutorial ; i++)
		{
			Data [i]._value =  PlayerPrefs.GetInt("TutorialValue"+ (i).ToString(),0);
		}
	}

	public static void SaveData()
	{
		for(int i=0 ; i<GameDefine._maxDataTutorial ; i++)
		{
			PlayerPrefs.SetInt("TutorialValue" + (i).ToString (), Data [i]._value);
		}
	}

	/// <summary>
	/// Clears memory only; PlayerPrefs keep the old values until SaveData runs, and CheckData reads
	/// PlayerPrefs, so it still sees them until then.
	/// </summary>
	public static void ResetData()
	{
		for(int i=0 ; i<GameDefine._maxDataTutorial ; i++)
		{
			Data [i]._value = 0;
		}
	}

	/// <summary>
	/// Passes only when DataCenterHandler._isReady is true or myDataCenter is null, the player
	/// level and last finished stage meet the row's limits, and the stored value is 0. With limits
	/// of level 5 and stage 3, a level 6 player whose last stage is 3 and whose value is 0 gets
	/// true.
	/// </summary>
	public static bool CheckData(int id)
	{
		PlayerInfo info = DataManager.playerInfo;
		if(DataCenterHandler._isReady || DataCenterHandler.myDataCenter == null)
		{
			if(info.playerLv >= Data [ id ]._playerLvLimit 
			   && info.GetLastFinishStage() >= Data [ id ]._storyStageLimit
			   && PlayerPrefs.GetInt ("TutorialValue" + id.ToString (),0) == 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Writes both copies at once, so later CheckData calls, which read PlayerPrefs, see the new
	/// value right away.
	/// </summary>
	public static void SetData (int id,int value)
	{
		Data [ id ]._value = value;
		PlayerPrefs.SetInt("TutorialValue"+ id.ToString(),value);
	}
}
