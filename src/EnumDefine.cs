/*
 * Central enumerations for the game's element, battle, stage, movement and scoring categories,
 * plus lookups that turn element names from data files into Element values and Element values into
 * UI sprite names. HeroReader and MonsterReader call GetElement while parsing their tables. The
 * three sprite lookups share one five-case shape and fall back to an empty string for anything
 * that is not a real element.
 */
using UnityEngine;
using System.Collections.Generic;

public static class EnumDefine {

	static Dictionary<string,int>	ht;
	
	//element
	public enum Element {Error = -1, Fire = 0, Water=1, Wood=2,Sun=3,Dark=4}
	
	//BattleFieldState (strengThen layer)
	public enum BattleFieldState {Introduction,Story_OP,PreView,PickUp,Battle,Story_ED,BattleResultWin,BattleResultLose}
	
	//MonsterMoveState
	public enum MoveState {Null, overWrite, backToStart, auto}
	
	//StageType
	public enum StageType {Normal, Boss, Treasure}
	
	//KnockType
	public enum KnockType {NormalObject, NormalAttack, CriticalAttack}
	
	//Percentage - new Model : replace Friction by Vit
	public enum Percent {HP, ATK, HIT, VIT, STR, DEX, Damage, BallRange, Critical, ToBoss, Defense, Drop, LifeDrain}
	
	//ThreeStarType
	public enum ThreeStarType {HP, BallUse, KillMonster, Accuracy, CriticalTimes,TimeLeft
		, DestroyObject, Bounce, BanHero, TreasureOpen, Star , Win}
	
	//ThreeStar win condition (text 86 + value)
	public static class ThreeStar {public const int KillAllMonster = 0; public const int KillBoss = 1;}
	
	//TrapDropType
	public enum TrapDropType {Small, Large, Nothing}
	
	//StrengthenMode
	public enum StrengthenMode {Forge,Advance, Ultimate}
	
	//MoveMode
	public enum MoveMode {Stay, Walk_BackAndForth, Walk_Cycle, Jump_BackAndForth, Jump_Cycle, Teleport_Random, Ghost_Random}
	
	/// <summary>
	/// Matches the exact, case-sensitive column text; any other text, including null or text with
	/// stray spaces, falls to the default and yields Element.Error instead of throwing.
	/// </summary>
	public static Element GetElement(string tmps)
	{
		Element tmpE = Element.Error;
		switch (tmps) 
		{
		case "Fire":
			tmpE = Element.Fire;
			break;
		case "Water":
			tmpE = Element.Water;
			break;
		case "Wood":
			tmpE = Element.Wood;
			break;
		case "Sun":
			tmpE = Element.Sun;
			break;
		case "Dark":
			tmpE = Element.Dark;
			break;
		default :
			tmpE = Element.Error;
			break;
		}
		return tmpE;
	}

	/// <summary>
	/// Returns the frame background sprite name for one of the five elements; Element.Error or any
	/// other value logs a message and returns an empty string.
	/// </summary>
	public static string GetUISpriteBG(Element myElement)
	{
		string sprite = string.Empty;
		switch (myElement) 
		{
		case Element.Fire:
			sprite = "Battle_CharacterFrame_Red_Bg";
			break;
		case Element.Water:
			sprite = "Battle_CharacterFrame_Blue_Bg";
			break;
		case Element.Wood:
			sprite = "Battle_CharacterFrame_Green_Bg";
			break;
		case Element.Sun:
			sprite = "Battle_CharacterFrame_Yellow_Bg";
			break;
		case Element.Dark:
			sprite = "Battle_CharacterFrame_Violet_Bg";
			break;
		default:
			Debug.Log ("GetUISpriteBG Error");
			sprite = string.Empty;
			break;
		}
		return sprite;
	}

	/// <summary>
	/// Same mapping as GetUISpriteBG but to the highlighted "on" frame sprites, with the same
	/// empty-string result for Error.
	/// </summary>
	public static string GetUISpriteOn(Element myElement)
	{
		string sprite = string.Empty;
		switch (myElement) 
		{
		case Element.Fire:
			sprite = "Battle_CharacterFrame_Red_on";
			break;
		case Element.Water:
			sprite = "Battle_CharacterFrame_Blue_on";
			break;
		case Element.Wood:
			sprite = "Battle_CharacterFrame_Green_on";
			break;
		case Element.Sun:
			sprite = "Battle_CharacterFrame_Yellow_on";
			break;
		case Element.Dark:
			sprite = "Battle_CharacterFrame_Violet_on";
			break;
		default:
			Debug.Log ("GetUISpriteBG Error");
			sprite = string.Empty;
			break;
		}
		return sprite;
	}

	/// <summary>
	/// Returns the element icon sprite name; Sun maps to the icon whose name uses "Light". Unlisted
	/// values log and return an empty string.
	/// </summary>
	public static string GetUISpriteElement(Element myElement)
	{
		string sprite = string.Empty;
		switch (myElement) 
		{
		case Element.Fire:
			sprite = "Battle_Fire_Icon";
			break;
		case Element.Water:
			sprite = "Battle_Water_Icon";
			break;
		case Element.Wood:
			sprite = "Battle_Wood_Icon";
			break;
		case Element.Sun:
			sprite = "Battle_Light_Icon";
			break;
		case Element.Dark:
			sprite = "Battle_Dark_Icon";
			break;
		default:
			Debug.Log ("GetUISpriteBG Error");
			sprite = string.Empty;
			break;
		}
		return sprite;
	}
	
	
}
