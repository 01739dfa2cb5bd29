/*
 * Game-wide tuning values: fixed constants for chapters, stars and gold, static sizes that the
 * table readers use to allocate their Data arrays and bound their loops, starting player values,
 * and two element-versus-element tables. Most entries are mutable static fields rather than const,
 * so each reader takes its array size from the value present when that reader's class is first
 * used.
 */
using UnityEngine;

public static class GameDefine {
	public const int OneChapterBattleCount = 25;
	public const int OneBattleStarCount = 3;
	public const int ChapterTitleStartStringId = 100;
	public const float LowestComicLight = 0.125f;
	public const int LiteLastStageId = 25;
	public const int LiteLastLookAdStageId = 25;
	/// <summary>
	/// 999,999,999 stays below int's maximum of 2,147,483,647, so a value capped here fits in an
	/// int.
	/// </summary>
	public const int MaxGold = 999999999;

	public static	int	_screenWidth	= 640;
	public static	int	_screenHeight	= 960;
	public static	float		_ParticleScale= 480.0f; //480

	/// <summary>
	/// HeroReader reads this many skill columns (12 to 21 at 10) and PlayerReader sizes and fills
	/// its per-level skill cost array with it.
	/// </summary>
	public static	int	_maxHeroSkills	= 10;
	/// <summary>
	/// HeroReader reads this many evolve cost columns starting at column 22, and GetEvolveCost
	/// returns 0 for any evolve level above it.
	/// </summary>
	public static	int _maxEvolveTimes = 2;		//dynamic limitation : break
	
	/// <summary>
	/// Each _maxData value sets the length of a reader's static Data array; a table row whose id is
	/// at or above it throws IndexOutOfRangeException during ReadData.
	/// </summary>
	public static	int			_maxDataHero	= 15;
	public static	int			_maxDataHeroSkill	= 200;
	
	public static	int		_maxDataMonster	= 150;
	
	public static	int		_maxDataBattleField	= 300;
	
	public static	int		_maxDataString	= 500;
	public static	int		_maxDataStringHero	= 500;
	
	public static	int		_maxDataConversation	= 500;
	
	public static	int		_maxDataTrap	= 20;
	
	public static	int		_maxDataPercent	= 20;
	
	//leveling system
	public static	int		_maxDataPlayer	= 100;

	//story
	public static int _maxDataStory = 600;
	/// <summary>
	/// Sets how many dialog lines one story can hold; StoryReader sizes its per-story arrays with
	/// it and isExist checks dialog ids against it.
	/// </summary>
	public static int _maxDataDialog = 50;
	public static int _maxDataEmotion = 100;

	//tutorial
	public static int _maxDataTutorial = 100;

	//treasure
	public static int _maxDataTreasure = 100;
	
	public static	int _MaxPlayerLv = 60;	//Lv 30 -> 60
	
	//building, maxleveling : 7;
	public static int _maxDataBuilding = 7;
	
	//GachaSystem
	public static int			_maxDataLiteHero = 8;
	
	public static int			_maxHeroLiteAbility	= 5;
	
	public static int			_maxHeroLiteSkillPicName = 3;
	
	public static	int		_maxHero_Ball = 16;
	
	//other limit
	
	public static	float		_ShakeLimit = 0.5f;
	
	//preset value
	public static int			_preset_Player_Lv = 1;
	public static int			_preset_Player_Exp = 0;
	public static int			_preset_Player_Gold = 0;
	public static int			_preset_Player_Gem = 0;
	public static int			_preset_StoryModeStage = 0;
	public static int			_preset_AdventureLevel = 3;
	public static  int			_preset_Player_BuildingLv = 0;
	
	
	//每属性元素之间的互相影响数值
	public static float[,]		_DamageBetweenElementEffect = { { 1.00f, 0.50f, 1.50f, 0.85f, 1.15f},
		{ 1.50f, 1.00f, 0.50f, 1.00f, 1.00f},
		{ 0.50f, 1.50f, 1.00f, 1.15f, 0.85f},
		{ 1.15f, 1.00f, 0.85f, 0.50f, 1.50f},
		{ 0.85f, 1.00f, 1.15f, 1.50f, 0.50f}};
	
	
	/// <summary>
	/// Mirrors the damage table cell for cell: -1.00 sits where damage is 0.50, 0.15 where it is
	/// 1.50, 0.05 where it is 1.15, -0.2 where it is 0.85 and 0 where it is 1.00, so a change to
	/// one table needs the matching cell changed in the other.
	/// </summary>
	public static float[,]		_CriticleChanceBetweenElementEffect 
	= { { 00.00f, -1.00f, 0.15f, -0.2f, 0.05f},
		{ 0.15f, 00.00f, -1.00f, 0, 0},
		{ -1.00f, 0.15f, 00.00f, 0.05f, -0.2f},
		{ 0.05f, 00.00f, -0.2f, -1.00f, 0.15f},
		{ -0.2f, 00.00f, 0.05f, 0.15f, -1.00f}};
	
	public static  int			MaxStarAmount = 3;
	
	public static  float		PresetVolume = 1.0f;
}
