/*
 * Switches the main menu between seven sheets, one at a time. ChangeToSheet hides them all, picks
 * the sheet for the requested type and shows it at full alpha.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class MainMenuPage : MonoBehaviour {
	public UIWidget villageSheet;
	public UIWidget heroSheet;
	public UIWidget storySheet;
	public UIWidget storeSheet;
	public UIWidget tutorialSheet;
	public UIWidget settingSheet;
	public UIWidget chapterSheet;
	
	
	/// <summary>
	/// This is the sheet last chosen, and Start sets it to the village sheet.
	/// </summary>
	private UIWidget m_currentSheet;
	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsParameterHasNull(this);
		m_currentSheet = villageSheet;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ChangeToSheet(Sheet_Type type)
	{
		// Hiding all seven first means the sheet shown before never stays visible alongside the
		// new one.
		SetSheetActive(false);
		switch (type) {
		case Sheet_Type.Village:
			m_currentSheet = villageSheet;
			break;
		case Sheet_Type.Chapter:
			m_currentSheet = chapterSheet;
			break;
		case Sheet_Type.Hero:
			m_currentSheet = heroSheet;
			break;
		case Sheet_Type.Store:
			m_currentSheet = storeSheet;
			break;
		case Sheet_Type.Story:
			m_currentSheet = storySheet;
			break;
		case Sheet_Type.Tutorial:
			m_currentSheet = tutorialSheet;
			break;
		case Sheet_Type.Setting:
			m_currentSheet = settingSheet;
			break;
		// A type with no case keeps the previous sheet, which is then shown again.
		default:
			break;
		}
		m_currentSheet.gameObject.SetActive(true);
		// Alpha is forced to 1, so a sheet left at a lower alpha appears fully opaque.
		m_currentSheet.alpha = 1.0f;
	}
	
	private void SetSheetActive(bool isActive)
	{
		villageSheet.gameObject.SetActive(isActive);
		heroSheet.gameObject.SetActive(isActive);
		storySheet.gameObject.SetActive(isActive);
		storeSheet.gameObject.SetActive(isActive);
		tutorialSheet.gameObject.SetActive(isActive);
		settingSheet.gameObject.SetActive(isActive);
		chapterSheet.gameObject.SetActive(isActive);
	}
	
	/// <summary>
	/// Applies one alpha value to all seven sheets.
	/// </summary>
	private void  SetSheetAlpha(float alpha)
	{
		villageSheet.alpha = alpha;
		heroSheet.alpha = alpha;
		storySheet.alpha = alpha;
		storeSheet.alpha = alpha;
		tutorialSheet.alpha = alpha;
		settingSheet.alpha = alpha;
		chapterSheet.alpha = alpha;
	}
}
