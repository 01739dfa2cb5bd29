/*
 * Loads the tab-separated stage table from the BattleField text resource into a static array
 * indexed by stage id, then answers lookups against it. ReadData must run before any getter and
 * sets _isReady only at its end; other components poll that flag before reading. Chapter math
 * treats each block of 25 consecutive stage ids as one chapter, and star totals multiply counts by
 * GameDefine.OneBattleStarCount.
 */
using UnityEngine;

public static class BattleFieldReader {
    /// <summary>
    /// Sized by GameDefine._maxDataBattleField; a row id at or beyond that size throws in ReadData,
    /// and ids with no row stay null.
    /// </summary>
    public static Data_BattleField_Define[] Data=new Data_BattleField_Define[GameDefine._maxDataBattleField];

	public static bool _isReady=false;	

	/// <summary>
	/// Counts parsed rows; GetBattleFieldData and GetChapterMaxCount treat valid ids as 0 to
	/// _totalBattleField-1.
	/// </summary>
	public static int _totalBattleField=0;
	private static int _maxGroupdId=0;
    
	public static void ReadData(){
		_totalBattleField=0;
		TextAsset files=(TextAsset)Resources.Load("GameData/BattleField",typeof(TextAsset));
		string[] lines=files.text.Split(new char[]{'\n'});
		
		char[] split=new char[]{'\t'};
		
		// Row 0 is the header; reading stops at the first empty line, so rows after a blank line
		// are never read.
		for(int i=1;i<lines.Length;i++){
			if(lines[i]==string.Empty){
				break;
			}
			else{
				// RemoveEmptyEntries drops empty cells, so every column must hold a value or the
				// later columns shift left.
				string[] tmpString=lines[i].Split(split,System.StringSplitOptions.RemoveEmptyEntries);
				int tmpId=System.Convert.ToInt32(tmpString[0]);
				Data[tmpId] = new Data_BattleField_Define();
				Data[tmpId]._id = tmpId;
				Data[tmpId]._mapName = tmpString[1];
				Data[tmpId]._nameStringID = System.Convert.ToInt32(tmpString[2]);
				Data[tmpId]._lv = System.Convert.ToInt32(tmpString[3]);
				// Percent columns become multipliers: 150 gives 1.5.
				Data[tmpId]._hpAdjust = 0.01f * System.Convert.ToInt32(tmpString[4]);
				Data[tmpId]._trapAtkAdjust = 0.01f * System.Convert.ToInt32(tmpString[5]);
				Data[tmpId]._monAtkAdjust = 0.01f * System.Convert.ToInt32(tmpString[6]);
				Data[tmpId]._atkSpeedAdjust = 0.01f * System.Convert.ToInt32(tmpString[7]);
				Data[tmpId]._defAdjust = 0.01f * System.Convert.ToInt32(tmpString[8]);
				Data[tmpId]._goldAdjust = 0.01f * System.Convert.ToInt32(tmpString[9]);
				// Any nonzero number gives true.
				Data[tmpId]._isAdventure = System.Convert.ToBoolean(System.Convert.ToInt32(tmpString[10]));
                
				Data[tmpId]._story_OP= System.Convert.ToInt32(tmpString[11]);
				Data[tmpId]._story_ED= System.Convert.ToInt32(tmpString[12]);
                
                Data[tmpId]._starCondition[0] = (EnumDefine.ThreeStarType)System.Convert.ToInt32(tmpString[13]);
                Data[tmpId]._starValue[0] = System.Convert.ToInt32(tmpString[14]);
                Data[tmpId]._starCondition[1] = (EnumDefine.ThreeStarType)System.Convert.ToInt32(tmpString[15]);
                Data[tmpId]._starValue[1] = System.Convert.ToInt32(tmpString[16]);
                Data[tmpId]._starCondition[2] = (EnumDefine.ThreeStarType)System.Convert.ToInt32(tmpString[17]);
                Data[tmpId]._starValue[2] = System.Convert.ToInt32(tmpString[18]);
				
				Data[tmpId]._groupId=System.Convert.ToInt32(tmpString[19]);
				Data[tmpId]._stageType=(EnumDefine.StageType)System.Convert.ToInt16(tmpString[20]);
				
				_totalBattleField++;

				if(Data[tmpId]._groupId>_maxGroupdId){
					_maxGroupdId=Data[tmpId]._groupId;
				}
			}
		}
		_isReady=true;
	}
	
	public static string GetData(int stageID){
		return Data[stageID]._mapName;
	}
	
	public static bool IsAdventure(int stageID){
		return Data[stageID]._isAdventure;
	}
	
	public static Data_BattleField_Define GetBattleFieldData(int stageID){
		// Out-of-range ids log an error and get a fresh default record instead of null.
		if(stageID<0 || stageID>=_totalBattleField){
			Debug.LogError(string.Format("GetBattleFieldData fail. stageID:{0}",stageID));
			return new Data_BattleField_Define();
		}
		else{
			return Data[stageID];	
		}
	}
	
	public static int GetMaxStar(){
		return _totalBattleField*GameDefine.OneBattleStarCount;
	}
	
	public static int GetChapterMaxStar(int chapterId){
		return GameDefine.OneChapterBattleCount*GameDefine.OneBattleStarCount;
	}

	public static int GetChapterLockStar(int chapterId){
		switch(chapterId){
			case 1:
				return 0;
			case 2:
				// Chapter 2 yields 65; chapter 1 and any unlisted id yield 0.
				return 25*3-10;
			case 3:
				return 135;
			case 4:
				return 205;
		}
		return 0;
	}
	
	public static int GetChapterMaxCount(){
		// Chapter of the last stage id: with 60 stages, id 59 gives chapter 3; with none, id -1
		// still gives 1.
		return GetChapterIdByStageId(_totalBattleField-1);
	}

	public static int GetChapterIdByStageId(int stageId){
		// Chapters are 1-based blocks of 25: ids 0-24 give 1, 25 gives 2, and a negative id such
		// as -3 floors to -1, is clamped to 0 and gives 1.
		double tmpF=System.Math.Floor(stageId/25.0);
		if(tmpF<0){
			tmpF=0;
		}
		tmpF++;
		int tmpInt=(int)tmpF;
		return tmpInt;
	}

	public static bool CheckStoryID(int battleFieldID,EnumDefine.BattleFieldState myBattleFieldState){
		if(myBattleFieldState==EnumDefine.BattleFieldState.Story_OP){
			// A story id of -1 counts as no story; a null row or any state other than Story_OP or
			// Story_ED returns false.
			if(Data[battleFieldID]!=null && Data[battleFieldID]._story_OP!=-1){
				return true;
			}
		}
		else if(myBattleFieldState==EnumDefine.BattleFieldState.Story_ED){
			if(Data[battleFieldID]!=null && Data[battleFieldID]._story_ED!=-1){
				return true;
			}
		}
		return false;
	}

	public static int GetMaxGroupId(){
		return _maxGroupdId;
	}
}
