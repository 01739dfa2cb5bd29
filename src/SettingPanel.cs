/*
 * Settings screen. Start loads the saved music and sound volumes, the effect flag and the language
 * name into the controls. Control callbacks push changes back, open the language dialog or the
 * credits, or open social pages.
 */
using UnityEngine;

public class SettingPanel : MonoBehaviour {
	public UISlider musicSlider;
	public UISlider soundSlider;
	public UIToggle effectToggle;
	public GameObject languageObject;
	public GameObject creditView;
	public UILabel languageLabel;

	// Use this for initialization
	void Start () {
		Sylelia.Utils.CheckTool.IsParameterHasNull(this);
		musicSlider.value = DataManager.gameInfo.musicVolume;
		soundSlider.value = DataManager.gameInfo.soundVolume;
		effectToggle.value = DataManager.gameInfo.isUseEffect;
		languageLabel.text = DataManager.gameInfo.GetLanguageDescription();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Raises the music changed event.事件
	/// </summary>
	public void OnMusicChanged()
	{
		// Volume slider changes go only to SoundHandler, and this class does not save them.
		SoundHandler.SetMusicVolumeScale(musicSlider.value);
	}
	
	public void OnSoundChanged()
	{
		SoundHandler.SetSoundVolumeScale(soundSlider.value);
	}
	
	public void OnEffectChanged()
	{
		DataManager.gameInfo.SetIsUseEffect(effectToggle.value);
		// The effect flag is saved immediately on each toggle.
		DataManager.gameInfo.SaveData();
	}
	
	public void OnLanguageDialogClose()
	{
		// Rereads the language name so the label follows a choice made in the language dialog.
		languageLabel.text = DataManager.gameInfo.GetLanguageDescription();
	}
	
	public void OnLanguageButtonClick()
	{
		languageObject.SetActive(true);
	}
	
	public void OnCreditClick()
	{
		creditView.gameObject.SetActive(true);
	}
	
	// 按facebook連結
	public void OnFbButtonClick() {
		float startTime = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://profile/000000000000000");
		// The web page opens as well when no more than 2 seconds of level time have passed around
		// the app-scheme open.
		if(Time.timeSinceLevelLoad - startTime <= 2)
		{
			Application.OpenURL("https://www.facebook.com/examplegamepage");
		}
	}
	
	// 按Twitter連結
	public void OnTwitterButtonClick() {
		string id = "examplestudio";
		
		//欲检查此应用程序是否用于启动特定URL方案。
		Application.OpenURL(string.Format("twitter:///user?screen_name={0}", id));
		
		float startTime = Time.timeSinceLevelLoad;
		if(Time.timeSinceLevelLoad - startTime <= 2)
		{
			Application.OpenURL(string.Format("http://www.twitter.com/{0}", id));
		}
	}
}
