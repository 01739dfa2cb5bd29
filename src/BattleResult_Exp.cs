/*
 * Animates the experience part of the battle result. Open activates the object, stores the
 * BattleResult and invokes Play by name. Play shows the current level and exp, counts up the
 * earned exp, and pours it into the bar with level-ups. It then commits the exp with AddExp and
 * sets isExpDone. Every wait also checks isSkip, so a skip jumps to the final values. Waits use
 * realtimeSinceStartup, so Time.timeScale does not stretch them.
 */
using UnityEngine;
using System.Collections;

public class BattleResult_Exp : MonoBehaviour {
	public TweenAlpha myTweenAlpha;
	public UILabel myLv;
	public UILabel myEarnExp;
	public TweenAlpha myEarnExp_TweenAlpha;
	public SlicedPercentageAdjuster myExpBar;
	public UILabel myTotalExp;
	public GameObject myOriginalLevelUp;
	
	private BattleResult myBattleResult;

	void Start(){
	}

	void Update(){
	}

	IEnumerator Play(){
		PlayerInfo playerInfo = DataManager.playerInfo;
	
		myTweenAlpha.gameObject.SetActive(true);
		myTweenAlpha.ResetToBeginning();
		myTweenAlpha.PlayForward();
		myTotalExp.text = playerInfo.playerExp.ToString() + " / " + playerInfo.playerMaxExp.ToString();
		myLv.text = "Lv." + playerInfo.playerLv.ToString();
		myExpBar.LoadData(playerInfo.GetExpPercent());
		float fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip){
			yield return null;
		}

		myEarnExp.gameObject.SetActive(true);
		myEarnExp_TweenAlpha.gameObject.SetActive(true);
		myEarnExp_TweenAlpha.ResetToBeginning();
		myEarnExp_TweenAlpha.PlayForward();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip){
			myEarnExp.text = ((int)(BattleFieldHandler._earnExp * (Time.realtimeSinceStartup-fStart) / 0.5f)).ToString();
			yield return null;
		}
		myEarnExp.text = BattleFieldHandler._earnExp.ToString();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip){
			yield return null;
		}
		
		int levelUp = 0;
		int expUsed = 0;
		fStart = Time.realtimeSinceStartup;
		// The fill lasts 0.2 s plus 1 s per full level of earned exp, measured against the current
		// level cap: 50 exp on a cap of 100 gives 0.7 s.
		float fWait = 0.2f+1f*BattleFieldHandler._earnExp/PlayerReader.GetMaxExp(playerInfo.playerLv);
		while(Time.realtimeSinceStartup < fStart + fWait && !myBattleResult.isSkip){
			// Shown exp is the stored exp, minus caps already passed, plus the time-interpolated
			// share of earned exp. When it passes the cap of the shown level, that cap is
			// subtracted, the level label steps up, the bar resets and a level-up effect is
			// spawned. This happens at most once per frame.
			if((int)(playerInfo.playerExp-expUsed+BattleFieldHandler._earnExp * (Time.realtimeSinceStartup-fStart) / fWait) > PlayerReader.GetMaxExp(playerInfo.playerLv+levelUp)){
				//Level Up
				expUsed += PlayerReader.GetMaxExp(playerInfo.playerLv+levelUp);
				levelUp++;
				myLv.text = "Lv." + (playerInfo.playerLv+levelUp).ToString();
				myTotalExp.text = "0 / " + PlayerReader.GetMaxExp(playerInfo.playerLv+levelUp).ToString();
				myExpBar.LoadData(0);
				NGUITools.AddChild(this.gameObject,myOriginalLevelUp);
			}

			// The earned label counts down while the bar fills.
			myEarnExp.text = ((int)(BattleFieldHandler._earnExp * (fWait-(Time.realtimeSinceStartup-fStart)) / fWait)).ToString();

			myTotalExp.text = ((int)(playerInfo.playerExp-expUsed+BattleFieldHandler._earnExp * (Time.realtimeSinceStartup-fStart) / fWait))
												+ " / " + PlayerReader.GetMaxExp(playerInfo.playerLv+levelUp).ToString();
			myExpBar.LoadData((playerInfo.playerExp-expUsed+BattleFieldHandler._earnExp * (Time.realtimeSinceStartup-fStart) / fWait) / PlayerReader.GetMaxExp(playerInfo.playerLv+levelUp));
			yield return null;
		}
		// The real exp is only added here, after the animation ends or is skipped. The display
		// above is computed only from the values read at the start, and the labels are then reset
		// to the stored results.
		playerInfo.AddExp(BattleFieldHandler._earnExp);

		myEarnExp.text = "0";
		myLv.text = "Lv." + playerInfo.playerLv.ToString();
		myTotalExp.text = playerInfo.playerExp + " / " + playerInfo.playerMaxExp;
		myExpBar.LoadData((float)playerInfo.playerExp / (float)playerInfo.playerMaxExp);
		
		myBattleResult.isExpDone = true;
	}
	
	public void Open(BattleResult tmpBattleResult){
		this.gameObject.SetActive(true);
		myBattleResult = tmpBattleResult;
		// Play is invoked by name, so myBattleResult must be set before it, since every wait reads
		// isSkip.
		SendMessage("Play");
	}
	
	public void Close(){
		myTweenAlpha.gameObject.SetActive(false);
		myEarnExp.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}
}
