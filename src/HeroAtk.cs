/*
 * Holds a hero's attack stats and turns them into the damage of a single hit. IniData zeroes the
 * buff, critical and boss fields, and HeroSkill then adds skill effects into them. CalculateData
 * replaces the final min, final max, critical chance and critical damage with the hero table's
 * values. GetDamage rolls between the stored min and max, applies critical, boss, element and
 * defence steps, and spawns the hit effects and the floating number. GetAverageDamage instead
 * rebuilds min and max from STR and DEX for any level, without storing them.
 */
using UnityEngine;

public class HeroAtk
{
    public int hero_Atk_original = 0;
    public float hero_Atk_AtkRange = 0f;
    // 最小傷害
    public int hero_Atk_Min_original = 0;
    public int hero_Atk_buff_Min_Normal = 0;
    public float hero_Atk_buff_Min_Percent = 0f;
    public int hero_Atk_final_Min = 0;
    // 最大傷害
    public int hero_Atk_Max_original = 0;
    public int hero_Atk_buff_Max_Normal = 0;
    public float hero_Atk_buff_Max_Percent = 0f;
    public int hero_Atk_final_Max = 0;

    // 暴擊率
    public float hero_Atk_criticalChance = 0f;
    // 暴擊時的攻擊能力提升
    public float hero_Atk_CriticalDamage = 0f;
    // 對怪物名稱前有(BOSS)的傷害
    public int hero_Atk_bossDamage_Normal = 0;
    public float hero_Atk_bossDamage_Percent = 0f;

