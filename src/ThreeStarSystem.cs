/*
 * Tracks battle counters that other code updates through the public fields, and every quarter
 * second rebuilds the current stage's three star labels from BattleFieldReader, turning each star
 * on or off. Start registers the first instance with ThreeStarHandler, waits for the battle field
 * to be ready, resets counters and draws once. StartSystem begins timing and enables the
 * TweenAlpha.
 */
using UnityEngine;
using System.Collections;

public class ThreeStarSystem : MonoBehaviour {
	/// <summary>
	/// Condition text ids are these offsets plus the enum value: a condition with value 3 uses
	/// string 70.
	/// </summary>
	const int starStringFileStartValue=67;
	const int winStringFileStartValue=86;

	public UISprite[] myStarSprite=new UISprite[3];
	public UILabel[] myStarLabel=new UILabel[3];

	public TweenAlpha myTweenAlpha;

	public EnumDefine.ThreeStarType[] starCondition=new EnumDefine.ThreeStarType[3];
	public int[] starValue=new int[3];
	public string[] starString=new string[3];
	public bool[] isReachedList=new bool[3];

	public int battleFieldId=0;

	public int ballUse=0;
	public int killMonster=0;
	public int ballDied=0;
	public int CriticalTimes=0;
	public float timeUsed=0;
	public int destroyObject=0;
	public int bounce=0;
	public int treasureOpen=0;
	public int winCondition=0;

	public bool[] heroUsed=new bool[GameDefine._maxDataLiteHero];
	public bool isStart=false;

	public bool[] star=new bool[3];

	/// <summary>
	/// Time of the last label refresh, used by Update to throttle it.
	/// </summary>
	private float time=0;
	
	// Use this for initialization
	IEnumerator Start () {
		if(ThreeStarHandler.myThreeStarSystem==null){
			ThreeStarHandler.myThreeStarSystem=this;
		}

		while(!BattleFieldHandler.myBattleField.isReady){
			yield return new WaitForSeconds(0.1f);
		}
		battleFieldId=BattleFieldHandler.myBattleField.battleFieldId;

		Init();
		UpdateData();
	}

	void Init(){
		isStart=false;
		ballUse=0;
		killMonster=0;
		ballDied=0;
		CriticalTimes=0;
		timeUsed=0;
		destroyObject=0;
		bounce=0;
		for(int i=0;i<GameDefine._maxDataLiteHero;i++){
			heroUsed[i]=false;
		}
		treasureOpen=0;

		for(int i=0;i<3;i++){
			star[i]=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isStart){
			// timeUsed grows only after StartSystem sets isStart.
			timeUsed+=Time.deltaTime;
		}
		// Refreshes labels at most once every 0.25 seconds.
		if(Time.time>time+0.25f){
			time=Time.time;
			UpdateData();
		}
	}

	public void UpdateData(){
		for(int i=0;i<GameDefine.OneBattleStarCount;i++){
			starCondition[i]=BattleFieldReader.Data[BattleFieldHandler.myBattleField.battleFieldId]._starCondition[i];
			starValue[i]=BattleFieldReader.Data[BattleFieldHandler.myBattleField.battleFieldId]._starValue[i];
			starString[i]=DataManager.GetTextByStringId((int)starCondition[i]+starStringFileStartValue);
			// BanHero text is formatted with the banned hero's name, Win text gets the
			// win-condition text appended, and other formats receive the target as {0} and the
			// current value as {1}.
			if(starCondition[i]==EnumDefine.ThreeStarType.BanHero){
				myStarLabel[i].text=string.Format(starString[i],HeroLiteReader.GetHeroName(starValue[i]));
			}
			else if(starCondition[i]==EnumDefine.ThreeStarType.Star){
				myStarLabel[i].text=starString[i];
			}
			else if(starCondition[i]==EnumDefine.ThreeStarType.Win){
				myStarLabel[i].text=starString[i]+" "+DataManager.GetTextByStringId(winCondition+winStringFileStartValue);
			}
			else{
				myStarLabel[i].text=string.Format(starString[i],starValue[i],GetData(starCondition[i]));
			}
			
			isReachedList[i]=CheckData(starCondition[i],starValue[i]);
			if(isReachedList[i]){
				myStarSprite[i].spriteName="Stage_Star_On";
				myStarLabel[i].gradientTop=new Color(1,1,0);
				myStarLabel[i].gradientBottom=new Color(0.8f,0.5f,0);
				
			}
			else{
				myStarSprite[i].spriteName="Stage_Star_Off";
				myStarLabel[i].gradientTop=new Color(1,1,1);
				myStarLabel[i].gradientBottom=new Color(0.5f,0.5f,0.5f);
			}
		}
	}

