/*
 * Applies each skill slot's effect to the hero's stat objects. For every slot it takes the skill
 * id from the hero table, the level from the saved data and the group from the skill table, then
 * adds that level's effect to the field the group selects. Percent-type effects are stored in
 * units of 1/10000, so an effect of 1500 adds 0.15. Every case adds and none assigns, so the
 * target fields must be zeroed first or repeated calls will stack.
 */
using UnityEngine;

public class HeroSkill
{
    public void CalculateData(HeroInfo hero)
    {
        // Every slot up to _maxHeroSkills − 1 is visited, including slots at level 0; whatever
        // GetEffect returns for level 0 is still added.
        for (int slot = 0; slot < GameDefine._maxHeroSkills; slot++)
        {
            SetEffect(hero, slot);
        }
    }

    private void SetEffect(HeroInfo hero, int SkillSlot)
    {
        // 根據技能ID和技能等級遊戲得到技能效果；根據技能分組判斷將技能效果提出並放在暫存變數；外掛計算暫存變數於提升能力值
        int skillId = HeroLiteReader.GetSkillID(hero.id, SkillSlot);
        int skillLv = hero.GetSkillLv(SkillSlot);
        int group = HeroSkillReader.GetGroup(skillId);

        // A group outside 0–19 matches no case and changes nothing.
        switch (group)
        {
            case 0:
                hero.hero_Hp.hero_Hp_Buff_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 1:
                // An effect of 2500 becomes 0.25, which HeroHp later turns into HP × 1.25.
                hero.hero_Hp.hero_Hp_Buff_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 2:
                hero.hero_Atk.hero_Atk_buff_Max_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 3:
                hero.hero_Atk.hero_Atk_buff_Max_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 4:
                hero.hero_Atk.hero_Atk_buff_Min_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 5:
                hero.hero_Atk.hero_Atk_buff_Min_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 6:
                hero.hero_BallRange.hero_BallRange_Buff_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 7:
                // This is stored as a fraction; GetDamage clamps the per-hit chance to 0..1.
                hero.hero_Atk.hero_Atk_criticalChance += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 8:
                hero.hero_Atk.hero_Atk_CriticalDamage += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 9:
                hero.hero_LifeSteal.lifeSteal_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 10:
                hero.hero_LifeSteal.lifeSteal_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 11:
                hero.hero_GoldDrop.goldDrop_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 12:
                hero.hero_GoldDrop.goldDrop_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 13:
                // Stun, silent and tied (groups 13–15) are all stored as fractions of 1.
                hero.hero_SpecialEffect.hero_Stun += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 14:
                hero.hero_SpecialEffect.hero_Silent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 15:
                hero.hero_SpecialEffect.hero_Tied += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 16:
                hero.hero_Atk.hero_Atk_bossDamage_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 17:
                hero.hero_Atk.hero_Atk_bossDamage_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
            case 18:
                // This flat defence is in place before HeroHp.CalculateData adds the table's
                // defence on top of it.
                hero.hero_Hp.hero_Hp_Def_Normal += HeroSkillReader.GetEffect(skillId, skillLv);
                break;
            case 19:
                hero.hero_Hp.hero_Hp_Def_Percent += HeroSkillReader.GetEffect(skillId, skillLv) / 10000f;
                break;
        }
    }
}
