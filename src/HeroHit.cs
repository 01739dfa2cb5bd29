/*
 * Works out the hit value from DEX and level, then applies the percent buff and adds the flat
 * buff. CalculateData stores the result; GetHit computes it for any level without storing it.
 */
using UnityEngine;

public class HeroHit
{
    public int hero_Hit_original = 0;
    public int hero_Hit_buff_Normal = 0;
    public float hero_Hit_buff_Percent = 0f;
    public int hero_Hit_final = 0;

    public void IniData()
    {
        hero_Hit_buff_Normal = 0;
        hero_Hit_buff_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {
        // Example: lv 10, DEX 30 gives 30 + 6 + 20 = 56.
        hero_Hit_original = (int)(hero.lv * hero.hero_DEX.hero_Final * 0.1f + hero.hero_DEX.hero_Final * 0.2f + 20);
        // With a 0.1 percent buff and a flat buff of 5: 56 × 1.1 + 5 = 66.6, truncated to 66.
        hero_Hit_final = (int)(hero_Hit_original * (1f + hero_Hit_buff_Percent) + hero_Hit_buff_Normal);
    }

    public int GetHit(HeroInfo hero, int lv)
    {
        int hero_Hit_original = (int)(lv * hero.hero_DEX.hero_Final * 0.1f + hero.hero_DEX.hero_Final * 0.2f + 20);
        return (int)(hero_Hit_original * (1f + hero_Hit_buff_Percent) + hero_Hit_buff_Normal);
    }
}
