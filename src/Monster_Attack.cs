/*
 * Runs a monster's attack cycle: a target marker is placed on a circle around the monster and a
 * color tween plays, its duration set from attack speed. A hero ball entering the marker's trigger
 * pauses the attack for 3 s; DoDamage applies damage through the battlefield, plays the monster's
 * Attack and rests 3 s. Both pauses end by calling PlayAttack again.
 */
using UnityEngine;
using System.Collections;

public class Monster_Attack : MonoBehaviour {
	
	public GameObject myTarget; 
	
	public Monster myMonster;
	
	public TweenScale myTweenScale;
	public TweenColor myTweenColor;
	
	public CircleCollider2D myCollllider;
	
	public TweenScale	stopScale;
	public TweenAlpha	stopAlpha;
	
	private int radius;
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable() {
		//Attack 半徑
		radius = (myMonster.myUISprite.width+myMonster.myUISprite.height)/4;
		
		float tmpScaleSize = radius*0.003f+0.5f;
		myTweenScale.from = new Vector3(tmpScaleSize,tmpScaleSize,1);
		
		tmpScaleSize += 0.2f;
		myTweenScale.to = new Vector3(tmpScaleSize,tmpScaleSize,1);
		
		// Outside battle the marker stays hidden until LoadData starts the cycle.
		if(BattleFieldHandler.myBattleField!=null) {
			if(BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Battle) {
				myCollllider.enabled = true;
				myTweenColor.gameObject.SetActive(true);
			
				radius = (myMonster.myUISprite.width+myMonster.myUISprite.height)/4;
				
				PlayAttack();
			} else myTweenColor.gameObject.SetActive(false);
		}
	}
	
	IEnumerator LoadData() {
		while (BattleFieldHandler.myBattleField.myState != EnumDefine.BattleFieldState.Battle)
			yield return new WaitForSeconds(0.1f);
		
		// Example: attack speed 5 gives a 2 s tween.
		myTweenColor.duration = 10/myMonster.myData._atkSpeed;
		myTweenColor.gameObject.SetActive(true);
		
		PlayAttack();
	}
	
	//進入點擊範圍
	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.tag=="Hero_Ball") {
			SendMessage("StopAttack");
		}
	}
	
	/// <summary>
	/// Plays the stop effect, then keeps the trigger and color tween off for 3 s before a new
	/// attack.
	/// </summary>
	IEnumerator StopAttack() {
		
		stopScale.ResetToBeginning();
		stopAlpha.ResetToBeginning();
		
		stopScale.PlayForward();
		stopAlpha.PlayForward();
		
		myCollllider.enabled = false;
		myTweenColor.enabled = false;
		
		yield return new WaitForSeconds(3);
		myCollllider.enabled = true;
		
		PlayAttack();
	}
	
	/// <summary>
	/// Rest after an attack lands: marker hidden and trigger off for 3 s.
	/// </summary>
	IEnumerator PlayRest() {
		myTweenColor.gameObject.SetActive(false);

		myCollllider.enabled = false;
		
		yield return new WaitForSeconds(3);

		myCollllider.enabled = true;
		myTweenColor.gameObject.SetActive(true);
		
		PlayAttack();
	}
		
	public void PlayAttack() {
		//亂數攻擊位置
		float tmpDegree = Random.Range(-45,225)*0.0174f;
		myTarget.transform.localPosition = new Vector3(radius*Mathf.Cos(tmpDegree),radius*Mathf.Sin(tmpDegree)+myMonster.myUISprite.height*0.5f,0);
		
		//attack
		myTweenColor.ResetToBeginning();
		myTweenColor.PlayForward();
		
		//stop
		stopScale.ResetToBeginning();
		stopAlpha.ResetToBeginning();
		
		// Played in reverse to undo the stop effect while the new attack runs.
		stopScale.PlayReverse();
		stopAlpha.PlayReverse();
	}
	
	public void DoDamage() {
		// Damage first, then the monster's attack animation, then the rest.
		BattleFieldHandler.myBattleField.MonsterDamage(myMonster);
		myMonster.Attack();
		SendMessage("PlayRest");
	}
}
