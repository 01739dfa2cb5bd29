/*
 * Drives one battlefield monster: it waits for the battlefield to be ready, copies its stats from
 * MonsterReader scaled by the battlefield's adjust factors, keeps its sprite, shadow and hp bar in
 * step, and takes hits from hero balls. Each hit lowers hp and passes life steal and gold to the
 * battlefield. At zero hp Die opens the chained monsters, notifies targets and, for a boss or
 * forced boss, starts the battlefield's game end. Bosses show hp on the shared battlefield panel
 * instead of their own bar. Monster_Move toggles this monster's collider through SetInvincible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class Monster : MonoBehaviour {
	
	/// <summary>
	/// Index into MonsterReader.Data; only LoadEditorData checks it against
	/// GameDefine._maxDataMonster.
	/// </summary>
	public int id;

	/// <summary>
	/// Current stats, lowered by hits; its hp divided by myMaxData hp gives the bar fill.
	/// </summary>
	public Data_Monster_Define myData		= new Data_Monster_Define();
	/// <summary>
	/// Full stats after battlefield scaling; LoadData fills only its combat and reward fields.
	/// </summary>
	public Data_Monster_Define myMaxData	= new Data_Monster_Define();
		
	public Monster_Move myMonster_Move;
	
	public UISprite myUISprite;
	public UISprite myShadow;
	public BoxCollider2D myBoxCollider2D;
	
	public Monster_Attack myMonster_Attack;
	
	public UISprite myHpBar;
	
	public TweenPosition myTweenPosition;
	
	public GameObject originalHeroDamage;
	
	public TweenScale myAttackTweenScale;
	public TweenRotation myAttackTweenRotation;
	public TweenPosition myAttackTweenPosition;
	public TweenAlpha myAttackTweenAlpha;
	
	public ParticleSystem originalAtk_Normal;
	public ParticleSystem originalAtk_Critical;
	public ParticleSystem originalKill_Normal;
	public ParticleSystem originalKill_Boss;
	public GameObject originalPlayerExpEarned;
	
	/// <summary>
	/// Monsters that Die opens; with isNext set they stay hidden until then.
	/// </summary>
	public Monster myNextMonster;
	public Monster[] myNextMonsters;
	
	/// <summary>
	/// Each non-null entry is sent Switch with this monster's gameObject when it dies.
	/// </summary>
	public GameObject[] myTargets;
	
	/// <summary>
	/// Marks a monster that starts hidden and is revealed through Open by another monster's Die.
	/// </summary>
	public bool isNext = false;
	
	/// <summary>
	/// Treats a normal monster as the stage's final enemy: it sets the kill-all win condition,
	/// enlarges the hp bar and ends the game when it dies.
	/// </summary>
	public bool isForceToBoss = false;
	
	/// <summary>
	/// Set the first time a boss falls below 30% hp, so the soon-win music starts only once.
	/// </summary>
	private bool isSoonWin = false;
	
	IEnumerator Start () {
		// The component also runs in edit mode, so battle setup is skipped there; polling every
		// 0.1 s waits for the battlefield before LoadData reads its adjust factors.
		if(Application.isPlaying) {
			while (!BattleFieldHandler.myBattleField.isReady) yield return new WaitForSeconds(0.1f);
			
			LoadData();
			
			transform.parent = BattleFieldHandler.myMonsterContainer.transform;
			
			if(myData._isBoss) {
				SoundHandler.PlayBGMusic("Battle_Boss",0.3f);
				if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.winCondition = EnumDefine.ThreeStar.KillBoss;
			}
			else if(isForceToBoss) {
				if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.winCondition = EnumDefine.ThreeStar.KillAllMonster;
				myHpBar.transform.localScale = new Vector3(2f,1.5f,1f);
			}
			
			//Monster_Attack
			myMonster_Attack.SendMessage("LoadData");
			
			// LoadData has already shown the boss panel for a boss, so a hidden follow-up monster
			// hides it again until Open.
			if(isNext) {
				gameObject.SetActive(false);
				if(myData._isBoss||isForceToBoss)
					BattleFieldHandler.myBattleField.bossHp.gameObject.SetActive(false);
			}
		}
	}
	
	void Update () {
		
		//Sorting Object
		myUISprite.depth	= (int)(4000+GameDefine._screenHeight/2-transform.localPosition.y);
		
		// The shadow shrinks as the sprite rises above the monster's origin: at y = 200 it is half
		// size, at y = 400 it vanishes.
		float tmpShadowScale = 1-myUISprite.transform.localPosition.y/400;
		myShadow.transform.localScale = new Vector3(tmpShadowScale,tmpShadowScale,1);
		
		// The 2000 offset keeps the shadow drawn behind the sprite.
		myShadow.depth = myUISprite.depth-2000;
		
		// Plays Attack directly, without going through Monster_Attack.
		if(GMModel.GetKeyDown(KeyCode.F2)) Attack();
	}
	
	/// <summary>
	/// Editor preview: sizes sprite, shadow and collider from the table entry without touching
	/// stats or the battlefield.
	/// </summary>
	public void LoadEditorData() {
		MonsterReader.ReadData();
		if(id>=GameDefine._maxDataMonster || MonsterReader.Data[id]==null) { Debug.LogWarning("Hero ID error"); return; }
		//Info
		myUISprite.spriteName = MonsterReader.Data[id]._spriteName;
		myShadow.spriteName = MonsterReader.Data[id]._spriteName;
		
		myUISprite.MakePixelPerfect();
		
		// The shadow keeps the sprite width at 30% of its height.
		myShadow.SetDimensions(myUISprite.width,(int)(myUISprite.height*0.3f));
		
		// The collider covers 80% of the width and half the height, shifted up by a quarter of the
		// height.
		myBoxCollider2D.size = new Vector2((int)(myUISprite.width*0.8f),(int)(myUISprite.height*0.5f));
		myBoxCollider2D.center = new Vector2(0,(int)(myUISprite.height*0.25f));
		
		// A boss shows hp on the battlefield panel, so its own bar is hidden and emptied.
		if(MonsterReader.Data[id]._isBoss) {
			myHpBar.gameObject.SetActive(false);
			myHpBar.fillAmount = 0;
		} else {
			myHpBar.gameObject.SetActive(true);
			myHpBar.fillAmount = 1;
		}
	}
	
	/// <summary>
	/// Expects MonsterReader.Data loaded and BattleFieldHandler.myBattleField with its data, since
	/// both are read without checks.
	/// </summary>
	public void LoadData() {
		myData._id				= MonsterReader.Data[id]._id;
		myData._spriteName		= MonsterReader.Data[id]._spriteName;
		myData._isBoss			= MonsterReader.Data[id]._isBoss;
		myData._element			= MonsterReader.Data[id]._element;
		// Hp, attack, attack speed and defence are multiplied by the battlefield's adjust factors;
		// gold and exp are taken unchanged.
		myMaxData._hp			= MonsterReader.Data[id]._InputHp*BattleFieldHandler.myBattleField.myData._hpAdjust;
		myMaxData._atk			= MonsterReader.Data[id]._InputAtk*BattleFieldHandler.myBattleField.myData._monAtkAdjust;
		myMaxData._atkSpeed		= MonsterReader.Data[id]._InputAtkSpeed*BattleFieldHandler.myBattleField.myData._atkSpeedAdjust;
		myMaxData._def			= MonsterReader.Data[id]._InputDef*BattleFieldHandler.myBattleField.myData._defAdjust;
		myMaxData._gold			= MonsterReader.Data[id]._InputGold;
		myMaxData._exp			= MonsterReader.Data[id]._InputExp;
		
		// A fresh monster starts at full stats, so its bar fill is 1.
		myData._hp				= myMaxData._hp;
		myData._atk				= myMaxData._atk;
		myData._atkSpeed		= myMaxData._atkSpeed;
		myData._def				= myMaxData._def;
		myData._gold			= myMaxData._gold;
		myData._exp				= myMaxData._exp;
		
		myHpBar.fillAmount = UpdateHpFillAmount();
		
		myUISprite.spriteName = myData._spriteName;
		myUISprite.MakePixelPerfect();				//Make Sprite From Original Size
		
		myShadow.spriteName = myData._spriteName;
		myShadow.SetDimensions(myUISprite.width,(int)(myUISprite.height*0.3f));
		
		if(myData._isBoss) {
			//myBossHp
			BattleFieldHandler.myBattleField.bossHp.gameObject.SetActive(true);
			BattleFieldHandler.myBattleField.bossHpBar.fillAmount = UpdateHpFillAmount();
			BattleFieldHandler.myBattleField.bossHpLabel.text = ((int)myData._hp).ToString()+" / "+((int)myMaxData._hp).ToString();
			BattleFieldHandler.myBattleField.bossElement1.spriteName = EnumDefine.GetUISpriteElement(myData._element);
			// Both panel element icons show the same element.
			BattleFieldHandler.myBattleField.bossElement2.spriteName = BattleFieldHandler.myBattleField.bossElement1.spriteName;
		}
	}
	
	/// <summary>
	/// Sent by name from OnCollisionEnter2D once hp reaches zero.
	/// </summary>
	IEnumerator Die() {
		
		// Disabling the collider first stops further hero ball hits during the death animation.
		myBoxCollider2D.enabled = false;
		
		BattleFieldHandler._earnExp += (int)myData._exp;
		
		if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.killMonster++;
		
		myHpBar.gameObject.SetActive(false);
		// Removing the attack child ends its attack cycle.
		Destroy(myMonster_Attack.gameObject);
		
		if(myNextMonster!=null) { myNextMonster.Open();}
		for(int i=0;i<myNextMonsters.Length;i++) {
			if(myNextMonsters[i]!=null) { myNextMonsters[i].Open();}
		}
		
		if(myTargets.Length>0) {
			for(int i=0;i<myTargets.Length;i++) {
				if(myTargets[i]!=null) myTargets[i].SendMessage("Switch",gameObject);
			}
		}
		
		if(myData._isBoss || isForceToBoss) {
			// Only a boss or forced-boss death ends the stage; 3f is the argument to
			// GameEndProcess.
			BattleFieldHandler.myBattleField.SendMessage("GameEndProcess",3f);
			
			if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.UpdateData();
			
			if(myData._isBoss) {
				// 150 steps of 0.02 s take about 3 s; fill drops from 0.9 to 0.006 and sprite
				// alpha goes from 0.4 to 0.996 while the position jitters.
				for(int i=150;i>0;i--) {
					myTweenPosition.transform.localPosition = new Vector3(Random.Range(-10,10),Random.Range(0,5),0);
					myUISprite.alpha = 1-(i*0.004f);
					myShadow.alpha = 1-(i*0.002f);
					
					myUISprite.fillAmount = i*0.006f;
					myShadow.fillAmount = i*0.006f;
					
					// Real time keeps the pace independent of Time.timeScale.
					float fStart = Time.realtimeSinceStartup;
					while (Time.realtimeSinceStartup < fStart + 0.02f) yield return null;
				}
			} else {
				// 50 steps take about 1 s with fill from 0.9 to 0.018, then a further 2 s pause
				// before destruction.
				for(int i=50;i>0;i--) {
					myTweenPosition.transform.localPosition = new Vector3(Random.Range(-10,10),Random.Range(0,5),0);
					myUISprite.alpha = 1-(i*0.012f);
					myShadow.alpha = 1-(i*0.006f);
					
					myUISprite.fillAmount = i*0.018f;
					myShadow.fillAmount = i*0.018f;
					
					float fStart = Time.realtimeSinceStartup;
					while (Time.realtimeSinceStartup < fStart + 0.02f) yield return null;
				}
				
				float fStart2 = Time.realtimeSinceStartup;
				while (Time.realtimeSinceStartup < fStart2 + 2f) yield return null;
			}
		}
		
		// A normal monster skips the animation and is destroyed at once.
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Shows the hp panel again for a boss and restarts the attack cycle.
	/// </summary>
	public void Open() {
		gameObject.SetActive(true);
		if(myData._isBoss)
			BattleFieldHandler.myBattleField.bossHp.gameObject.SetActive(true);
		
		myMonster_Attack.SendMessage("LoadData");
	}
	
	void OnCollisionEnter2D(Collision2D colInfo) {
		// Only a live monster takes hits, and only from objects tagged Hero_Ball.
		if(myData._hp>0&&colInfo.collider.tag=="Hero_Ball") {
			Hero_Ball tmpHero_Ball = colInfo.gameObject.GetComponent<Hero_Ball>();
			
			PlayerInfo tmpPlayerInfo = DataManager.playerInfo;
			HeroInfo tmpHeroInfo = tmpPlayerInfo.GetHeroInfo(tmpHero_Ball.heroID);
			
			int beHurtHp = tmpHeroInfo.hero_Atk.GetDamage(tmpHeroInfo,this, tmpHero_Ball);
			
			// Every hit deals at least 1 damage, and a finishing hit no more than the hp left.
			if(beHurtHp<1) beHurtHp=1;
			// Example: hp 2.4 and a raw hit of 5 gives ceil(2.4) = 3, leaving hp at -0.6, which
			// the kill branch resets to 0.
			if(beHurtHp>myData._hp) beHurtHp=Mathf.CeilToInt(myData._hp);
			
			myData._hp -= beHurtHp;
			
			BattleFieldHandler.myBattleField.LifeSteel(beHurtHp,tmpHero_Ball);
			// Gold comes with the share of max hp this hit removed; int over float gives a float,
			// e.g. 50 / 1000 = 0.05.
			BattleFieldHandler.myBattleField.EarnGold(myData._gold,(beHurtHp/myMaxData._hp),tmpHero_Ball);
			
			if(myData._hp<=0) {
				myData._hp = 0f;
				if(myData._isBoss) {
					ParticleSystem tmpEffect = Instantiate(originalKill_Boss) as ParticleSystem;
					tmpEffect.transform.position = transform.position;
				}
				else {
					ParticleSystem tmpEffect = Instantiate(originalKill_Normal) as ParticleSystem;
					tmpEffect.transform.position = transform.position;
				}
			}
			
			// Restarts the recoil from its start even if a previous one is still running.
			myTweenPosition.ResetToBeginning();
			myTweenPosition.PlayForward();
			
			if(myData._isBoss) {
				// Example: 250 of 1000 hp gives 0.25, which starts the soon-win music the first
				// time.
				if(UpdateHpFillAmount()<0.3f&&!isSoonWin) {
					isSoonWin = true;
					SoundHandler.PlayBGMusic("Battle_SoonWin",0.4f);
				}
				BattleFieldHandler.myBattleField.bossHpBar.fillAmount = UpdateHpFillAmount();
				BattleFieldHandler.myBattleField.bossHpLabel.text = ((int)myData._hp).ToString()+" / "+((int)myMaxData._hp).ToString();
			}
			else {
				myHpBar.fillAmount = UpdateHpFillAmount();
			}
			
			// The ball is removed after every hit, with false passed to its Die.
			tmpHero_Ball.Die(false);
		}
		
		// Checked after the hit branch, so a killing blow sends Die in the same callback.
		if(myData._hp<=0) {
			SendMessage("Die");
		}
	}
	
	/// <summary>
	/// Share of hp left, from 0 to 1 while max hp is positive.
	/// </summary>
	float UpdateHpFillAmount() {
		return myData._hp/myMaxData._hp;
	}
	
	//Animation
	public void Attack() {
		// Bosses and forced bosses use their own sound and a stronger hurt effect, 1 against 0.6.
		if(myData._isBoss||isForceToBoss) {
			SoundHandler.PlaySystemSound("1028_BossAttack",1f,1f);
			BattleFieldHandler.myBattleField.myBattleField_Hurt.PlayHurt(1);
		}
		else {
			SoundHandler.PlaySystemSound("1029_MonAttack",1f,1f);
			BattleFieldHandler.myBattleField.myBattleField_Hurt.PlayHurt(0.6f);
		}
		
		myAttackTweenPosition.ResetToBeginning();
		myAttackTweenPosition.PlayForward();
		
		myAttackTweenScale.ResetToBeginning();
		myAttackTweenScale.PlayForward();
		
		myAttackTweenRotation.ResetToBeginning();
		myAttackTweenRotation.PlayForward();
		
		myAttackTweenAlpha.ResetToBeginning();
		myAttackTweenAlpha.PlayForward();
	}
	
	/// <summary>
	/// With the collider off no collision reaches OnCollisionEnter2D; Monster_Move uses this while
	/// the monster jumps, fades or teleports.
	/// </summary>
	public void SetInvincible(bool isInvinvible) {
		if(isInvinvible) {
			myBoxCollider2D.enabled = false;
		} else {
			myBoxCollider2D.enabled = true;
		}
	}
}
