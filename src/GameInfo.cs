/*
 * Holds audio, effect and language settings. The setters change memory only; LoadData and SaveData
 * move all four values to and from PlayerPrefs.
 */
using UnityEngine;

public class GameInfo
{
	public float musicVolume
	{
		get;
		private set;
	}

	public float soundVolume
	{
		get;
		private set;
	}

	public bool isUseEffect
	{
		get;
		private set;
	}

	public LanguageType language
	{
		get; 
		private set;
	}

	public void SetMusicVolume( float volume )
	{
		// Volumes are kept within 0 to 1, so 1.5 is stored as 1.
		volume = Mathf.Clamp( volume, 0, 1 );
		musicVolume = volume;
	}

	public void SetSoundVolume( float volume )
	{
		volume = Mathf.Clamp( volume, 0, 1 );
		soundVolume = volume;
	}

	public void SetIsUseEffect( bool value ){ isUseEffect = value; }

	public void SetLanguage( LanguageType type ){ language = type; }

	public void LoadData()
	{
		musicVolume = PlayerPrefs.GetFloat( "musicVolume", GameDefine.PresetVolume );
		soundVolume = PlayerPrefs.GetFloat( "soundVolume", GameDefine.PresetVolume );
		// Only a stored 1 turns effects on; any other value reads as false.
		isUseEffect = PlayerPrefs.GetInt( "isUseEffect", 0 ) == 1 ? true : false;
		// Defaults to LanguageType.None, which DataManager treats as no language chosen yet.
		language = (LanguageType)PlayerPrefs.GetInt( "language", (int)LanguageType.None );
	}

	public void SaveData()
	{
		PlayerPrefs.SetFloat( "musicVolume", musicVolume );
		PlayerPrefs.SetFloat( "soundVolume", soundVolume );
		PlayerPrefs.SetInt( "isUseEffect", isUseEffect ? 1 : 0 );
		PlayerPrefs.SetInt( "language", (int)language );
	}

	public string GetLanguageDescription() { return new RSLanguage( language ).GetLanguageDescription(); }
}
