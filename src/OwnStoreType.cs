/// <summary>
/// The store items a player can own. The values are the ids of GameData/Store and the indices of
/// OwnStore's array, and they are saved in PlayerPrefs, so they must not be renumbered.
/// </summary>
public enum OwnStoreType
{
	/// <summary>
	/// Owning it owns every item.
	/// </summary>
	Gift = 0,
	Sister1 = 1,
	Sister2 = 2,
	Sister3 = 3,
	Hero = 4,
	Cat = 5,
	Thief = 6,
	/// <summary>
	/// Owning it owns the six village characters, Sister1 to Thief.
	/// </summary>
	HeroGift = 7,
	/// <summary>
	/// Unlocks the stages past the free ones.
	/// </summary>
	Stage = 8,
}
