using UnityEngine;

/// <summary>
/// HP and defence; the final values come from the hero table, with the skills' buffs on top.
/// </summary>
public class HeroHp
{
    public int hero_Hp_Original = 0;
    public int hero_Hp_Buff_Normal = 0;
    public float hero_Hp_Buff_Percent = 0f;
    public int hero_Hp_Final = 0;

    public int hero_Hp_Def_Normal = 0;
    public float hero_Hp_Def_Percent = 0f;

    public void IniData()
    {
        hero_Hp_Buff_Normal = 0;
        hero_Hp_Buff_Percent = 0f;
        hero_Hp_Def_Normal = 0;
        hero_Hp_Def_Percent = 0f;
    }
    public void CalculateData(HeroInfo hero)
    {
        hero_Hp_Final = (int)(HeroLiteReader.Data[hero.id]._realHP * (1f + hero_Hp_Buff_Percent) + hero_Hp_Buff_Normal);
        // Added to the flat defence bonus that skill group 18 put in earlier in the load.
        hero_Hp_Def_Normal += HeroLiteReader.Data[hero.id]._realDEF;
    }

    /// <summary>
    /// Returns the stored final HP; the hero and lv arguments have no effect.
    /// </summary>
    public int GetHP(HeroInfo hero, int lv)
    {
        return hero_Hp_Final;
    }
}
