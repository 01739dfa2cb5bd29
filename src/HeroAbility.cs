/*
 * Computes a hero stat as base plus strengthen bonus plus an evolution bonus of (evolve − 1) ×
 * base. LoadData caches these parts and the evolve level, and GetAddEvolveValue reuses them, while
 * GetFinalValue uses only its arguments.
 */
using UnityEngine;

public class HeroAbility
{
	//base
	public int hero_Original = 0, hero_Buff_Strengthen = 0, hero_Buff_Evolution = 0;
	public int hero_Final = 0;

	// cache
	int currentEvolve = 0;

	public void LoadData(
		int original,
		int strengthenReal,
		int evolve )
	{
		// An evolve of 0 is rejected and leaves the earlier values untouched.
		if( evolve == 0 )
		{
			Debug.LogError(
				string.Format(
					"HeroAbility LoadData fail. evolve is 0. original:{0}, strengthenReal:{1}", original, strengthenReal ) );
			return;
		}

		//Base
		hero_Original = original;
		hero_Buff_Strengthen = strengthenReal;

		currentEvolve = evolve;
		// Example: base 10, strengthen 5 and evolve 3 give an evolution bonus of 20 and a final
		// value of 35.
		hero_Buff_Evolution = ( evolve - 1 ) * hero_Original;

		hero_Final =
				hero_Original +
				hero_Buff_Strengthen +
				hero_Buff_Evolution;
	}

	/// <summary>
	/// The final value for the given base, strengthen and evolve plus addEvolve more levels.
	/// </summary>
	public int GetFinalValue(
		int original,
		int addEvolve,
		int strengthenReal,
		int evolve )
	{
		int hero_Original_ = original;
		int hero_Buff_Strengthen_ = strengthenReal;
		int hero_Buff_Evolution_ = ( evolve - 1 + addEvolve ) * hero_Original_;

		int hero_Final_ =
				hero_Original_ +
				hero_Buff_Strengthen_ +
				hero_Buff_Evolution_;

		return hero_Final_;
	}

	public int GetAddEvolveValue( int addEvolve )
	{
		// Previews the stat addEvolve levels above the cached level; base 10, strengthen 5, evolve
		// 3 and addEvolve 1 give 45.
		int hero_Buff_Evolution_ = ( currentEvolve - 1 + addEvolve ) * hero_Original;

		int hero_Final_ =
				hero_Original +
				hero_Buff_Strengthen +
				hero_Buff_Evolution_;

		return hero_Final_;
	}
}
