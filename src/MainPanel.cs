/*
 * Main screen controller. On each enable it logs the screen, shows the character figures whose
 * store items the player owns, places the battle button by language and shows a tutorial finger
 * until a star is earned. Start renames the platform service sprites, Escape asks before quitting,
 * and the buttons route to the chapter sheet, a side panel and the game service views.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class MainPanel: MonoBehaviour {
	public MainMenuPage mainMenuPage;
	public UIPanel bahaPanel;
	public GameObject ice;
	public GameObject hero;
	public GameObject fire;
	public GameObject cat;
	public GameObject green;
	public GameObject thief;
	public UIWidget gameCenterContent;
	public UISprite gameCenterSprite;
	public UISprite achievementSprite;
	public UISprite leaderboardSprite;
	public GameObject Battle_Button;
	public GameObject Baha_Button;
	public UIWidget tutorialFinger;
	
	void OnEnable()
	{
		SelfAnalytics.Instance.LogScreen("MainPanel");
		ice.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Sister2));
		hero.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Hero));
		fire.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Sister3));
		cat.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Cat));
		green.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Sister1));
		thief.gameObject.SetActive(DataManager.playerInfo.HasStoreItem(OwnStoreType.Thief));

		// For ZH_TW only, the battle button moves to x -93 and the extra button is shown. Other
		// languages center the battle button at x 0 and hide the extra button.
		if(DataManager.gameInfo.language == LanguageType.ZH_TW)
		{
			Battle_Button.transform.localPosition = new Vector3(-93.0f, 85, 0);
			Baha_Button.SetActive(true);
		}
		else
		{
			Battle_Button.transform.localPosition = new Vector3(0.0f, 85, 0);
			Baha_Button.SetActive(false);
		}
		
		// The finger shows only while the player's total star count is 0.
		if(DataManager.playerInfo.GetTotalStar() > 0)
		{
			tutorialFinger.gameObject.SetActive(false);
		}
		else
		{
			tutorialFinger.gameObject.SetActive(true);
		}
	}
	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsNull(mainMenuPage);
		
		gameCenterSprite.spriteName = GetCurrentPlatformName(gameCenterSprite.spriteName);
		achievementSprite.spriteName = GetCurrentPlatformName(achievementSprite.spriteName);
		leaderboardSprite.spriteName = GetCurrentPlatformName(leaderboardSprite.spriteName);
	}
	
	/// <summary>
	/// Gets the current name of the platform.
	/// </summary>
	/// <returns>The current name of the platform.</returns>
	/// <param name="pName">P name.</param>
	private string GetCurrentPlatformName(string pName)
	{
		// Replace swaps every occurrence of ios in the name for google, and names without ios are
		// returned unchanged.
		return pName.Replace("ios","google");
	}
	
	// Update is called once per frame
	void Update () {	
		//按下离开游戏键
		if (Input.GetKeyDown(KeyCode.Escape))
		{			
			// Escape opens a confirm box with texts 160 and 161. OK quits the application, and
			// cancel just closes the box.
			SystemManager.Instance.ShowMessageBox(DataManager.GetTextByStringId(160),DataManager.GetTextByStringId(161),MsgOK,MsgCancel);
		}
	}
	
	private void MsgOK() {
		Application.Quit();
	}
	
	private void MsgCancel() {
        SystemManager.Instance.CloseMessageBox();
	}
	
	public void OnStart()
	{
		mainMenuPage.ChangeToSheet(Sheet_Type.Chapter);
	}
	
	public void OnBahaOpenClick()
	{
		bahaPanel.gameObject.SetActive(true);
	}
	
	public void OnBahaCloseClick()
	{
		bahaPanel.gameObject.SetActive(false);
	}
	
	public void OnAchievementClick()
	{
		// Authentication is requested before each view is shown.
		SelfGameService.Instance.UserAuthenticate();
		SelfGameService.Instance.ShowAchievements();
	}
	
	public void OnLeaderboardClick()
	{
		SelfGameService.Instance.UserAuthenticate();
		SelfGameService.Instance.ShowLeaderboards();
	}
	
	public void OnGameCenterClick()
	{
		// Toggles the content, using isActiveAndEnabled as its current state.
		gameCenterContent.gameObject.SetActive(!gameCenterContent.isActiveAndEnabled);
	}
}
