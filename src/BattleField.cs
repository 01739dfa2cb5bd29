using UnityEngine;
using System.Collections;

/// <summary>
/// Controller of a battle scene: loads the stage, holds the battle state and the team HP, turns
/// hits into damage, heal and gold, and runs the win and loss ends.
/// </summary>
public class BattleField : MonoBehaviour {
	
	// Introduction -> Story_OP -> PreView <-> PickUp -> Battle -> Story_ED, or BattleResultLose
	public EnumDefine.BattleFieldState myState = EnumDefine.BattleFieldState.Introduction;
	
	public bool isReady = false;
	// Set when the boss is down.
	public bool isEnd = false;
	
	public int battleFieldId;
	public Data_BattleField_Define myData;
	public float PlayerBuffEffect;
	
	// Team slot, 0 to 3, whose hero the next ball is.
	public int selectedHeroSlot = 0;
	
	public ThreeStarSystem myThreeStarSystem;
	public PreView myPreView;
	public Lite_BattleResult myLiteBattleResult;
	public BattleField_Hurt myBattleField_Hurt;
	public Tutorial_Tip myStageTutorialTip;
	
	//Team Hp
	public UISprite myTeamHpBar;
	public UILabel myTeamHpLabel;
	
	//Boss Hp, filled by the boss Monster
	public UIWidget bossHp;
	public UISprite bossHpBar;
	public UILabel bossHpLabel;
	public UISprite bossElement1;
	public UISprite bossElement2;
	
	public Player_LoseHp originalPlayer_LoseHp;
	public PlayerLifeSteel originalPlayerLifeSteel;
	
	private int teamHp = 0;
	private int teamMaxHp = 0;
	
	/// <summary>
	/// PreView and Lite_BattleResult do not register themselves, so they are registered here.
	/// </summary>
	void Awake() {
		BattleFieldHandler.myBattleField = this;
		BattleFieldHandler.myPreView = myPreView;
		BattleFieldHandler.myLiteBattleResult = myLiteBattleResult;
		
		LoadData();
	}
	
	/// <summary>
	/// Loads the tables first if the DataCenter has not yet, so the stage and the player buff are
	/// there before anything that waits on isReady reads them.
	/// </summary>
	void LoadData() {
		DataCenterHandler.LoadData();
		
		battleFieldId = BattleFieldHandler._targetMapID;
		myData = BattleFieldReader.GetBattleFieldData(battleFieldId);
		PlayerBuffEffect = DataManager.playerInfo.GetPlayerBuffEffect();
		
		isReady = true;
	}
	
	/// <summary>
	/// Called by PickUp once the team is set. The star clock starts, the first slot shoots first,
	/// and the stage and new-hero tips show while their tutorials are not done.
	/// </summary>
	public void StartBattle() {
		myState = EnumDefine.BattleFieldState.Battle;
		myThreeStarSystem.StartSystem();
		
		selectedHeroSlot = 0;
		BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[selectedHeroSlot].Select(true);
		
		myStageTutorialTip.gameObject.SetActive(TutorialReader.CheckData(myStageTutorialTip.tipID));
		BattleFieldHandler.myBattleFieldChooseHero.CheckSuggestHeroTutorial();
	}
	
	/// <summary>
	/// Sent by the boss's Die with the time its fade takes. The stage-clear show plays over the
	/// fade, then the ending story opens; the result shows when the story ends.
	/// </summary>
	IEnumerator GameEndProcess(float fDelay) {
		isEnd = true;
		// The time goal counts only up to the win.
		myThreeStarSystem.isStart = false;
		
		BattleFieldHandler.myLite_StageClear.Open();
		
		// Real time, like the boss fade.
		float fStart = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < fStart + fDelay) yield return null;
		