	public void StartSystem(){
		isStart=true;
		myTweenAlpha.enabled=true;
	}
	
	public int GetData(EnumDefine.ThreeStarType starCondition){
		int tmp=0;
		switch(starCondition){
		case EnumDefine.ThreeStarType.HP:
			// Team HP fraction as a truncated percent: 0.756 gives 75.
			tmp=(int)(BattleFieldHandler.myBattleField.GetTeamHpPercent()*100);
			break;
		case EnumDefine.ThreeStarType.BallUse:
			tmp=ballUse;
			break;
		case EnumDefine.ThreeStarType.KillMonster:
			tmp=killMonster;
			break;
		case EnumDefine.ThreeStarType.Accuracy:
			// Share of balls that did not die: 8 used with 2 died gives 75; with none used it
			// counts as 100.
			if(ballUse>0){
				tmp=(int)(((float)(ballUse-ballDied)/ballUse)*100);
			}
			else{
				tmp=100;
			}
			break;
		case EnumDefine.ThreeStarType.CriticalTimes:
			tmp=CriticalTimes;
			break;
		case EnumDefine.ThreeStarType.TimeLeft:
			// Whole seconds elapsed, truncated: 59.9 gives 59.
			tmp=(int)timeUsed;
			break;
		case EnumDefine.ThreeStarType.DestroyObject:
			tmp=destroyObject;
			break;
		case EnumDefine.ThreeStarType.Bounce:
			tmp=bounce;
			break;
		case EnumDefine.ThreeStarType.TreasureOpen:
			tmp=treasureOpen;
			break;
		// BanHero, Star and Win are not measured here; neither UpdateData nor CheckData calls
		// GetData for them.
		default:
			Debug.LogWarning("Three Star GetData Error");
			break;
		}
		
		return tmp;
	}
	
	public bool CheckData(EnumDefine.ThreeStarType starCondition,int tmpValue){
		bool reach=false;
		
		switch(starCondition){
			case EnumDefine.ThreeStarType.HP:
			case EnumDefine.ThreeStarType.KillMonster:
			case EnumDefine.ThreeStarType.Accuracy:
			case EnumDefine.ThreeStarType.CriticalTimes:
			case EnumDefine.ThreeStarType.DestroyObject:
			case EnumDefine.ThreeStarType.Bounce:
			case EnumDefine.ThreeStarType.TreasureOpen:
				// These conditions are met when the current value is at least the target.
				if(GetData(starCondition)>=tmpValue){
					reach=true;
				}
				else{
					reach=false;
				}
				break;
			case EnumDefine.ThreeStarType.BallUse:
			case EnumDefine.ThreeStarType.TimeLeft:
				// BallUse and TimeLeft are met when the value stays at or under the target, so 59
				// seconds meets a 60 target.
				if(GetData(starCondition)<=tmpValue){
					reach=true;
				}
				else{
					reach=false;
				}
				break;
			case EnumDefine.ThreeStarType.BanHero:
				// The target is a hero id used as an index into heroUsed; the star holds while
				// that hero is unused.
				if(heroUsed[tmpValue]==false){
					reach=true;
				}
				else{
					reach=false;
				}
				break;
			case EnumDefine.ThreeStarType.Star:
				// The target indexes one of the three star flags.
				if(star[tmpValue]){
					reach=true;
				}
				else{
					reach=false;
				}
				break;
			case EnumDefine.ThreeStarType.Win:
				// Met once the battle field reports isEnd; any unlisted condition stays false.
				if(BattleFieldHandler.myBattleField.isEnd){
					reach=true;
				}
				else{
					reach=false;
				}
				break;
		}
		
		return reach;
	}
}
