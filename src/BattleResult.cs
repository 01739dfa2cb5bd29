/*
 * Shows the end-of-battle result screen and then applies the player's choice. GameEnd clears the
 * panel, records win or loss in the battlefield state, freezes game time, shows the panel and
 * starts LoadData. LoadData plays the reveal in a fixed order on real time. It waits on the gold
 * and exp sub-panels, which get this instance and set isGoldDone or isExpDone when they finish.
 * BackToVillage, Revive and KeepFight settle gold, stage progress or gems, restore time scale, and
 * then close the panel or load another level.
 */
using UnityEngine;
using System.Collections;

public class BattleResult : MonoBehaviour {
	
	public TweenAlpha 				myMask;
	public UISprite 				myWinOrLose;
	public TweenPosition 			myWinOrLose_TweenPosition;
	public TweenScale 				myWinOrLose_TweenScale;
	public TweenAlpha 				myWinOrLose_TweenAlpha;
	
	/// <summary>
	/// Eight sprites take the win or lose radiance image; the four scale tweens run only after a
	/// loss.
	/// </summary>
	public UISprite[]			myLight = new UISprite[8];
	public TweenScale[] 		myLightScale = new TweenScale[4];
	
	public BattleResult_Gold	myBattleResult_Gold;
	public UILabel 				myTreasure;
	public TweenAlpha			myTreasure_TweenAlpha;
	public UILabel 				myGem;
	public TweenAlpha			myGem_TweenAlpha;
	public TweenAlpha			myLine;
	public BattleResult_Exp		myBattleResult_Exp;
	
	public TweenAlpha 			myBackToVillage;
	public TweenAlpha 			myRevive;
	public TweenAlpha 			myKeepFight;
	
	/// <summary>
	/// Set by any left click and cleared in Close. Only the waits after the gold panel check it, so
	/// it shortens the line, treasure count, second line pause and button pauses, but not the
	/// opening 1.5 s or the 0.2 s interval.
	/// </summary>
	public bool					isSkip = false;
	
	private bool				isWin = false;
	