		myState = EnumDefine.BattleFieldState.Story_ED;
		DataCenterHandler.myDataCenter.CheckStory();
		DataCenterHandler.myStory.Open(-1);
	}
	
	//Team Hp
	
	/// <summary>
	/// Called after every team change. A next round goes on with the HP left from the last one,
	/// never more than the new team's maximum.
	/// </summary>
	public void CalculateTeamHp() {
		teamMaxHp = BattleFieldHandler.myBattleFieldChooseHero.CalculateMaxHp();
		
		if(BattleFieldHandler._teamLeftHp.HasValue) {
			teamHp = Mathf.Min(BattleFieldHandler._teamLeftHp.Value,teamMaxHp);
		} else {
			teamHp = teamMaxHp;
		}
		
		UpdateTeamHp();
	}
	
	/// <summary>
	/// 0 to 1; an empty team has no HP and gives 0.
	/// </summary>
	public float GetTeamHpPercent() {
		if(teamMaxHp == 0) return 0f;
		return (float)teamHp/teamMaxHp;
	}
	
	void UpdateTeamHp() {
		myTeamHpBar.fillAmount = GetTeamHpPercent();
		myTeamHpLabel.text = teamHp.ToString()+" / "+teamMaxHp.ToString();
	}
	
	/// <summary>
	/// A trap's attack, scaled by the stage's trap adjustment, against the team; the loss pops up
	/// at the ball and the screen flashes.
	/// </summary>
	public void TrapDamage(int atk,Hero_Ball myHero_Ball) {
		if(!IsFighting()) return;
		
		int damage = GetDamage(atk*myData._trapAtkAdjust);
		
		// Created under the ball for its position, then moved to the shared jump-out layer so it
		// does not go with the ball.
		Player_LoseHp tmpPlayer_LoseHp = NGUITools.AddChild(myHero_Ball.gameObject,originalPlayer_LoseHp.gameObject).GetComponent<Player_LoseHp>();
		tmpPlayer_LoseHp.transform.parent = BattleFieldHandler.myJumpOut.transform;
		tmpPlayer_LoseHp.LoadData(damage,myHero_Ball.gameObject);
		
		myBattleField_Hurt.PlayHurt(0.6f);
		
		LoseHp(damage);
	}
	
	/// <summary>
	/// A monster's attack against the team; the monster plays its own attack and screen flash.
	/// </summary>
	public void MonsterDamage(Monster myMonster) {
		if(!IsFighting()) return;
		
		LoseHp(GetDamage(myMonster.myData._atk));
	}
	
	/// <summary>
	/// The hero's life steal heals the team by a flat amount plus a share of the damage dealt,
	/// up to the team's maximum. Heroes without life steal heal nothing and show nothing.
	/// </summary>
	public void LifeSteel(int damage,Hero_Ball myHero_Ball) {
		HeroLifeSteal tmpHeroLifeSteal = DataManager.playerInfo.GetHeroInfo(myHero_Ball.heroID).hero_LifeSteal;
		int tmpLifeSteel = (int)(tmpHeroLifeSteal.lifeSteal_Normal+damage*tmpHeroLifeSteal.lifeSteal_Percent);
		
		if(tmpLifeSteel > 0) {
			teamHp = Mathf.Min(teamHp+tmpLifeSteel,teamMaxHp);
			UpdateTeamHp();
			
			PlayerLifeSteel tmpPlayerLifeSteel = NGUITools.AddChild(myHero_Ball.gameObject,originalPlayerLifeSteel.gameObject).GetComponent<PlayerLifeSteel>();
			tmpPlayerLifeSteel.transform.parent = BattleFieldHandler.myJumpOut.transform;
			tmpPlayerLifeSteel.Load(tmpLifeSteel);
		}
	}
	
	/// <summary>
	/// Gold for a hit: the monster's gold times the share of its hp the hit took, scaled by the
	/// stage's gold adjustment and the hero's gold drop, flat bonus first like the boss bonus.
	/// 5 gold and a 0.4 share give 2.
	/// </summary>
	public void EarnGold(float gold,float ratio,Hero_Ball myHero_Ball) {
		HeroGoldDrop tmpHeroGoldDrop = DataManager.playerInfo.GetHeroInfo(myHero_Ball.heroID).hero_GoldDrop;
		BattleFieldHandler._earnGold += Mathf.RoundToInt((gold+tmpHeroGoldDrop.goldDrop_Normal)*(1f+tmpHeroGoldDrop.goldDrop_Percent)*ratio*myData._goldAdjust);
	}
	
	/// <summary>
	/// Damage only counts while the battle is on: not before it, after the boss is down or once
	/// the team is lost.
	/// </summary>
	bool IsFighting() {
		return myState == EnumDefine.BattleFieldState.Battle && !isEnd;
	}
	
	/// <summary>
	/// The same rule as a hero's hit on a monster, atk*atk/(atk+def), at least 1. The team's
	/// defence is summed over its heroes like its HP and raised by the player buff: atk 20 against
	/// defence 20 gives 10.
	/// </summary>
	int GetDamage(float atk) {
		PlayerInfo tmpPlayerInfo = DataManager.playerInfo;
		float def = 0;
		for(int i=0;i<4;i++) {
			int heroId = BattleFieldHandler.myBattleFieldChooseHero.myHeros[i];
			if(heroId != -1) {
				HeroHp tmpHeroHp = tmpPlayerInfo.GetHeroInfo(heroId).hero_Hp;
				def += tmpHeroHp.hero_Hp_Def_Normal*(1f+tmpHeroHp.hero_Hp_Def_Percent);
			}
		}
		def *= PlayerBuffEffect;
		
		float damage = atk*atk/(atk+def);
		if(damage < 1) damage = 1;
		return (int)damage;
	}
	
	/// <summary>
	/// At 0 HP the battle is lost and the result screen shows the loss.
	/// </summary>
	void LoseHp(int damage) {
		teamHp -= damage;
		if(teamHp <= 0) {
			teamHp = 0;
			myState = EnumDefine.BattleFieldState.BattleResultLose;
			myLiteBattleResult.GameEnd(false);
		}
		UpdateTeamHp();
	}
	
	//Old result screen (BattleResult)
	
	/// <summary>
	/// Revive paid with gems: the team is full again. The caller sets the Battle state.
	/// </summary>
	public void BattleRevive() {
		teamHp = teamMaxHp;
		UpdateTeamHp();
	}
	
	/// <summary>
	/// Keep fighting: the HP left goes on to the next stage (see CalculateTeamHp).
	/// </summary>
	public void BattleContinue() {
		BattleFieldHandler._teamLeftHp = teamHp;
	}
}
