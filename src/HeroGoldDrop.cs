/*
 * Holds the gold-drop flat and percent bonuses that skills add after IniData zeroes them;
 * CalculateData does nothing with them.
 */
using UnityEngine;

public class HeroGoldDrop
{
    public int goldDrop_Normal = 0;
    public float goldDrop_Percent = 0f;

    public void IniData()
    {
        goldDrop_Normal = 0;
        goldDrop_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {

    }
}
