/*
 * Debug panel whose buttons edit the saved player state directly. They can add gold from a text
 * field, reset data, finish every adventure, finish adventures until a star target is reached,
 * evolve all heroes, grant store purchases and show an ad. Handlers that change gold or stars
 * refresh the shared CommonPanel, and most handlers save the player data afterwards.
 */
using UnityEngine;
public class GameMasterDialog : MonoBehaviour {
	public CommonPanel commonPanel;
	public UIInput starNumberInput;
	public UIInput goldNumberInput;
	public UIWidget viewWidget;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnClickAddMoney()
	{
		int gold = 0;
		// Unparsable input leaves gold at 0, so nothing is added.
		int.TryParse(goldNumberInput.value,out gold);
		DataManager.playerInfo.AddGold(gold);
		commonPanel.Refresh();
	}
	
	public void OnClickGMGameData()
	{
		viewWidget.gameObject.SetActive(true);
	}
	
	public void OnClickResetGameData()
	{
		DataManager.playerInfo.ResetData();
		commonPanel.Refresh();
	}
	
	public void OnClickClearAllAdventrue()
	{
		// Each adventure is finished with 0 stars and is also set as the stage group to look at.
		foreach (AdventureInfo item in DataManager.playerInfo.adventureInfos)
		{
			item.Finish(0);
			
			DataManager.playerInfo.SetLookStageGroupId(item.stageId);
		}
		
		SystemMessageHandler.CallMessage("Finish all adventure complete.");
		DataManager.playerInfo.SaveData();
	}
	
	public void OnClickGetStar()
	{
		int value = 0;
		int.TryParse(starNumberInput.value,out value);
		int needStar = value;
		foreach (AdventureInfo item in DataManager.playerInfo.adventureInfos) {
			// The shortfall is recomputed from GetTotalStar on every pass, so each adventure gets
			// at most 3 stars. With a target of 7, a total of 3 gives the next adventure 3 stars
			// and a total of 6 gives it 1. Once the total reaches 7, later adventures are skipped,
			// and unparsable input, read as 0, finishes nothing.
			int delta = needStar - DataManager.playerInfo.GetTotalStar();
			if(delta > 0)
			{
				if(delta >= 3)
				{
					item.Finish(3);
					DataManager.playerInfo.SetLookStageGroupId(item.stageId);
				}
				else if(delta > 0 && delta < 3)
				{
					item.Finish(delta);
					DataManager.playerInfo.SetLookStageGroupId(item.stageId);
				}
				
				if(delta < 0)
				{
					break;
				}
			}
		}
		commonPanel.Refresh();
		DataManager.playerInfo.SaveData();
	}
	
	public void OnClickGetAllHero()
	{
		foreach (HeroInfo item in DataManager.playerInfo.playerHero) {
			item.SetEvolve(1);	
		}
		SystemMessageHandler.CallMessage("Get All Hero Success.");
		DataManager.playerInfo.SaveData();
	}
	
	public void OnClickBuyFullVersion()
	{
		SystemMessageHandler.CallMessage("Buy FullVersion Success.");
		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.Stage);
	
	}
	
	public void OnClickBuyGift()
	{
		SystemMessageHandler.CallMessage("Buy Gift Success.");
		DataManager.playerInfo.ownStore.BuyStoreItem(OwnStoreType.Gift);
	}
	
	public void OnClickShowAd()
	{
		AdManager.Instance.ShowAd(string.Empty);
	}
	
	public void OnClickClose()
	{
		viewWidget.gameObject.SetActive(false);
	}
}
