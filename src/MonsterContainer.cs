/*
 * Registers itself on Awake as the parent monsters are moved under.
 */
using UnityEngine;


public class MonsterContainer : MonoBehaviour {
	
	private void Awake() {
		BattleFieldHandler.myMonsterContainer = this;
	}
}