	/// <summary>
	/// Released by the sub-panels through the reference passed to Open; each flag is reset just
	/// before its panel opens so an earlier run cannot release the wait.
	/// </summary>
	public bool					isGoldDone 	= false;
	public bool					isExpDone 	= false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			isSkip = true;
		}
	}
	
	public void GameEnd(bool tmpIsWin){
		
		// Resets isSkip and hides every sub-element first, so a repeated call starts from a blank
		// panel.
		Close();
		
		isWin = tmpIsWin;
		// Set BattleField State to BattleResult
		if(isWin){
			BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.BattleResultWin;
		}else{
			BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.BattleResultLose;
		}
		
		// Freezes gameplay; this is why every wait in LoadData measures Time.realtimeSinceStartup,
		// since scaled time no longer advances.
		Time.timeScale = 0;
		
		Open ();
		// Runs after Open, so the panel is already active when the LoadData coroutine starts.
		base.SendMessage("LoadData");
	}
	
	private IEnumerator LoadData(){
		
		SoundHandler.PauseBGMusic(true);
		
		if(isWin){
			SoundHandler.PlayShortMusic("0501_Win", 1f);
			myWinOrLose.spriteName = "Battle_Clearing_WinPic";
			for(int i = 0;i < 8;i++){
				myLight[i].spriteName = "Battle_Clearing_WinPic_Radiance";
				myLight[i].MakePixelPerfect();
			}
			
			// On a win the scale tweens are stopped and reset to unit scale, so the lights stay
			// still; on a loss they are re-enabled from whatever scale they hold.
			for(int i = 0;i < 4;i++){
				myLightScale[i].enabled = false;
				myLightScale[i].transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}else{
			SoundHandler.PlayShortMusic("0502_Lose", 1f);
			myWinOrLose.spriteName = "Battle_Clearing_LosePic";
			for(int i = 0;i < 8;i++){
				myLight[i].spriteName = "Battle_Clearing_LosePic_Radiance";
				myLight[i].MakePixelPerfect();
			}
			
			for(int i = 0;i < 4;i++){
				myLightScale[i].enabled = true;
			}
		}
		
		myMask.ResetToBeginning();
		myMask.PlayForward();
		
		myWinOrLose.MakePixelPerfect();
		
		// WinOrLose look up
		myWinOrLose_TweenPosition.ResetToBeginning();
		myWinOrLose_TweenPosition.PlayForward();
		myWinOrLose_TweenScale.ResetToBeginning();
		myWinOrLose_TweenScale.PlayForward();
		myWinOrLose_TweenAlpha.ResetToBeginning();
		myWinOrLose_TweenAlpha.PlayForward();
		
		float fStart = Time.realtimeSinceStartup;
		
		// Gives the headline tweens 1.5 real seconds to play; a click cannot cut this short.
		while(Time.realtimeSinceStartup < fStart + 1.5f){
			yield return null;
		}
		
		// Play Gold result
		isGoldDone = false;
		myBattleResult_Gold.Open(isWin, this);
		while(!isGoldDone){
			yield return null;
		}
		
		// Play Line
		myLine.gameObject.SetActive(true);
		myLine.ResetToBeginning();
		myLine.PlayForward();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < (fStart + 0.2f) && !isSkip){
			yield return null;
		}
		
		// Play Treasure result
		myTreasure.gameObject.SetActive(true);
		myTreasure_TweenAlpha.ResetToBeginning();
		myTreasure_TweenAlpha.PlayForward();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < (fStart + 0.5f) && !isSkip){
			// Counts up linearly over 0.5 s. With 40 treasures, at 0.25 s the label shows X20; the
			// int cast truncates.
			myTreasure.text = "X" + (int)(BattleFieldHandler._totalTreasure * (Time.realtimeSinceStartup - fStart) / 0.5f);
			yield return null;
		}
		// Writes the exact total after the loop, covering a skip or a last frame that fell short.
		myTreasure.text = "X" + BattleFieldHandler._totalTreasure;
		
		// Play interval time
		fStart = Time.realtimeSinceStartup;
		// This fixed pause ignores isSkip.
		while(Time.realtimeSinceStartup < (fStart + 0.2f)){
			yield return null;
		}
		
		// Play All Line
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < (fStart + 0.2f) && !isSkip){
			yield return null;
		}
		
		// Play Exp result
		isExpDone = false;
		myBattleResult_Exp.Open(this);
		while(!isExpDone){
			yield return null;
		}
		
		// Play Back, Revive and KeepFight
		myBackToVillage.gameObject.SetActive(true);
		myBackToVillage.ResetToBeginning();
		myBackToVillage.PlayForward();
		// Back to village is always offered; a win adds continue and a loss adds revive.
		if(isWin){
			myKeepFight.gameObject.SetActive(true);
			myKeepFight.ResetToBeginning();
			myKeepFight.PlayForward();
		}else{
			myRevive.gameObject.SetActive(true);
			myRevive.ResetToBeginning();
			myRevive.PlayForward();
		}
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < (fStart + 0.2f) && !isSkip){
			yield return null;
		}
	}
	
	public void Open(){
		gameObject.SetActive(true);
	}
	
	public void Close(){
		
		isSkip = false;
		
		myTreasure.gameObject.SetActive(false);
		myGem.gameObject.SetActive(false);
		myLine.gameObject.SetActive(false);
		myBackToVillage.gameObject.SetActive(false);
		myRevive.gameObject.SetActive(false);
		myKeepFight.gameObject.SetActive(false);
		
		gameObject.SetActive(false);
		
		myBattleResult_Gold.Close();
		myBattleResult_Exp.Close();
	}
	
	public void BackToVillage(){
		
		PlayerInfo playerInfo = DataManager.playerInfo;
		
		if(isWin){
			
			
			// After a win the adjust gold is added; after a loss it is subtracted.
			playerInfo.AddGold(BattleFieldHandler._pastGold + BattleFieldHandler._earnGold + BattleFieldHandler._adjustGold);
			if(BattleFieldHandler._isStoryMode){
				int 		stagePlaying 	= BattleFieldHandler.myBattleField.battleFieldId;
				playerInfo.FinishStage(stagePlaying, ThreeStarHandler.myThreeStarSystem.isReachedList);
			}else{
				// Range(0, 100) gives 0–99, so >= 66 hits 34 values (34%). The loss branch below,
				// >= 33, hits 67 values (67%) in adventure mode.
				if(Random.Range(0, 100) >= 66){
					playerInfo.AddAdventureLevel(1);
				}
			}
		}else{
			
			playerInfo.AddGold(BattleFieldHandler._pastGold + BattleFieldHandler._earnGold - BattleFieldHandler._adjustGold);
			if(!BattleFieldHandler._isStoryMode){
				if(Random.Range(0, 100) >= 33){
					playerInfo.ReduceAdventureLevel(1);
				}
			}
		}
		
		playerInfo.SaveData();
		
		// Restores normal time before closing, undoing the freeze from GameEnd.
		Time.timeScale = 1;
		Close();
	}
	
	public void Revive(){
		PlayerInfo playerInfo = DataManager.playerInfo;
		// Costs 5 gems. With fewer gems, message 26 is shown and the panel stays open with time
		// frozen.
		if(playerInfo.playerGem >= 5){
			playerInfo.ReduceGem(5);
			BattleFieldHandler.myBattleField.BattleRevive();
			BattleFieldHandler.myBattleField.myState = EnumDefine.BattleFieldState.Battle;
			
			Time.timeScale = 1;
			
			BattleFieldHandler.RemoveReviveReward();
			
			Close();
			// Resumes the music paused in LoadData; the other exits in this class do not resume
			// it.
			SoundHandler.PauseBGMusic(false);
		}else{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(26), false);
		}
	}
	
	public void KeepFight(){
		PlayerInfo playerInfo = DataManager.playerInfo;
		
		BattleFieldHandler.myBattleField.BattleContinue();
		
		// This round's gold is folded into _pastGold before the next stage loads, and leaves the
		// round's own fields so that BackToVillage does not count it again.
		BattleFieldHandler._pastGold 		+= BattleFieldHandler._earnGold + BattleFieldHandler._adjustGold;
		BattleFieldHandler._earnGold 		= BattleFieldHandler._adjustGold = 0;
		
		if(BattleFieldHandler._isStoryMode){
			// Save Finish Stage Reward
			int 	stagePlaying = BattleFieldHandler.myBattleField.battleFieldId;
			playerInfo.FinishStage(stagePlaying, ThreeStarHandler.myThreeStarSystem.isReachedList);
			
			int nextStage 	= playerInfo.GetNextStageId(stagePlaying);
			// A next id at or past _totalBattleField means no story stage remains. Message 5 is
			// shown and BackToVillage runs, which credits only _pastGold because the round fields
			// were zeroed above.
			if(nextStage < BattleFieldReader._totalBattleField){
				
				BattleFieldHandler._isStoryMode 	= true;
				BattleFieldHandler._targetMapID 	= nextStage;
				BattleFieldHandler.LoadRoundReward(true);
				
				Time.timeScale = 1;
				playerInfo.SaveData();
				Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
			}else{
				SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(5), false);
				Time.timeScale = 1;
				BackToVillage();
			}
		}else{
			bool noStageFound = true;
			// The 34% level gain happens before any stage is searched for.
			if(Random.Range(0, 100) >= 66){
				playerInfo.AddAdventureLevel(1);
			}
			
			// Picks a random start below the last finished stage and scans upward, then wraps to
			// 0..random-1. For example, with last = 10, random = 6 and adventure stages 2 and 4,
			// 6–9 fail and 2 is loaded. If the last finished stage is 0, random is 0 and neither
			// loop runs.
			int random = Random.Range(0, playerInfo.GetLastFinishStage());
			for(int i = 0;random + i < playerInfo.GetLastFinishStage();i++){
				if(BattleFieldReader.IsAdventure(random + i)){
					BattleFieldHandler._isStoryMode 	= false;
					BattleFieldHandler._targetMapID 	= random + i;
					BattleFieldHandler.LoadRoundReward(true);
					Time.timeScale 	= 1;
					noStageFound 	= false;
					
					playerInfo.SaveData();
					Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
					break;
				}
			}
			
			if(noStageFound){
				for(int i = 0;i < random;i++){
					if(BattleFieldReader.IsAdventure(i)){
						BattleFieldHandler._isStoryMode 	= false;
						BattleFieldHandler._targetMapID 	= i;
						BattleFieldHandler.LoadRoundReward(true);
						Time.timeScale 	= 1;
						noStageFound 	= false;
						
						playerInfo.SaveData();
						Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
						break;
					}
				}
			}
			
			// Message 10 is shown when no adventure stage is found. The panel stays open with time
			// frozen, although BattleContinue and the gold folding have already run.
			if(noStageFound){
				SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(10), false);
			}
		}
	}
}
