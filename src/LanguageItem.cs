using UnityEngine;

public class LanguageItem : MonoBehaviour {
	public UIToggle toggle;
	public UILabel label;
	//控制設定語言
	public LanguageType type;
	
	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsParameterHasNull(this);
		toggle.value = DataManager.gameInfo.language == type;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnSureBtnClick()
	{
		// Only the selected item writes and saves the language.
		if(toggle.value)
		{
			DataManager.gameInfo.SetLanguage(type);
			DataManager.gameInfo.SaveData();
		}
	}
}
