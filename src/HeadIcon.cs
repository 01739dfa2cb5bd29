using UnityEngine;

// Hero head icon: a battle team slot, and the hero icon of the new-hero and detail panels
public class HeadIcon : HeroIcon
{
	public int heroID = -1;
	// Slot index, 0 to 3, set in the scene.
	public int myID;

	// Suggest-hero tip put on this slot by BattleFieldChooseHero.
	public Tutorial_Tip myTutorial_Tip;

	/// <summary>
	/// -1 marks an empty slot, which hides the icon; PickUp reads that to know whether slot 0 is
	/// filled.
	/// </summary>
	public void LoadData(int heroId)
	{
		heroID = heroId;
		if (heroID == -1)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

		Show(heroID);
		// The head shows the hero's own evolve stage.
		myHeadIcon_Head.spriteName = DataManager.playerInfo.GetHeroInfo(heroID).GetEvolveSpriteName();
	}

	/// <summary>
	/// Shows the highlight of the slot whose hero shoots next.
	/// </summary>
	public void Select(bool isSelect)
	{
		mySelect.gameObject.SetActive(isSelect);
	}

	void OnClick()
	{
		BattleFieldHandler.myBattleFieldChooseHero.HeadIconClick(this);
	}
}
