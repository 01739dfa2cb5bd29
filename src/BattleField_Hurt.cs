/*
 * Plays a hurt flash. Four sprites get random sprite names and random fade times scaled by fScale,
 * and a fifth tween plays a short unscaled fade. F7 through GMModel triggers it.
 */
using UnityEngine;

public class BattleField_Hurt : MonoBehaviour {
	
	public UISprite[] myUISprite = new UISprite[4];
	public TweenAlpha[] myTweenAlpha = new TweenAlpha[5];
	
	void Update(){
		if(GMModel.GetKeyDown(KeyCode.F7)){
			PlayHurt();
		}
	}
	
	public void PlayHurt(float fScale = 1f){
		for(int i=0;i<4;i++){
			// The int overload of Random.Range excludes 5, so the names use only digits 1 to 4.
			myUISprite[i].spriteName = "00" + Random.Range(1,5).ToString();
			myTweenAlpha[i].duration = Random.Range(0.5f,1.5f) * fScale;
			myTweenAlpha[i].ResetToBeginning();
			myTweenAlpha[i].PlayForward();
		}
		myTweenAlpha[4].duration = Random.Range(0.2f,0.3f);
		myTweenAlpha[4].ResetToBeginning();
		myTweenAlpha[4].PlayForward();
	}
}
