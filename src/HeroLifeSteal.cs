/*
 * Holds the life-steal flat and percent bonuses that skills add after IniData zeroes them;
 * CalculateData does nothing with them.
 */
using UnityEngine;

public class HeroLifeSteal
{
    public int lifeSteal_Normal = 0;
    public float lifeSteal_Percent = 0f;

    public void IniData()
    {
        lifeSteal_Normal = 0;
        lifeSteal_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {

    }
}
