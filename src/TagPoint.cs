using UnityEngine;

/// <summary>
/// A waypoint that a monster walks, jumps or teleports to; only its local position is read.
/// </summary>
public class TagPoint : MonoBehaviour {
}
