/*
 * Fills one stat row of the hero detail view. It looks up the hero that the menu's hero-detail
 * screen currently targets, turns the stat picked by myType into a fill fraction through
 * PercentReader, then sets the row's name and passes the fraction to the sliced percentage bar.
 */
using UnityEngine;

public class DetailInfo : MonoBehaviour
{
    /// <summary>
    /// The numeric values double as text string ids: LoadData casts myType to int to fetch the
    /// row's name, so VIT fetches text 16.
    /// </summary>
    public enum Type
    {
        VIT = 16,
        STR = 17,
        DEX = 18,
        Damage = 19,
        BallRange = 20,
        Critical = 21,
        ToBoss = 22,
        Defense = 23,
        Drop = 24,
        LifeDrain = 25,
    }

    public Type myType;
    public UILabel detailInfo_Name;

    public SlicedPercentageAdjuster detailInfo_SlicedPercentage;

    public void LoadData()
    {
        float _percent = 0f;
        int _heroID = MenuControlHandler.myMenuController.myHeroDetail.targetHeroID;
        HeroInfo targetHero = DataManager.playerInfo.GetHeroInfo(_heroID);
        // Composite stats are folded into one number before scaling. Damage uses the midpoint of
        // min and max attack, and critical multiplies chance by damage. Boss, defense, drop and
        // life-drain apply their percent bonus to the flat value, so 40 flat with a 0.25 bonus
        // gives 50. Ball range is drawn inverted, so a calculated 0.3 fills the bar to 0.7.
        if (myType == Type.VIT)
            _percent = PercentReader.Calculate(EnumDefine.Percent.VIT, targetHero.hero_VIT.hero_Final);
        else if (myType == Type.STR)
            _percent = PercentReader.Calculate(EnumDefine.Percent.STR, targetHero.hero_STR.hero_Final);
        else if (myType == Type.DEX)
            _percent = PercentReader.Calculate(EnumDefine.Percent.DEX, targetHero.hero_DEX.hero_Final);
        else if (myType == Type.Damage)
            _percent = PercentReader.Calculate(EnumDefine.Percent.Damage, (targetHero.hero_Atk.hero_Atk_final_Max + targetHero.hero_Atk.hero_Atk_final_Min) / 2);
        else if (myType == Type.BallRange)
            _percent = 1f - PercentReader.Calculate(EnumDefine.Percent.BallRange, targetHero.hero_BallRange.hero_BallRange_Final);
        else if (myType == Type.Critical)
            _percent = PercentReader.Calculate(EnumDefine.Percent.Critical, targetHero.hero_Atk.hero_Atk_criticalChance * targetHero.hero_Atk.hero_Atk_CriticalDamage);
        else if (myType == Type.ToBoss)
            _percent = PercentReader.Calculate(EnumDefine.Percent.ToBoss, targetHero.hero_Atk.hero_Atk_bossDamage_Normal * (1f + targetHero.hero_Atk.hero_Atk_bossDamage_Percent));
        else if (myType == Type.Defense)
            _percent = PercentReader.Calculate(EnumDefine.Percent.Defense, targetHero.hero_Hp.hero_Hp_Def_Normal * (1f + targetHero.hero_Hp.hero_Hp_Def_Percent));
        else if (myType == Type.Drop)
            _percent = PercentReader.Calculate(EnumDefine.Percent.Drop, targetHero.hero_GoldDrop.goldDrop_Normal * (1f + targetHero.hero_GoldDrop.goldDrop_Percent));
        else if (myType == Type.LifeDrain)
            _percent = PercentReader.Calculate(EnumDefine.Percent.LifeDrain, targetHero.hero_LifeSteal.lifeSteal_Normal * (1f + targetHero.hero_LifeSteal.lifeSteal_Percent));
        detailInfo_Name.text = DataManager.GetTextByStringId((int)myType);
        detailInfo_SlicedPercentage.LoadData(_percent);
    }
}