    /// <summary>
    /// Only buff, critical and boss fields are cleared; the original, final and range fields keep
    /// their values.
    /// </summary>
    public void IniData(int hero_Id)
    {
        hero_Atk_buff_Min_Normal = 0;
        hero_Atk_buff_Min_Percent = 0f;
        hero_Atk_buff_Max_Normal = 0;
        hero_Atk_buff_Max_Percent = 0f;
        hero_Atk_criticalChance = 0f;
        hero_Atk_CriticalDamage = 0f;
        hero_Atk_bossDamage_Normal = 0;
        hero_Atk_bossDamage_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {
        hero_Atk_final_Max = HeroLiteReader.Data[hero.id]._realATK_M;
        hero_Atk_final_Min = HeroLiteReader.Data[hero.id]._realATK_m;
        hero_Atk_criticalChance = HeroLiteReader.Data[hero.id]._realCRI_C;
        hero_Atk_CriticalDamage = HeroLiteReader.Data[hero.id]._realCRI_P;
    }

    // 招式攻擊力從最低到最高傷害點數的平均值
    public int GetAverageDamage(HeroInfo hero, int lv)
    {
        // Declaring this local hides the field of the same name, so the stored hero_Atk_original
        // is left unchanged. Example: lv 10, STR 50 gives 50 + 10 + 20 = 80.
        int hero_Atk_original = (int)(lv * hero.hero_STR.hero_Final * 0.1f + hero.hero_STR.hero_Final * 0.2f + 20);
        int _hero_Atk_Min_original = (int)(hero_Atk_original * (1 - (float)hero.hero_STR.hero_Final / (float)(5 * hero.hero_DEX.hero_Final)));
        int _hero_Atk_final_Min = (int)(_hero_Atk_Min_original * (1f + hero_Atk_buff_Min_Percent) + hero_Atk_buff_Min_Normal);
        if (_hero_Atk_final_Min <= 1)
        {
            _hero_Atk_final_Min = 1;
        }
        int _hero_Atk_final_Max = (int)(hero_Atk_original * (1f + hero_Atk_buff_Max_Percent) + hero_Atk_buff_Max_Normal);
        // Heavy min buffs could otherwise push min above max, so min is capped at max.
        if (_hero_Atk_final_Min > _hero_Atk_final_Max)
        {
            _hero_Atk_final_Min = _hero_Atk_final_Max;
        }

        // Integer division truncates: (48 + 80) / 2 = 64.
        return (_hero_Atk_final_Min + _hero_Atk_final_Max) / 2;
    }

    // 招式攻擊力
    public int GetDamage(HeroInfo hero, Monster monster, Hero_Ball myHero_Ball)
    {
        // Unity's int Random.Range excludes its upper bound, so the roll runs from min to max − 1.
        // The result is then scaled by the battlefield's player buff.
        float damage = Random.Range(hero_Atk_final_Min, hero_Atk_final_Max) * BattleFieldHandler.myBattleField.PlayerBuffEffect;
        bool Critical = false;
        float _criticalChance = hero_Atk_criticalChance + GameDefine._CriticleChanceBetweenElementEffect[
            (int)HeroLiteReader.Data[hero.id]._element,
            (int)MonsterReader.Data[monster.id]._element];
        if (_criticalChance > 1)
        {
            _criticalChance = 1;
        }
        else if (_criticalChance < 0)
        {
            _criticalChance = 0;
        }

        if (Random.Range(0f, 1f) < _criticalChance)
        {
            Critical = true;
            // A CriticalDamage of 0.5 makes 100 damage into 150.
            damage = damage * (1 + hero_Atk_CriticalDamage);

            ParticleSystem _particleSystem_Critical = Object.Instantiate(monster.originalAtk_Critical) as ParticleSystem;
            _particleSystem_Critical.transform.position = myHero_Ball.transform.position;
            SoundHandler.PlaySystemSound("1014_Hero_Critical", 1, 1);
            // Critical hits are counted only while a three-star system exists.
            if (ThreeStarHandler.myThreeStarSystem != null)
            {
                ThreeStarHandler.myThreeStarSystem.CriticalTimes += 1;
            }
            myHero_Ball.PlayLight_Knock(EnumDefine.KnockType.CriticalAttack);
        }
        else
        {
            ParticleSystem _particleSystem_Normal = Object.Instantiate(monster.originalAtk_Normal) as ParticleSystem;
            _particleSystem_Normal.transform.position = myHero_Ball.transform.position;
            SoundHandler.PlaySystemSound("1013_Hero_Attack", 1, 1);
            myHero_Ball.PlayLight_Knock(EnumDefine.KnockType.NormalAttack);
        }


        // 怪物名稱前有(BOSS)的傷害計算
        if (monster.myData._isBoss || monster.isForceToBoss) //為了試玩方便
        {
            // The flat boss bonus is added before the percent bonus scales it: (100 + 20) × 1.1 =
            // 132.
            damage = (damage + hero_Atk_bossDamage_Normal) * (1f + hero_Atk_bossDamage_Percent);
        }


        if (monster.myData._isBoss || monster.isForceToBoss) //為了試玩方便
        {
            // Heroes whose talent is 4 take a fixed 1.85 against bosses in place of the element
            // multiplier; the two never stack.
            if (HeroLiteReader.Data[hero.id]._tallentID == 4) // 魔女
            {
                // 對魔王類怪物轉職前的職業分類攻擊力1.85倍 (魔王類怪物:怪物名稱前有(BOSS)的Boss怪物。)
                damage = damage * 1.85f;
            }
            else
            {
                // 對魔王類怪物額外的屬性效果值
                damage = damage * GameDefine._DamageBetweenElementEffect[
                    (int)HeroLiteReader.Data[hero.id]._element,
                    (int)MonsterReader.Data[monster.id]._element];
            }
        }
        else
        {
            damage = damage * GameDefine._DamageBetweenElementEffect[
                (int)HeroLiteReader.Data[hero.id]._element,
                (int)MonsterReader.Data[monster.id]._element];
        }

        //傷害數字
        damage = damage * damage / (damage + monster.myData._def);

        // The line above applies defence as d²/(d + def): 100 damage against def 100 becomes 50.
        // Whatever the result, at least 1 damage is dealt.
        if (damage <= 1)
        {
            damage = 1;
        }
        // NGUITools.AddChild creates the number under the hero ball, and the next line moves it
        // under the jump-out container.
        Hero_Damage damageNumber = NGUITools.AddChild(myHero_Ball.transform.gameObject, monster.originalHeroDamage.transform.gameObject).GetComponent<Hero_Damage>();
        damageNumber.transform.parent = BattleFieldHandler.myJumpOut.transform;
        damageNumber.LoadData(((int)damage).ToString(), Critical);

        // The returned value is truncated, the same as the number shown on screen.
        return (int)damage;
    }
}
