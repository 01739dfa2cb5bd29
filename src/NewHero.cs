/*
 * Modal panel that presents a newly obtained hero. Open stops game time and shows the panel, and
 * LoadData marks the hero as owned and fills the labels and sprites. CloseAction starts the Close
 * coroutine, which fades the panel out, waits 0.2 s of real time, hides it and sets timeScale back
 * to 1. Real time is needed because time is frozen while the panel is open.
 */
using System.Collections;
using UnityEngine;

public class NewHero : MonoBehaviour
{
	public int targetHeroID;

	public UISprite myHeroBody;

	public HeadIcon myHeadIcon;

	public UILabel myTallentName;

	public UISprite myTallentIcon;

	public UILabel myTallentDescription;

	public UILabel myHeroTitle;

	public UILabel myHeroName;

	public UILabel myHeroDescription;

	public UISprite myHeroBall;

	public TweenAlpha myTweenAlpha;

	private IEnumerator Start()
	{
		while (!DataCenterHandler._isReady)
		{
			yield return null;
		}
	}

	public void Open()
	{
		Time.timeScale = 0f;
		base.gameObject.SetActive(true);
	}

	public void CloseAction()
	{
		base.SendMessage("Close");
	}

	private IEnumerator Close()
	{
		this.myTweenAlpha.PlayReverse();
		float fStart = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < fStart + 0.2f)
		{
			yield return null;
		}
		base.gameObject.SetActive(false);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// The new hero's own HeroInfo gets evolve 1 (owned) and is saved, then reloaded for the
	/// panel.
	/// </summary>
	public void LoadData(int tmpHeroID)
	{
		PlayerInfo playerInfo = DataManager.playerInfo;
		this.targetHeroID = tmpHeroID;
		HeroInfo heroInfo = playerInfo.GetHeroInfo(this.targetHeroID);
		SoundHandler.PlaySystemSound("1026_NewHero", 1f, 1f);
		heroInfo.SetEvolve(1);
		heroInfo.SaveData();
		heroInfo.LoadData(this.targetHeroID);
		// Body and ball sprite names are the hero's sprite name, an underscore and the reloaded
		// evolve value; with evolve 1, a name such as "abc" becomes "abc_1".
		this.myHeroBody.spriteName = HeroLiteReader.Data[this.targetHeroID]._spriteName + "_" + heroInfo.evolve;
		this.myHeadIcon.LoadData(this.targetHeroID);
		this.myTallentName.text = HeroReader.Data[this.targetHeroID]._tallentName;
		this.myTallentDescription.text = HeroReader.Data[this.targetHeroID]._tallentDescription;
		this.myTallentIcon.spriteName = HeroReader.Data[this.targetHeroID]._tallentIconName;
		this.myHeroTitle.text = HeroReader.Data[this.targetHeroID]._titleString;
		this.myHeroName.text = HeroReader.Data[this.targetHeroID]._nameString;
		this.myHeroDescription.text = StringHeroReader.GetData(this.targetHeroID);
		this.myHeroBall.spriteName = HeroReader.Data[this.targetHeroID]._spriteName + "_" + heroInfo.evolve;
	}
}
