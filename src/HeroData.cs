/*
 * Holds one hero's saved progress: evolve, level, three strengthen records and skill levels, all
 * read from PlayerPrefs under keys prefixed by the hero id. LoadData fills these fields first and
 * then calls the OnLoadData hook, so a subclass can derive stats from the fresh values. SaveData
 * writes back only the evolve count. An evolve above zero marks the hero as owned.
 */
using UnityEngine;

public class HeroData
{
    public int id { get; protected set; }

    public int evolve { get; protected set; }

    public int lv { get; protected set; }

    public HeroStrengthen strengthenVit { get; protected set; }

    public HeroStrengthen strengthenStr { get; protected set; }

    public HeroStrengthen strengthenDex { get; protected set; }

    protected int[] hero_SkillLV;

    protected Data_HeroLite_Define m_defineData = new Data_HeroLite_Define();

    public HeroData()
    {
        hero_SkillLV = new int[GameDefine._maxHeroSkills];
        strengthenVit = new HeroStrengthen();
        strengthenStr = new HeroStrengthen();
        strengthenDex = new HeroStrengthen();
    }

    public void LoadData(int heroId)
    {
        id = heroId;
        m_defineData = HeroLiteReader.Data[id];
        // Example key for hero 3: "3hero_Evolve". A missing key means evolve 0, that is, not
        // owned.
        evolve = PlayerPrefs.GetInt(id + "hero_Evolve", 0);
        // Heroes with no saved level start at GetSpecialLv, 1 for most.
        lv = PlayerPrefs.GetInt(id + "hero_Lv", GetSpecialLv(id));

        // The strengthen records load after evolve and level because HeroStrengthen.LoadData reads
        // both to compute its cap.
        strengthenVit.LoadData(this, "VIT");
        strengthenStr.LoadData(this, "STR");
        strengthenDex.LoadData(this, "DEX");

        for (int i = 0; i < GameDefine._maxHeroSkills; i++) 
        {
            // Example key: "3_Skill_0"; a missing key gives skill level 0.
            hero_SkillLV[i]= PlayerPrefs.GetInt(id + "_Skill_" + i, 0);
        }

        OnLoadData(heroId);
    }
    virtual protected void OnLoadData(int heroId)
    {

    }

    public void SaveData()
    {
        PlayerPrefs.SetInt(id + "hero_Evolve",evolve);
    }
    virtual protected void OnBeforeSaveData()
    {

    }

    public void AddLv(int v)
    {
        // A negative value is only logged; it is still added to the level.
        if (v < 0)
        {
            Debug.LogError(string.Format("HeroData AddLv fail. value:{0}", v));        
        }

        lv += v;
    }

    public void AddEvolve(int v)
    {
        // As with AddLv, a negative value is logged and then added anyway.
        if (v < 0)
        {
            Debug.LogError(string.Format("HeroData AddEvolve fail. value:{0}", v));        
        }

        evolve += v;
    }

    public void SetEvolve(int v)
    {
        evolve = v;
    }

    public bool Owned()
    {
        return evolve > 0;    
    }

    public int GetSkillLv(int skillSlot)
    {
        if (skillSlot < 0 || skillSlot >= GameDefine._maxHeroSkills)
        {
            Debug.LogError(string.Format("HeroData AddSkillLv fail. skillSolt{0}", skillSlot));        
        }

        return hero_SkillLV[skillSlot];
    }

    public void AddSkillLv(int skillSlot, int addLevel)
    {
        if (addLevel < 0 || skillSlot < 0 || skillSlot >= GameDefine._maxHeroSkills)
        {
            Debug.LogError(string.Format("HeroData AddSkillLv fail. addLevel:{0}, skillSolt{1}", addLevel, skillSlot));        
        }

        hero_SkillLV[skillSlot] += addLevel;
    }

    protected int GetSpecialLv(int hero_id)
    {
        int startLv = 1;

        switch (hero_id)
        {
            case 4:
                startLv = 9;
                break;
            case 7:
                startLv = 6;
                break;
        }

        return startLv;
    }
}
