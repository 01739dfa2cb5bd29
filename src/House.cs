/*
 * Runs the house upgrade. A click compares the cost for the current building level with the
 * player's gold and, if there is enough, starts the PlayBefore coroutine by message. That
 * coroutine sinks the old house while the gold display counts down, then deducts the gold, raises
 * and saves the level, raises the new house and pops three status labels. isLock blocks further
 * clicks meanwhile, and ResetBefore returns the sprites and tweens to the idle state on start, on
 * enable and when the animation ends.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 房屋升級
/// </summary>
public class House : MonoBehaviour {
	//房屋元件
	public UISprite myHouseSprite;
	//最小化並且縮放動畫
	public TweenScale myTweenScale;
	//公共Panel
	public CommonPanel commonPanel;
	//房屋Before
	public UISprite myHouseBefore;
	//房屋After
	public UISprite myHouseAfter;
	//煙霧動畫
	public TweenPosition mySmokePosition;
	//房屋升級提示
	public UISprite myHouseLvUp;
	//房屋升級提示旋轉
	public TweenRotation myHouseLvUpRotation;
	//房屋升級提示變大縮小，並且顏色變換
	public TweenScale myHouseLvUpScale;
	//剩餘金錢變化下降
	public TweenScale myGoldBarScale;
	//文字原型
	public StatusLabel myOriginalStatusLabel;
	//GoldBar
	public GoldBar myGoldBar;
	//鎖定屋子動畫播放，不被第二次觸碰
	private bool isLock= false;
	
	void Start()
	{
		this.ResetBefore();
	}
	
	void Update()
	{
		// godmode
		if(GMModel.GetKeyDown(KeyCode.F6))
		{
			// F6 starts the upgrade animation directly, without the lock and gold checks that
			// OnClick makes.
			base.SendMessage("PlayBefore");
		}
	}
	
	void OnEnable()
	{
		this.ResetBefore();
	}

    public void OnClick()
    {
		int needGold =  BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv);
		int totalGold = DataManager.playerInfo.playerGold;
		
		if(isLock)
			//在動畫播放中，不可再次觸碰
		{
			return;
		}
		else if(needGold == 0)
			//等級達到最高等級上限
		{
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(585));
		}
		else if(totalGold >= needGold)
			//有足夠金錢
		{
			isLock = true;
			base.SendMessage("PlayBefore");
			SoundHandler.PlaySystemSound("1007_LevelUP", 1f, 1f);
		}
		else
		{
			myTweenScale.ResetToBeginning();
			myTweenScale.PlayForward();
			SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(34));
		}
    }
		
    /// <summary>
    /// 重新設定房屋Before
    /// 在自己閒置時設定用
    /// </summary>
    public void ResetBefore()
    {
		isLock = false;
		myHouseSprite.spriteName = BuildingReader.Data[DataManager.playerInfo.playerBuildingLv]._buildingName;
		myHouseBefore.spriteName = BuildingReader.Data[DataManager.playerInfo.playerBuildingLv]._buildingName;
		// At the last level in the building table, the after sprite reuses the current building so
		// the index stays inside the table.
		if(DataManager.playerInfo.playerBuildingLv + 1 < GameDefine._maxDataBuilding)
		{
			myHouseAfter.spriteName = BuildingReader.Data[DataManager.playerInfo.playerBuildingLv + 1]._buildingName;
		}
		else
		{
			myHouseAfter.spriteName = BuildingReader.Data[DataManager.playerInfo.playerBuildingLv]._buildingName;
		}
		
		
		int needGold =  BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv);
		int totalGold = DataManager.playerInfo.playerGold;
		myHouseSprite.gameObject.SetActive(true);
		myHouseBefore.gameObject.SetActive(false);
		myHouseAfter.gameObject.SetActive(false);
		myHouseLvUpRotation.ResetToBeginning();
		myHouseLvUpScale.ResetToBeginning();
		// The level-up marker shows only when the upgrade is affordable and the level is not the
		// top one, where the cost is 0.
		if(totalGold >= needGold && needGold != 0)
		{
			myHouseLvUp.gameObject.SetActive(true);
			myHouseLvUpRotation.PlayForward();
		}
		else
		{
			myHouseLvUp.gameObject.SetActive(false);
		}
		mySmokePosition.enabled = false;

    }
    
    private IEnumerator PlayBefore()
	{
		int needGold =  BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv);
		int totalGold = DataManager.playerInfo.playerGold;

		myHouseSprite.gameObject.SetActive(false);
		myHouseBefore.gameObject.SetActive(true);
		myHouseAfter.gameObject.SetActive(false);
		myHouseLvUpRotation.enabled = false;
		myHouseLvUpScale.PlayForward();
		mySmokePosition.gameObject.SetActive(true);
		
		//做法前煙霧動作
		mySmokePosition.from = new Vector3(myHouseBefore.drawingDimensions.z * -0.5f - 100,0);
		mySmokePosition.to = new Vector3(myHouseBefore.drawingDimensions.z * 0.5f + 100,0);
		mySmokePosition.ResetToBeginning();
		mySmokePosition.PlayForward();
		
		SoundHandler.PlayEffectSound("1501_Stone_Move", 1f, 1f);
			
		// Forty steps about 0.033 s apart take roughly 1.3 s, and the level-up marker is hidden at
		// step 7.
		for(int i = 1; i <= 40; i++)
		{
			if(i == 7)
			{
				myHouseLvUp.gameObject.SetActive(false);
			}
			// The gold label and bar only preview the cost, and the real deduction waits until
			// after the loop. With integer division and a cost of 100, the label drops by 2 at
			// step 1 and by 100 at step 40.
			commonPanel.goldLabel.text = (totalGold - needGold * i / 40).ToString();
			myGoldBar.Refresh(needGold * i / -40);
			// The old house shakes by a few random units and sinks by i/40 of its drawing height,
			// while its fill shrinks from 39/40 to 0.
			myHouseBefore.transform.localPosition = new Vector3(Random.Range(-5,5), Random.Range(0,3) - ((myHouseBefore.drawingDimensions.w) * i / 40.0f),0);
			myHouseBefore.fillAmount = ((float)(40-i)) / 40.0f;
			yield return new WaitForSeconds(0.033f);
		}
		mySmokePosition.enabled = false;
		myHouseBefore.gameObject.SetActive(false);
		DataManager.playerInfo.ReduceGold(needGold);
		DataManager.playerInfo.BuildingLevelUp();
		DataManager.playerInfo.SaveData();
		myHouseBefore.transform.localPosition = new Vector3(0,0,0);
		
		yield return new WaitForSeconds(0.5f);
		
		myHouseAfter.gameObject.SetActive(true);
		
		//做法後煙霧動作
		mySmokePosition.from = new Vector3(myHouseAfter.drawingDimensions.z * -0.5f - 100,0);
		mySmokePosition.to = new Vector3(myHouseAfter.drawingDimensions.z * 0.5f + 100,0);
		mySmokePosition.ResetToBeginning();
		mySmokePosition.PlayForward();

		SoundHandler.PlayEffectSound("1501_Stone_Move", 1f, 1f);
		
		for(int i = 0; i < 40; i++)
		{
			// The new house rises from a full drawing height below to 1/40 below, while its fill
			// grows from 0 to 39/40.
			myHouseAfter.transform.localPosition = new Vector3(Random.Range(-5,5), Random.Range(0,3) - ((myHouseAfter.drawingDimensions.w) * (40-i) / 40.0f),0);
			myHouseAfter.fillAmount = ((float)i) / 40.0f;
			yield return new WaitForSeconds(0.033f);
		}
		mySmokePosition.enabled = false;
		myGoldBar.Refresh(0);
		myGoldBarScale.ResetToBeginning();
		myGoldBarScale.PlayForward();
		commonPanel.Refresh();
		
		//ATK Status
		float tmpValue = DataManager.playerInfo.GetBuildingLevelUpEffect();
		StatusLabel myStatusLabel0 = NGUITools.AddChild(this.gameObject, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
		// The {0:0%} format multiplies by 100, so an effect of 0.05 reads ATK + 5%. The same value
		// is shown for HP and DEF.
		myStatusLabel0.myUILabel.text = "ATK + " + string.Format("{0:0%}", tmpValue);
		yield return new WaitForSeconds(0.2f);
		
		//HP Status
		StatusLabel myStatusLabel1 =  NGUITools.AddChild(this.gameObject, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
		myStatusLabel1.myUILabel.text = "HP + " + string.Format("{0:0%}", tmpValue);
		
		yield return new WaitForSeconds(0.2f);
		//DEF Status
		StatusLabel myStatusLabel2 =  NGUITools.AddChild(this.gameObject, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
		myStatusLabel2.myUILabel.text = "DEF + " + string.Format("{0:0%}", tmpValue);
		
		ResetBefore();//動畫完成
		
		isLock = false;
	}
}
