/*
 * Tracks one ability's strengthen points: the kept value, a rolled temporary value awaiting the
 * player's choice, and a cap. Intensify and RandomIntensify roll the temporary value and clamp it
 * to the cap; ClickKeep commits it and ClickDiscard drops it. LoadData must run after the hero's
 * level and evolve are set, because the cap is computed from them.
 */
using UnityEngine;

public class HeroStrengthen
{
    public int heroMax; // 可分配的點數上限
    public int heroReal;
    public int heroTemp;

    public void LoadData(HeroData hero, string prefixName)
    {
        // Example with lv 10 and a table _vit of 20: at evolve 1, 10 × 3 + 0 = 30; at evolve 2, 10
        // × 4 + 1 × 2 × 20 = 80.
        heroMax = hero.lv * (hero.evolve + 2) + (hero.evolve - 1) * 2 * HeroReader.Data[hero.id]._vit;
        heroReal = PlayerPrefs.GetInt(hero.id + prefixName + "heroReal", 0);
        heroTemp = PlayerPrefs.GetInt(hero.id + prefixName + "heroTemp", 0);
    }

    public void SaveData(int heroId, string prefixName)
    {
        PlayerPrefs.SetInt(heroId + prefixName + "heroReal", heroReal);
        PlayerPrefs.SetInt(heroId + prefixName + "heroTemp", heroTemp);
    }

    public void ResetData()
    {
        heroReal = 0;
        heroTemp = 0;
    }

    public void Intensify(EnumDefine.StrengthenMode myStrengthenMode)
    {
        if (myStrengthenMode == EnumDefine.StrengthenMode.Forge)
        {
            // Below 10 kept points the result is a fixed +3. From 10 up, the exclusive int range
            // gives 0 to real + 2, so with real 12 the roll is 0..14 and can fall below the kept
            // value.
            if (heroReal < 10)
            {
                heroTemp = heroReal + 3; // 鍛造
            }
            else
            {
                heroTemp = Random.Range(0, heroReal + 3); // 鍛造
            }
        }
        else if (myStrengthenMode == EnumDefine.StrengthenMode.Advance)
        {
            // Same pattern as Forge with a threshold of 20 and a +5 step.
            if (heroReal < 20)
            {
                heroTemp = heroReal + 5; // 強化
            }
            else
            {
                heroTemp = Random.Range(0, heroReal + 5); // 強化

            }
        }
        else if (myStrengthenMode == EnumDefine.StrengthenMode.Ultimate)
        {
            heroTemp = heroReal + 5; // 究極強化
        }

        if (heroTemp > heroMax)
        {
            heroTemp = heroMax;
        }
    }

    public void RandomIntensify()
    {
        // With real 10 the roll is 10..14, so it never drops below the kept value before the cap
        // applies.
        heroTemp = Random.Range(heroReal, heroReal + 5); // 強化強化
        if (heroTemp > heroMax)
        {
            heroTemp = heroMax;
        }
    }

    public void ClickKeep()
    {
        heroReal = heroTemp;
        heroTemp = 0;
    }
    public void ClickDiscard()
    {
        heroTemp = 0;
    }
}
