/*
 * Holds the stun, silent and tied values that skill groups 13 to 15 add as fractions; IniData
 * zeroes them and CalculateData does nothing.
 */
using UnityEngine;

public class HeroSpecialEffect
{
    public float hero_Stun = 0f;
    public float hero_Silent = 0f;
    public float hero_Tied = 0f;

    public void IniData()
    {
        hero_Stun = 0f;
        hero_Silent = 0f;
        hero_Tied = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {
    }
}
