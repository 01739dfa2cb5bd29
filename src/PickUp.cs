/*
 * Hero pick panel: it waits until BattleFieldReader reports ready, then builds one head icon per
 * owned hero in a grid, marks heroes already in the team, and adds a touch marker for the tutorial
 * hero. Icon clicks go to BattleFieldHandler's hero chooser; Close checks the team before starting
 * the battle and sliding the panel away.
 */
using UnityEngine;
using System.Collections;

public class PickUp : MonoBehaviour {

	public Pick_HeadIcon[] myPick_HeadIcon=new Pick_HeadIcon[GameDefine._maxDataLiteHero];

	public PreView myPreView;
	public Pick_HeadIcon myOriginalPick_HeadIcon;
	public GameObject myRoot;
	public TweenPosition myTweenPosition;

	public SkillIntroduction mySkillIntroduction;

	// Use this for initialization
	IEnumerator Start () {
		// Polls every 0.1 seconds until the stage table is loaded.
		while(!BattleFieldReader._isReady){
			yield return new WaitForSeconds(0.1f);
		}
		LoadData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HeadIconClick(Pick_HeadIcon tmpPick_HeadIcon){
		BattleFieldHandler.myBattleFieldChooseHero.CheckNewHero(tmpPick_HeadIcon.heroID);
	}

	void LoadData(){
		PlayerInfo playerInfo=DataManager.playerInfo;

		int tmpCount=0;

		int tutorialHero=TutorialHandler.PickUpTutorial();

		for(int i=0;i<GameDefine._maxDataLiteHero;i++){
			HeroInfo heroInfo=playerInfo.GetHeroInfo(i);

			// Only heroes with a nonzero evolve level get an icon; tmpCount packs them into the
			// array without gaps.
			if(heroInfo.evolve!=0){
				myPick_HeadIcon[tmpCount]=NGUITools.AddChild(myRoot,myOriginalPick_HeadIcon.gameObject).GetComponent<Pick_HeadIcon>();

				// Four icons per row, 133 apart: icon 5 sits at column 1, row 1, so x = -67 and y
				// = 87.
				myPick_HeadIcon[tmpCount].transform.localPosition=new Vector3(-200+(tmpCount%4)*133,220-(tmpCount/4)*133,0);
				myPick_HeadIcon[tmpCount].messageTarget=gameObject;
				myPick_HeadIcon[tmpCount].mySelf.depth=88101;
				myPick_HeadIcon[tmpCount].myType=Pick_HeadIcon.Type.PickHero;

				// Checks all four team slots for this hero.
				for(int j=0;j<4;j++){
					if(BattleFieldHandler.myBattleFieldChooseHero.myHeros[j]==i){
						myPick_HeadIcon[tmpCount].isSelected=true;
					}
				}


				myPick_HeadIcon[tmpCount].LoadData(i);
				myPick_HeadIcon[tmpCount].mySkillIntroduction=mySkillIntroduction;

				if(tutorialHero==i){
					myPick_HeadIcon[tmpCount].myTutorial=NGUITools.AddChild(myPick_HeadIcon[tmpCount].gameObject,DataCenterHandler.myDataCenter.myTutorial_Touch).gameObject;
					// The touch marker is hidden when the icon's select marker is already active.
					if(myPick_HeadIcon[tmpCount].mySelect.isActiveAndEnabled){
						myPick_HeadIcon[tmpCount].myTutorial.SetActive(false);
					}
				}

				tmpCount++;
			}
		}
	}

	public void Switch(){
		BattleFieldHandler.myBattleField.myState=EnumDefine.BattleFieldState.PreView;
		myPreView.Open();
		myTweenPosition.PlayReverse();
	}

	public void Open(){
		SoundHandler.PlaySystemSound("1006_UIChange",1f,1f);
		gameObject.SetActive(true);
		myTweenPosition.PlayForward();
	}

	public void Close(){
		int tutorialHero=TutorialHandler.PickUpTutorial();
		// When a tutorial hero is set (not -1), the panel stays open with message 53 until that
		// hero is in the team.
		if(tutorialHero!=-1){
			bool isChosen=false;

			for(int i=0;i<4;i++){
				if(BattleFieldHandler.myBattleFieldChooseHero.myHeros[i]==tutorialHero){
					isChosen=true;
				}
			}

			if(!isChosen){
				SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(53));
				return;
			}
		}

		// An inactive first team slot icon blocks closing with message 15.
		if(!BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[0].gameObject.activeSelf){
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(15));
		}
		else{
			SoundHandler.PlaySystemSound("1006_UIChange",1f,1f);
			BattleFieldHandler.myBattleField.StartBattle();
			myPreView.Close();
			SendMessage("CloseShow");
		}
	}

	IEnumerator CloseShow(){
		myTweenPosition.PlayReverse();
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
	}
	
}
