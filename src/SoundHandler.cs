/*
 * Static entry point that forwards play and volume calls to the SoundManager held in
 * mySoundManager, which SoundManager.Awake assigns. Calls made before that assignment throw on the
 * null field.
 */
using UnityEngine;

public static class SoundHandler
{
	public static SoundManager mySoundManager;

	public static void MyPlayMusic(string audioName)
	{
	}

	public static void PauseBGMusic(bool goPause)
	{
		mySoundManager.BGPause(goPause);
	}

	public static void PlayBGMusic(string audioName, float volume = 1f)
	{
		mySoundManager.BGMusicSwitch(audioName, volume);
	}

	public static void PlayShortMusic(string audioName, float volume = 1f)
	{
		mySoundManager.ShortMusicSwitch(audioName, volume);
	}

	public static void PlaySystemSound(string audioName, float volume = 1f, float pitch = 1f)
	{
		mySoundManager.SystemSoundSwitch(audioName, volume, pitch);
	}

	public static void PlayEffectSound(string audioName, float volume = 1f, float pitch = 1f)
	{
		mySoundManager.EffectSoundSwitch(audioName, volume, pitch);
	}

	public static void SetMusicVolumeScale(float scaleVolume)
	{
		// The new volume is applied to the manager, then stored in DataManager.gameInfo and saved.
		mySoundManager.SetMusicVolumeScale(scaleVolume);
		DataManager.gameInfo.SetMusicVolume(scaleVolume);
		DataManager.gameInfo.SaveData();
	}

	public static void SetSoundVolumeScale(float scaleVolume)
	{
		mySoundManager.SetSoundVolumeScale(scaleVolume);
		DataManager.gameInfo.SetSoundVolume(scaleVolume);
		DataManager.gameInfo.SaveData();
	}

	public static void ModifyVolume(AudioSource audioSource)
	{
		// Multiplies in place, so calling it twice on the same source compounds: 1.0 at a scale of
		// 0.5 becomes 0.5, then 0.25.
		audioSource.volume *= mySoundManager.soundVolumeScale;
	}
}
