using UnityEngine;


public class ObjectContainer : MonoBehaviour {
	
	/// <summary>
	/// Registers the static container that spawned field objects (fog, beasts, effects) are put
	/// under.
	/// </summary>
	private void Awake() {
		BattleFieldHandler.myObjectContainer = this;
	}
}
