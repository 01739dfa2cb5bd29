/*
 * Shows a level, HP, attack and hit summary for the hero whose ID is held by myHeroDetail, using
 * that hero's data from the player info. Each stat sets a number label and a bar, whose fill comes
 * from PercentReader.Calculate. The panel reloads when first started and again each time it is
 * enabled.
 */
using UnityEngine;

public class FastView : MonoBehaviour 
{
	public UILabel lv_Label;
	public TweenScale myLvScale;
	public SlicedPercentageAdjuster hp_SlicedPercentageAdjuster;
	public UILabel hp_Label;
	public SlicedPercentageAdjuster atk_SlicedPercentageAdjuster;
	public UILabel atk_Label;
	public SlicedPercentageAdjuster hit_SlicedPercentageAdjuster;
	public UILabel hit_Label;
	public HeroDetail myHeroDetail;

	void Start ()
	{
		LoadData ();
	}

	/// <summary>
	/// Unity calls OnEnable before Start, so the first activation loads the data twice. Each later
	/// re-enable refreshes the panel for the hero that is selected at that moment.
	/// </summary>
	void OnEnable()
	{
		LoadData ();
	}

	private void LoadData()
	{
		HeroInfo t_HeroInfo = DataManager.playerInfo.GetHeroInfo (myHeroDetail.targetHeroID);
		this.lv_Label.text = t_HeroInfo.lv.ToString ();
		this.hp_SlicedPercentageAdjuster.LoadData (PercentReader.Calculate (EnumDefine.Percent.HP, t_HeroInfo.hero_Hp.hero_Hp_Final));
		this.hp_Label.text = t_HeroInfo.hero_Hp.hero_Hp_Final.ToString ();

		// Attack is shown as the integer mean of the final max and min. For example, 11 and 14
		// give 25 / 2 = 12, because integer division truncates.
		int t_Atk_Aver = (t_HeroInfo.hero_Atk.hero_Atk_final_Max + t_HeroInfo.hero_Atk.hero_Atk_final_Min) / 2;
		this.atk_SlicedPercentageAdjuster.LoadData (PercentReader.Calculate (EnumDefine.Percent.ATK, t_Atk_Aver));
		this.atk_Label.text = t_Atk_Aver.ToString ();

		this.hit_SlicedPercentageAdjuster.LoadData (PercentReader.Calculate (EnumDefine.Percent.HIT, t_HeroInfo.hero_Hit.hero_Hit_final));
		this.hit_Label.text = t_HeroInfo.hero_Hit.hero_Hit_final.ToString ();
	}
}
