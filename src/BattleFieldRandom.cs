/*
 * Shows one decorative variant once the battle field is ready. All ten slots are hidden first,
 * then slot 0 is shown in story mode and a random slot otherwise.
 */
using UnityEngine;
using System.Collections;

public class BattleFieldRandom : MonoBehaviour {
	public UIWidget[] myRandom = new UIWidget[10];

	IEnumerator Start(){
		while(BattleFieldHandler.myBattleField.isReady == false)
			yield return new WaitForSeconds(0.1f);

		LoadData();
	}

	void LoadData(){
		//Set false first
		for(int i=0;i<10;i++){
			if(myRandom[i] != null)
			myRandom[i].gameObject.SetActive(false);
		}

		if(BattleFieldHandler._isStoryMode){
			if(myRandom[0] != null)
			myRandom[0].gameObject.SetActive(true);
		}
		else{
			// Only leading non-null slots count; the first null stops the count, so later slots
			// are never chosen.
			int variantCount = 0;
			for(;variantCount<10;variantCount++){
				if(myRandom[variantCount] == null)
					break;
			}
			if(variantCount != 0){
				// 0..99 modulo the count gives an index within the counted slots, e.g. 3 slots
				// give 0..2.
				int chosenIndex = Random.Range(0,100)%variantCount;
				myRandom[chosenIndex].gameObject.SetActive(true);
			}
		}
	}
}
