/*
 * Animates the gold part of the battle result in stages. Past gold and this round's gold are
 * counted up first. Then a win bonus or loss penalty from BattleFieldHandler.LoadAdjustGold is
 * counted up. Each amount is then drained into a running total, the three labels fade out and the
 * total slides with a position tween before isGoldDone is set on the shared BattleResult. Open
 * must store the BattleResult first, since every wait reads its isSkip flag; a skip ends each wait
 * at once and leaves the final values shown.
 */
using UnityEngine;
using System.Collections;

public class BattleResult_Gold : MonoBehaviour {
	public TweenAlpha myGold_TweenAlpha;
	public UILabel myPast_UILabel;
	public TweenAlpha myPast_TweenAlpha;
	public UILabel myThisTime_UILabel;
	public TweenAlpha myThisTime_TweenAlpha;
	public UILabel myWin_UILabel; 
	public TweenAlpha myWin_TweenAlpha;
	public UILabel myLose_UILabel;
	public TweenAlpha myLose_TweenAlpha;
	public UILabel myTotal_UILabel;
	public TweenAlpha myTotal_TweenAlpha;
	public TweenPosition myTotal_TweenPosition;
	
	private BattleResult myBattleResult;
	
	void Start () {
	}

	IEnumerator Play(bool isWin){
		myGold_TweenAlpha.gameObject.SetActive(true);
		myGold_TweenAlpha.ResetToBeginning();
		myGold_TweenAlpha.PlayForward();

		myPast_UILabel.gameObject.SetActive(true);
		myPast_TweenAlpha.ResetToBeginning();
		myPast_TweenAlpha.PlayForward();
		float fStart = Time.realtimeSinceStartup;
		// A zero amount skips its count-up, and the next line writes the final value either way.
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip && BattleFieldHandler._pastGold != 0){
			myPast_UILabel.text = ((int)(BattleFieldHandler._pastGold * (Time.realtimeSinceStartup-fStart) / 0.5f)).ToString();
			yield return null;
		}
		myPast_UILabel.text = BattleFieldHandler._pastGold.ToString();
		fStart = Time.realtimeSinceStartup;
		// 0.2 s pause between stages.
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		
		myThisTime_UILabel.gameObject.SetActive(true);
		myThisTime_TweenAlpha.ResetToBeginning();
		myThisTime_TweenAlpha.PlayForward();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip && BattleFieldHandler._earnGold != 0){
			myThisTime_UILabel.text = ((int)(BattleFieldHandler._earnGold * (Time.realtimeSinceStartup-fStart) / 0.5f)).ToString();
			yield return null;
		}
		myThisTime_UILabel.text = BattleFieldHandler._earnGold.ToString();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		
		if(isWin){
			myWin_UILabel.gameObject.SetActive(true);
			myWin_TweenAlpha.ResetToBeginning();
			myWin_TweenAlpha.PlayForward();
		}
		else{
			myLose_UILabel.gameObject.SetActive(true);
			myLose_TweenAlpha.ResetToBeginning();
			myLose_TweenAlpha.PlayForward();
		}
		// Computed only once past and earned gold are on screen. It writes the shared _adjustGold
		// that the rest of this method and the total use.
		BattleFieldHandler.LoadAdjustGold(isWin);
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.5f && !myBattleResult.isSkip && BattleFieldHandler._adjustGold != 0){
			if(isWin){
				myWin_UILabel.text = ((int)(BattleFieldHandler._adjustGold * (Time.realtimeSinceStartup-fStart) / 0.5f)).ToString();
			}
			else{
				// _adjustGold stays positive; a loss is shown only through the minus sign here.
				myLose_UILabel.text = "-" + ((int)(BattleFieldHandler._adjustGold * (Time.realtimeSinceStartup-fStart) / 0.5f)).ToString();
			}
			yield return null;
		}
		if(isWin){
			myWin_UILabel.text = BattleFieldHandler._adjustGold.ToString();
		}
		else{
			myLose_UILabel.text = "-" + BattleFieldHandler._adjustGold.ToString();
		}
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		
		myTotal_UILabel.gameObject.SetActive(true);
		// The position tween is only reset now; it plays at the end.
		myTotal_TweenPosition.ResetToBeginning();
		myTotal_TweenAlpha.ResetToBeginning();
		myTotal_TweenAlpha.PlayForward();
		myTotal_UILabel.text = "0";
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		fStart = Time.realtimeSinceStartup;
		// tmpTime is real time pushed forward by skipTime. Inside a phase whose amount is zero,
		// each frame adds one second, which carries tmpTime past that one-second phase on the next
		// frame, so empty phases pass almost at once.
		float skipTime = 0;
		float tmpTime = Time.realtimeSinceStartup;
		// Timeline is 1 s draining past gold, a 0.2 s hold, 1 s draining earned gold, a 0.2 s
		// hold, then 1 s draining the adjustment: 3.4 s in all. The condition sees the tmpTime
		// from the previous frame.
		while(tmpTime < fStart + 1f + 0.2f + 1f+0.2f + 1f && !myBattleResult.isSkip){
			tmpTime = Time.realtimeSinceStartup + skipTime;
			
			//1st
			if(tmpTime < fStart + 1f){
				if(BattleFieldHandler._pastGold == 0)	
					skipTime++;
				
				// Past gold 300 at 0.25 s shows 225 left and 75 in the total.
				myPast_UILabel.text = ((int)(BattleFieldHandler._pastGold * (1f-(tmpTime-fStart)))).ToString();
				myTotal_UILabel.text = ((int)(BattleFieldHandler._pastGold * (tmpTime-fStart))).ToString();
			}
			//Nothing
			else if(tmpTime < fStart + 1f + 0.2f){
				myPast_UILabel.text = "0";
				myTotal_UILabel.text = BattleFieldHandler._pastGold.ToString();
			}
			//2nd
			else if(tmpTime < fStart + 1f + 0.2f + 1f){
				if(BattleFieldHandler._earnGold == 0)
					skipTime++;
				
				myThisTime_UILabel.text = ((int)(BattleFieldHandler._earnGold * (1-(tmpTime-fStart-1f-0.2f)))).ToString();
				myTotal_UILabel.text = ((int)(BattleFieldHandler._pastGold + BattleFieldHandler._earnGold * (tmpTime-fStart-1f-0.2f))).ToString();
			}
			//Nothing
			else if(tmpTime < fStart + 1f + 0.2f + 1f+0.2f){
				myThisTime_UILabel.text = "0";
				myTotal_UILabel.text = (BattleFieldHandler._pastGold + BattleFieldHandler._earnGold).ToString();
			}
			//3rd
			else if(tmpTime < fStart + 1f + 0.2f + 1f+0.2f + 1f){
				if(BattleFieldHandler._adjustGold == 0)
					skipTime++;
				
				if(isWin){
					// 1f+0.2f+1.2f is 2.4 s, the start of the third phase, so this goes from 0 to
					// 1 across it.
					myWin_UILabel.text = ((int)(BattleFieldHandler._adjustGold * (1-(tmpTime-fStart-1f-0.2f-1.2f)))).ToString();
					myTotal_UILabel.text = ((int)(BattleFieldHandler._pastGold + BattleFieldHandler._earnGold + BattleFieldHandler._adjustGold * (tmpTime-fStart-1f-0.2f-1.2f))).ToString();
				}
				else{
					myLose_UILabel.text = "-" + ((int)(BattleFieldHandler._adjustGold * (1-(tmpTime-fStart-1f-0.2f-1.2f)))).ToString();
					// On a loss the running total falls by the penalty share.
					myTotal_UILabel.text = ((int)(BattleFieldHandler._pastGold + BattleFieldHandler._earnGold - BattleFieldHandler._adjustGold * (tmpTime-fStart-1f-0.2f-1.2f))).ToString();
				}
			}
			
			yield return null;
		}
		// Final totals after the loop or a skip. A win with 100 past, 50 earned and a bonus of 40
		// shows 190; a loss with the same gold and a penalty of 75 shows 75.
		myWin_UILabel.text = "0";
		myLose_UILabel.text = "-0";
		if(isWin){
			myTotal_UILabel.text = (BattleFieldHandler._pastGold + BattleFieldHandler._earnGold + BattleFieldHandler._adjustGold).ToString();
		}
		else{
			myTotal_UILabel.text = (BattleFieldHandler._pastGold + BattleFieldHandler._earnGold - BattleFieldHandler._adjustGold).ToString();
		}
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		//reverse
		myPast_TweenAlpha.PlayReverse();
		myThisTime_TweenAlpha.PlayReverse();
		if(isWin)
			myWin_TweenAlpha.PlayReverse();
		else
			myLose_TweenAlpha.PlayReverse();
		
		// The three stage labels fade in reverse while the total slides; a last 0.2 s wait follows
		// before completion is flagged.
		myTotal_TweenPosition.PlayForward();
		fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + 0.2f && !myBattleResult.isSkip){
			yield return null;
		}
		
		myBattleResult.isGoldDone = true;
	}
	
	public void Open(bool isWin, BattleResult tmpBattleResult){
		this.gameObject.SetActive(true);
		myBattleResult = tmpBattleResult;
		// isWin reaches Play as the single argument of SendMessage.
		SendMessage("Play",isWin);
	}
	
	/// <summary>
	/// All stage labels are hidden so a reopen starts blank; Play reactivates each one as it
	/// reaches that stage.
	/// </summary>
	public void Close(){
		myGold_TweenAlpha.gameObject.SetActive(false);
		myPast_UILabel.gameObject.SetActive(false);
		myThisTime_UILabel.gameObject.SetActive(false);
		myWin_UILabel.gameObject.SetActive(false);
		myLose_UILabel.gameObject.SetActive(false);
		myTotal_UILabel.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}
}
