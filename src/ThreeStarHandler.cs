using UnityEngine;

/// <summary>
/// Holds the battle scene's ThreeStarSystem, which registers itself on Start.
/// </summary>
public static class ThreeStarHandler {
	public static ThreeStarSystem myThreeStarSystem;
}
