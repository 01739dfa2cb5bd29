/*
 * Holds the player's saved progress and reads and writes it through PlayerPrefs. This covers
 * level, experience and currencies, one HeroInfo per hero slot, one AdventureInfo per battlefield,
 * per-chapter star snapshots, seen-group flags and store purchases. LoadData must run before most
 * queries, because it creates the hero, adventure and flag collections. The currency and level
 * mutators change memory only; nothing reaches PlayerPrefs until SaveData, apart from AddExp,
 * which saves itself. The owned-hero helpers treat the owned heroes, in slot order, as a ring for
 * carousel navigation.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class PlayerInfo
{
    /// <summary>
    /// Entries stay null until LoadData fills each slot.
    /// </summary>
    public HeroInfo[] playerHero = new HeroInfo[GameDefine._maxDataLiteHero];
    public List<AdventureInfo> adventureInfos = new List<AdventureInfo>();

    public PlayerInfo()
    {
        chapterPreviouStars = new List<int>();
        ownStore = new OwnStore();
    }
    public int playerLv { get; private set; }
    public int playerExp { get; private set; }
    public int playerGold { get; private set; }
    public int playerGem { get; private set; }
    public int unlimitedAdventureLevel { get; private set; }
    public int playerMaxExp { get; private set; }
    public int playerBuildingLv { get; private set; }
    public List<int> chapterPreviouStars { get; private set; }
    public OwnStore ownStore { get; private set; }
    public int accumulationGold { get; private set; }
    public bool[] lookedStageGroupIds { get; private set; }

    public void LoadData()
    {
        playerLv = PlayerPrefs.GetInt("playerLv", GameDefine._preset_Player_Lv);
        playerExp = PlayerPrefs.GetInt("playerExp", GameDefine._preset_Player_Exp);
        playerGold = PlayerPrefs.GetInt("playerGold", GameDefine._preset_Player_Gold);
        playerGem = PlayerPrefs.GetInt("playerGem", GameDefine._preset_Player_Gem);
        playerBuildingLv = PlayerPrefs.GetInt("playerBuildingLv", GameDefine._preset_Player_BuildingLv);
        accumulationGold = PlayerPrefs.GetInt("accumulationGold", 0);

        // The slot index passed to LoadData selects which hero's saved keys are read.
        for (int i = 0; i < GameDefine._maxDataLiteHero; i++)
        {
            playerHero[i] = new HeroInfo();
            playerHero[i].LoadData(i);
        }

        unlimitedAdventureLevel = PlayerPrefs.GetInt("adventureLevel", GameDefine._preset_AdventureLevel);

        // Rebuilt in battlefield order, so list position i holds battlefield i.
        adventureInfos.Clear();
        for (int i = 0; i < BattleFieldReader._totalBattleField; i++)
        {
            var data = BattleFieldReader.GetBattleFieldData(i);
            AdventureInfo tmpAdventureInfo = new AdventureInfo();
            tmpAdventureInfo.Init(data._id);
            tmpAdventureInfo.LoadData();
            adventureInfos.Add(tmpAdventureInfo);
        }

        chapterPreviouStars.Clear();
        for (int i = 0; i < BattleFieldReader.GetChapterMaxCount(); i++)
        {
            int lastTotalStar = PlayerPrefs.GetInt(string.Format("chapterPreviousStar{0}", i), 0);
            chapterPreviouStars.Add(lastTotalStar);
        }

        // Sized to the highest group id plus one, so any group id from 0 up to the max indexes the
        // array directly. Flags are stored as 1 or 0.
        lookedStageGroupIds = new bool[BattleFieldReader.GetMaxGroupId() + 1];
        for (int i = 0; i < lookedStageGroupIds.Length; i++)
        {
            int value = PlayerPrefs.GetInt(string.Format("finishedStageGroupId{0}", i), 0);
            lookedStageGroupIds[i] = value == 1 ? true : false;
        }

        ownStore.LoadData();
        // Computed last, from the level just loaded.
        playerMaxExp = PlayerReader.GetMaxExp(playerLv);
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("playerLv", playerLv);
        PlayerPrefs.SetInt("playerExp", playerExp);
        PlayerPrefs.SetInt("playerGold", playerGold);
        PlayerPrefs.SetInt("playerGem", playerGem);
        PlayerPrefs.SetInt("playerBuildingLv", playerBuildingLv);
        PlayerPrefs.SetInt("accumulationGold", accumulationGold);
        PlayerPrefs.SetInt("adventureLevel", unlimitedAdventureLevel);

        foreach (AdventureInfo adventure in adventureInfos)
        {
            adventure.SaveData();
        }

        for (int i = 0; i < GameDefine._maxDataLiteHero; i++)
        {
            playerHero[i].SaveData();
        }

        for (int i = 0; i < chapterPreviouStars.Count; i++)
        {
            PlayerPrefs.SetInt(string.Format("chapterPreviousStar{0}", i), chapterPreviouStars[i]);
        }

        for (int i = 0; i < lookedStageGroupIds.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("finishedStageGroupId{0}", i), lookedStageGroupIds[i] ? 1 : 0);
        }

        ownStore.SaveData();
    }

    public void ResetData()
    {
        playerLv = GameDefine._preset_Player_Lv;
        playerExp = GameDefine._preset_Player_Exp;
        playerGold = GameDefine._preset_Player_Gold;
        playerGem = GameDefine._preset_Player_Gem;
        playerBuildingLv = GameDefine._preset_Player_BuildingLv;
        accumulationGold = 0;
        unlimitedAdventureLevel = GameDefine._preset_AdventureLevel;

        // The adventures are rebuilt fresh without LoadData, so they carry only their Init state.
        adventureInfos.Clear();
        for (int i = 0; i < BattleFieldReader._totalBattleField; i++)
        {
            var data = BattleFieldReader.GetBattleFieldData(i);
            AdventureInfo tmpAdventureInfo = new AdventureInfo();
            tmpAdventureInfo.Init(data._id);
            adventureInfos.Add(tmpAdventureInfo);
        }

        for (int i = 0; i < GameDefine._maxDataLiteHero; i++)
        {
            playerHero[i].ResetData();
        }

        for (int i = 0; i < chapterPreviouStars.Count; i++)
        {
            chapterPreviouStars[i] = 0;
        }

        for (int i = 0; i < lookedStageGroupIds.Length; i++)
        {
            lookedStageGroupIds[i] = false;
        }

        ownStore.ResetData();
        // DeleteAll clears every PlayerPrefs key, not just this class's keys. SaveData then writes
        // the defaults, and LoadData reads them back to rebuild every collection.
        PlayerPrefs.DeleteAll();

        SaveData();
        LoadData();
    }

    public void AddExp(int earnExp)
    {
        playerExp += earnExp;

        // The loop handles gains worth several levels. For example, exp 80 with max 100 plus 150
        // gives 230, then 130 at the next level; if that level's max is 120, it ends at 10, two
        // levels up.
        while (playerExp >= playerMaxExp)
        {
            playerExp -= playerMaxExp;
            playerLv += 1;
            playerMaxExp = PlayerReader.GetMaxExp(playerLv);
        }

        SaveData();
    }

    public void AddGold(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("AddGold Fail. value:{0}", value));
            return;
        }
        playerGold += value;
        // The balance is capped at MaxGold. The lifetime total is not capped, except that an int
        // overflow, which wraps negative, is pinned to int.MaxValue.
        if (playerGold > GameDefine.MaxGold)
        {
            playerGold = GameDefine.MaxGold;
        }
        accumulationGold += value;
        if (accumulationGold < 0)
        {
            accumulationGold = int.MaxValue;
        }
    }

    public void ReduceGold(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("ReduceGold Fail. value:{0}", value));
            return;
        }
        playerGold -= value;
        // The balance floors at 0 when the amount exceeds it.
        if (playerGold < 0)
        {
            playerGold = 0;
        }
    }

    public void AddGem(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("AddGem Fail. value:{0}", value));
            return;
        }
        playerGem += value;
    }

    public void ReduceGem(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("ReduceGem Fail. value:{0}", value));
            return;
        }
        playerGem -= value;
    }

    public void AddAdventureLevel(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("AddAdventureLevel Fail. value:{0}", value));
            return;
        }

        unlimitedAdventureLevel += value;
    }

    public void ReduceAdventureLevel(int value)
    {
        if (value < 0)
        {
            Debug.LogError(string.Format("ReduceAdventureLevel Fail. value:{0}", value));
            return;
        }
        unlimitedAdventureLevel -= value;
        // The level floors at 1, so reducing level 3 by 5 leaves 1.
        if (unlimitedAdventureLevel < 1)
        {
            unlimitedAdventureLevel = 1;
        }
    }

    public float GetExpPercent()
    {
        // The cast to float keeps the fraction: 30 of 120 gives 0.25 rather than integer 0.
        return (float)playerExp / playerMaxExp;
    }

    public void BuildingLevelUp()
    {
        playerBuildingLv++;
        // These run on every level-up past each threshold, so the same 100% progress is reported
        // again.
        if(playerBuildingLv >= 1)
        {
            SelfGameService.Instance.ReportProgress(AchievementType.HasHome, 100);
        }
        if(playerBuildingLv >= 6)
        {
            SelfGameService.Instance.ReportProgress(AchievementType.HasCastle, 100);
        }
    }

    public int GetTotalStar()
    {
        int totalStar = 0;
        foreach (AdventureInfo info in adventureInfos)
        {
            totalStar += info.starAmount;
        }
        return totalStar;
    }

    public float GetStarBuffEffect()
    {
        // The curve is 1.7 raised to stars / (75 + stars / 60). Zero stars gives 1; 60 stars gives
        // 1.7^(60/76), about 1.52.
        return Mathf.Pow(1.7f, GetTotalStar() / (75f + (GetTotalStar() / 60f)));
    }

    public float GetBuildingEffect()
    {
        return BuildingReader.GetBuildingEffect(playerBuildingLv);
    }

    public float GetPlayerBuffEffect()
    {
        return GetStarBuffEffect() + GetBuildingEffect();
    }

    //starUpCount = 0 是獲得下一星數所提升的效果 ， starUpCount 不等於0可以看 starUpCount 星後所有提升的效果
    public float GetStarLevelUpEffect(int starUpCount = 0)
    {
        // This is the star-buff curve at the total plus starUpCount, minus the curve at the
        // current total. With the default 0 both terms are equal, so the result is 0.
        return Mathf.Pow(1.7f, (GetTotalStar() + starUpCount) / (75f + ((GetTotalStar() + starUpCount) / 60f))) - Mathf.Pow(1.7f, (GetTotalStar()) / (75f + ((GetTotalStar()) / 60f)));
    }

    public float GetBuildingLevelUpEffect()
    {
        // This is the gain between the previous building level and the current one.
        return BuildingReader.GetBuildingEffect(playerBuildingLv) - BuildingReader.GetBuildingEffect(playerBuildingLv - 1);
    }

    public int GetTotalStarByStageID(int stageID)
    {
        // Indexes the list by position, which LoadData fills in battlefield order.
        return adventureInfos[stageID].starAmount;
    }

    public int GetTotalStarByChapterId(int chapterId)
    {
        int totalStar = 0;
        foreach (AdventureInfo info in adventureInfos)
        {
            if (info.chapterId != chapterId)
            {
                continue;
            }

            totalStar += info.starAmount;
        }
        return totalStar;
    }

    public int GetLastFinishStage()
    {
        // Returns -1 when no stage is finished.
        int maxStageId = -1;
        foreach(AdventureInfo info in adventureInfos)
        {
            if(info.isFinish && info.stageId > maxStageId)
            {
                maxStageId = info.stageId;
            }
        }
        return maxStageId;
    }

    public int GetNewestUnfinishStageId()
    {
        // With nothing finished this is 0. Once the last battlefield is finished, the next id
        // would run past the end, so it is clamped to the final battlefield.
        int stageId = GetNextStageId(GetLastFinishStage());
        if (stageId >= BattleFieldReader._totalBattleField)
        {
            stageId = BattleFieldReader._totalBattleField - 1;
        }
        return stageId;
    }

    public int GetNextStageId(int stageId)
    {
        return (stageId += 1);
    }

    public AdventureInfo FindAdventrue(int stageId)
    {
        AdventureInfo info = adventureInfos.Find(x => x.stageId == stageId);
        return info;
    }

    public void FinishStage(int stageId, bool[] starList)
    {
        var adventure = FindAdventrue(stageId);
        if (adventure == null)
        {
            Debug.Log(string.Format("FinishStage Fail, adventure == null. stageId:{0}", stageId));
            return;
        }
        // The star flags must have exactly OneBattleStarCount entries, and each true entry counts
        // as one star.
        if(starList.Length != GameDefine.OneBattleStarCount)
        {
            Debug.Log(string.Format("FinishStage Fail, starList.Length != StarMax. stageId:{0}, starList.Length{1}", stageId, starList.Length));
            return;
        }

        int starAmount = 0;
        for(int i = 0; i < starList.Length; i++)
        {
            if(starList[i])
            {
                starAmount++;
            }
        }

        adventure.Finish(starAmount);

        // Star
        SelfGameService.Instance.ReportScore(LeaderboardType.Star, GetTotalStar());
        //gold
        SelfGameService.Instance.ReportScore(LeaderboardType.AccumulationGold, accumulationGold);

        // Chapters are 1-based. The achievement enums are offset from their first chapter member,
        // which assumes consecutive values per chapter.
        int chapterIndex = adventure.chapterId - 1;
        // Finishing the last stage of a chapter reports that chapter's completion. For example,
        // with 10 battles per chapter, stage ids 9, 19 and so on trigger it.
        if((stageId + 1) % GameDefine.OneChapterBattleCount == 0)
        {
            SelfGameService.Instance.ReportProgress(AchievementType.Chapter1 + chapterIndex, 100);
        }
        // The all-stars achievement needs full stars on this run and the chapter total at its
        // maximum.
        if(starAmount == GameDefine.OneBattleStarCount && GetTotalStarByChapterId(adventure.chapterId) == (GameDefine.OneBattleStarCount * GameDefine.OneChapterBattleCount))
        {
            SelfGameService.Instance.ReportProgress(AchievementType.ChapterAll1 + chapterIndex, 100);
        }
    }

    /// <summary>
    /// Swaps in the chapter's current star total and returns the previous snapshot, so a caller can
    /// compare the two. The snapshot persists only on SaveData. A chapter outside 1 to the chapter
    /// count returns 0.
    /// </summary>
    public int UpdateStarChangedCount(int chapterId)
    {
        if (chapterId < 1 || chapterId > BattleFieldReader.GetChapterMaxCount())
        {
            return 0;
        }
        int index = chapterId - 1;
        int lastTotalStar = chapterPreviouStars[index];

        chapterPreviouStars[index] = GetTotalStarByChapterId(chapterId);

        return lastTotalStar;
    }

    public void SetLookStageGroupId(int stageId)
    {
        var data = BattleFieldReader.GetBattleFieldData(stageId);
        int groupId = data._groupId;
        // A stage whose group falls outside the flag array is logged and left unmarked.
        if (groupId < 0 || groupId >= lookedStageGroupIds.Length)
        {
            Debug.Log(string.Format("SetLookStageGroupId Fail. groupdId:{0}", groupId));
            return;
        }
        lookedStageGroupIds[groupId] = true;
    }

    public bool IsLookedStageGroupId(int stageId)
    {
        var data = BattleFieldReader.GetBattleFieldData(stageId);
        return IsLookedStageGroupIdByGroupId(data._groupId);
    }

    bool IsLookedStageGroupIdByGroupId(int groupId)
    {
        if (groupId < 0 || groupId >= lookedStageGroupIds.Length)
        {
            Debug.Log(string.Format("IsLookedStageGroupId Fail. groupdId:{0}", groupId));
            return false;
        }
        return lookedStageGroupIds[groupId];
    }

    public List<int> GetUnlockStageId(int stageId)
    {
        var data = BattleFieldReader.GetBattleFieldData(stageId);
        int groupId = data._groupId;
        return GetUnlockStageIdByGroupId(groupId);
    }

    List<int> GetUnlockStageIdByGroupId(int groupId)
    {
        List<int> unlockStageIds = new List<int>();
        // Scans every battlefield and returns the ids of all that share the group, including the
        // queried stage.
        for(int i = 0; i < BattleFieldReader._totalBattleField; i++)
        {
            var data = BattleFieldReader.GetBattleFieldData(i);
            if (data._groupId == groupId)
            {
                unlockStageIds.Add(data._id);
            }
        }
        return unlockStageIds;
    }

    public int GetNewestUnfinishGroupId()
    {
        return BattleFieldReader.GetBattleFieldData(GetNewestUnfinishStageId())._groupId;
    }

    public bool CanAdventruePlay(AdventureInfo adventrue)
    {
        // Owning the Stage store item lets any adventure be played. Otherwise the adventure's own
        // CanPlay decides.
        if (!HasStoreItem(OwnStoreType.Stage) && !adventrue.CanPlay())
        {
            return false;
        }
        return true;
    }

    public HeroInfo GetHeroInfo(int heroId)
    {
        // Returns null for an id outside the hero array.
        if (heroId >= playerHero.Length || heroId < 0)
        {
            Debug.LogError(string.Format("GetHeroInfo Fail. heroId:{0}", heroId));
            return null;
        }

        return playerHero[heroId];
    }

    public List<int> GetOwnedHeroIds()
    {
        List<int> ownedHeroIds = new List<int>();
        for(int i = 0; i < playerHero.Length; i++)
        {
            var heroInfo = playerHero[i];
            // Slots can be null before LoadData has filled them.
            if(heroInfo == null)
            {
                continue;
            }

            if(!heroInfo.Owned())
            {
                continue;
            }

            // Ids come out in slot order, which sets the order of the carousel ring.
            ownedHeroIds.Add(heroInfo.id);
        }

        return ownedHeroIds;
    }

    // index 為我擁有的英雄index，而非遊戲內的英雄index
    public int GetOwnedHeroIdByIndex(int index)
    {
        var heroIds = GetOwnedHeroIds();
        if(index >= heroIds.Count || index < 0)
        {
            return -1;
        }
        return heroIds[index];
    }

    // index 為我擁有的英雄index，而非遊戲內的英雄index
    public int GetOwnedHeroIndexById(int heroId)
    {
        var heroIds = GetOwnedHeroIds();
        for (int i = 0; i < heroIds.Count; i++)
        {
            var id = heroIds[i];
            if (id == heroId)
            {
                return i;
            }
        }
        return -1;
    }

    public int GetCircleNextHeroId(int heroId)
    {
        List<int> ownedHeroIds = GetOwnedHeroIds();
        // An id that is not owned gives -1, so the next index is 0 and the first owned hero is
        // returned.
        int heroIndex = ownedHeroIds.FindIndex(x => x == heroId);
        int nextHeroIdIndex = heroIndex + 1;
        if(nextHeroIdIndex >= ownedHeroIds.Count)
        {
            nextHeroIdIndex = 0;
        }
        return ownedHeroIds[nextHeroIdIndex];
    }

    public int GetCirclePreHeroId(int heroId)
    {
        List<int> ownedHeroIds = GetOwnedHeroIds();
        int heroIndex = ownedHeroIds.FindIndex(x => x == heroId);
        // An id that is not owned gives -2 here, which wraps to the last owned hero.
        int preHeroIdIndex = heroIndex - 1;
        if (preHeroIdIndex < 0)
        {
            preHeroIdIndex = ownedHeroIds.Count - 1;
        }
        return ownedHeroIds[preHeroIdIndex];
    }

    public int GetCircleHeroId(int heroId, int moveIndex)
    {
        List<int> ownedHeroIds = GetOwnedHeroIds();
        int heroIndex = ownedHeroIds.FindIndex(x => x == heroId);
        // The not-found return of 0 also covers an empty owned list, before the modulo could
        // divide by zero.
        if(heroIndex == -1)
        {
            //error
            Debug.Log(string.Format("GetCircleHeroId fail. Can't find heroId:{0}", heroId));
            return 0;
        }
        heroIndex += moveIndex;
        // C#'s % keeps the sign of the dividend, so one added Count fixes negatives. For example,
        // with 4 owned heroes, index 1 moved by -6 gives -5 % 4 = -1, which becomes 3.
        heroIndex %= ownedHeroIds.Count;
        if(heroIndex < 0)
        {
            heroIndex += ownedHeroIds.Count;
        }
        return ownedHeroIds[heroIndex];
    }

    public void BuyStoreItem(string productId)
    {
        ownStore.BuyStoreItem(productId);
    }

    public bool HasStoreItem(string productId)
    {
        return ownStore.HasStoreItem(productId);
    }

    public bool HasStoreItem(OwnStoreType type)
    {
        return ownStore.HasStoreItem(type);
    }

}
