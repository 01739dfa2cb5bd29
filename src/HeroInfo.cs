/*
 * Extends the saved hero data with derived battle stats. After the base load, OnLoadData rebuilds
 * the three abilities for owned heroes and zeroes the buffs of hit, HP, attack, ball range, life
 * steal and gold drop. HeroSkill then adds skill effects into those buffs, and each stat's
 * CalculateData runs afterwards. The class also drives strengthening: Intensify rolls temporary
 * points for all three abilities, and the player then keeps or discards them through ClickKeep or
 * ClickDiscard.
 */
using UnityEngine;

public class HeroInfo : HeroData
{
    public HeroAbility hero_VIT = new HeroAbility();
    public HeroAbility hero_STR = new HeroAbility();
    public HeroAbility hero_DEX = new HeroAbility();

    public HeroHit hero_Hit = new HeroHit();
    public HeroHp hero_Hp = new HeroHp();
    public HeroAtk hero_Atk = new HeroAtk();
    public HeroBallRange hero_BallRange = new HeroBallRange();
    public HeroLifeSteal hero_LifeSteal = new HeroLifeSteal();
    public HeroGoldDrop hero_GoldDrop = new HeroGoldDrop();
    public HeroSpecialEffect hero_SpecialEffect = new HeroSpecialEffect();

    public HeroSkill hero_Skill = new HeroSkill();

    override protected void OnLoadData(int heroId)
    {
        // Abilities: the table's base, the kept strengthen points and the evolve (owned heroes only).
        if (Owned())
        {
            hero_VIT.LoadData(HeroReader.Data[heroId]._vit, strengthenVit.heroReal, evolve);
            hero_STR.LoadData(HeroReader.Data[heroId]._str, strengthenStr.heroReal, evolve);
            hero_DEX.LoadData(HeroReader.Data[heroId]._dex, strengthenDex.heroReal, evolve);
        }
        // Balls
        // 命中率獨立
        hero_Hit.IniData();
        hero_Hp.IniData();
        hero_Atk.IniData(heroId);
        // 攻擊範圍獨立
        // 攻擊速度獨立
        hero_BallRange.IniData();
        hero_LifeSteal.IniData();
        hero_GoldDrop.IniData();

        // Final Effect
        hero_Hit.CalculateData(this);
        // Skills must apply after the IniData calls and before HP's CalculateData. Otherwise the
        // buffs would either be zeroed out again or arrive too late for final HP and defence. Hit
        // is calculated before this call, so skills do not affect it here.
        hero_Skill.CalculateData(this);
        hero_Hp.CalculateData(this);
        hero_Atk.CalculateData(this);
        hero_BallRange.CalculateData(this);
        // 攻擊速度獨立
        hero_LifeSteal.CalculateData(this);
        hero_GoldDrop.CalculateData(this);
        hero_SpecialEffect.CalculateData(this);
    }

    public void ResetData()
    {
        // Only evolve is cleared, which makes Owned() false; level, strengthen points and skill
        // levels are kept.
        evolve = 0;
    }

    // 鍛造
    public void Intensify(EnumDefine.StrengthenMode myStrengthenMode)
    {
        // 鍛造：暫時點數分配偏向
        strengthenVit.Intensify(myStrengthenMode);
        strengthenStr.Intensify(myStrengthenMode);
        strengthenDex.Intensify(myStrengthenMode);

        // In Advance mode, a 0–99 roll picks one ability: below 33 VIT, 33–65 STR, 66 and up DEX.
        // That ability's temporary value, just set by Intensify, is replaced by a RandomIntensify
        // roll.
        if (myStrengthenMode == EnumDefine.StrengthenMode.Advance)
        {
            // 強化：進化後1/3機率能夠額外地獲得增加1/3機率能夠額外地獲得進化前能力數值+0～+5的暫時點數
            int randomTemp = Random.Range(0, 100);
            if (randomTemp < 33)
            {
                strengthenVit.RandomIntensify();
            }
            else if (randomTemp < 66)
            {
                strengthenStr.RandomIntensify();
            }
            else
            {
                strengthenDex.RandomIntensify();
            }
        }
    }
    public void ClickKeep()
    {
        strengthenVit.ClickKeep();
        strengthenStr.ClickKeep();
        strengthenDex.ClickKeep();
    }
    public void ClickDiscard()
    {
        strengthenVit.ClickDiscard();
        strengthenStr.ClickDiscard();
        strengthenDex.ClickDiscard();
    }

    public bool IsWaitForChoose()
    {
        // A choice is pending whenever the three temporary values sum to anything other than zero.
        if (strengthenVit.heroTemp + strengthenStr.heroTemp + strengthenDex.heroTemp != 0)
        {
            return true;
        }
        return false;
    }

    public string GetFullName()
    {
        return string.Format("{0} {1}", HeroLiteReader.GetHeroTitle(id), HeroLiteReader.GetHeroName(id));
    }


    public string GetSkillAnimePrefixName()
    {
        Data_HeroLite_Define defineData = GetHeroDefineData();
        return string.Format("{0}{1}", defineData._spriteName, "Skill");
    }

    public string GetSpriteName()
    {
        Data_HeroLite_Define defineData = GetHeroDefineData();
        return defineData._spriteName;
    }

    public string GetEvolveSpriteName()
    {
        Data_HeroLite_Define defineData = GetHeroDefineData();
        // At evolve 2 this gives "<spriteName>_2".
        return defineData._spriteName + "_" + evolve;
    }

    public EnumDefine.Element GetElement()
    {
        // This reads the table row cached by LoadData, whereas the sprite getters look the row up
        // again.
        return m_defineData._element;
    }

    private Data_HeroLite_Define GetHeroDefineData()
    {
        return HeroLiteReader.Data[id];
    }
}
