/*
 * Static battle state shared across scenes: references to scene components, plus the round, gold
 * and exp tallies that the result screens read and write. LoadLevel records the mode and stage,
 * then keeps or resets the rewards through LoadRoundReward. It then loads the scene that
 * BattleFieldReader returns for that stage. LoadAdjustGold depends on _earnGold and _pastGold
 * already being set for the round.
 */
using UnityEngine;

public static class BattleFieldHandler{
	public static BattleField myBattleField;
	public static BattleFieldChooseHero myBattleFieldChooseHero;
	public static JumpOut myJumpOut;
	public static MonsterContainer myMonsterContainer;
	public static ObjectContainer myObjectContainer;
	public static PreView myPreView;
	public static EarthQuake myEarthQuake;
	
	public static Lite_StageClear myLite_StageClear;
	public static Lite_BattleResult myLiteBattleResult;
	
	public static TouchDetect myTouchDetect = null;
	
	public static int _targetMapID = 0;
	
	public static bool _isStoryMode;
	
	public static int _winRound = 0;
	public static int _pastGold = 0;
	public static int _earnGold = 0;
	public static int _adjustGold = 0;
	public static int _totalTreasure = 0;
	public static int _earnExp = 0;
	public static int? _teamLeftHp;

	//Instance
	public static BallCreate myBallCreate = null;
	

	/// <summary>
	/// A next round raises the win count and keeps past gold and leftover HP; any other load clears
	/// them. This round's gold, adjustment, treasure and exp are cleared either way.
	/// </summary>
	static public void LoadRoundReward(bool isNextRound){
		if(isNextRound){
			_winRound++;
		}
		else{
			_winRound = 0;
			_pastGold = 0;
			_teamLeftHp = null;
		}
		_earnGold = 0;
		_adjustGold = 0;
		
		RemoveReviveReward();
	}

	static public void RemoveReviveReward(){
		_totalTreasure = 0;
		_earnExp = 0;
	}

	/// <summary>
	/// The win bonus is 40% of this round's gold per counted win, truncated: 2 wins and 100 earned
	/// give 80, and 0 wins give 0. The loss penalty is half of past plus earned gold: 100 and 50
	/// give 75.
	/// </summary>
	public static void LoadAdjustGold(bool isWin){
		if(isWin)
			_adjustGold = (int)(_winRound*0.4f*_earnGold);
		else
			_adjustGold = (int)((_earnGold + _pastGold)*0.5f);
	}

	static public void LoadLevel(int stageId, bool isStoryMode = true, bool isNextRound = false){
		_isStoryMode = isStoryMode;
		_targetMapID = stageId;
		LoadRoundReward(isNextRound);
		Application.LoadLevel(BattleFieldReader.GetData(_targetMapID));
	}
}
