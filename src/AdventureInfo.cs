/*
 * Tracks one stage's progress (finished flag, best star count, enabled flag) and stores it in
 * PlayerPrefs under per-stage keys. Init sets stageId, and the keys depend on it, so Init runs
 * before LoadData or SaveData.
 */
using UnityEngine;

public class AdventureInfo
{
	public int stageId;
	public int chapterId;
	public int stageOrderId;
	public bool isFinish;
	public int starAmount;
	public bool isEnable;

	public int GetShowStageId()
	{
		return stageId+1;
	}

	public void Init(int tStageId)
	{
		this.stageId = tStageId;
		chapterId = BattleFieldReader.GetChapterIdByStageId(tStageId);
		stageOrderId = tStageId;
	}

	public void SaveData()
	{
		PlayerPrefs.SetInt(GetSaveString("isFinish"), isFinish ? 1 : 0);
		PlayerPrefs.SetInt(GetSaveString("starAmount"), starAmount);
		PlayerPrefs.SetInt(GetSaveString("isEnable"), isEnable ? 1 : 0);
	}

	public void LoadData()
	{
		isFinish = PlayerPrefs.GetInt(GetSaveString("isFinish"), 0) == 0 ? false : true;
		starAmount = PlayerPrefs.GetInt(GetSaveString("starAmount"), 0);
		isEnable = PlayerPrefs.GetInt(GetSaveString("isEnable"), 0) == 0 ? false : true;
	}

	/// <summary>
	/// For example, stageId 3 with "isFinish" gives the key "AdventureInfo3isFinish".
	/// </summary>
	string GetSaveString(string str) { return string.Format("{0}{1}{2}", "AdventureInfo", stageId, str); }

	public bool IsClear() { return starAmount == GameDefine.MaxStarAmount; }

	public void Finish(int starCount)
	{
		isFinish = true;

		// Fewer stars than the stored best leave starAmount unchanged, but the stage is still
		// marked finished.
		if (starAmount >= starCount)
			return;

		starAmount = starCount;
	}

	public bool CanPlay()
	{
		// Stages with id 25 or above can be played only once isEnable is set.
		if (stageId >= 25 && !isEnable)
			return false;

		return true;
	}
}
