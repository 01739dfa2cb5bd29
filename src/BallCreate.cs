using UnityEngine;

/// <summary>
/// Shoots the hero balls and is their parent; balls move in this object's space.
/// </summary>
public class BallCreate : MonoBehaviour {
	
	public Hero_Ball originalHero_Ball;
	
	void Awake() {
		BattleFieldHandler.myBallCreate = this;
	}
	
	/// <summary>
	/// Shoots the hero of the selected team slot from that slot's icon toward targetPosition, in
	/// this object's space. While GameDefine._maxHero_Ball balls are alive, no ball is shot.
	/// </summary>
	public void Shoot(Vector3 targetPosition) {
		if(GetComponentsInChildren<Hero_Ball>().Length >= GameDefine._maxHero_Ball) return;
		
		int tmpSlot = BattleFieldHandler.myBattleField.selectedHeroSlot;
		int tmpHeroID = BattleFieldHandler.myBattleFieldChooseHero.myHeros[tmpSlot];
		Vector3 tmpStart = transform.InverseTransformPoint(BattleFieldHandler.myBattleFieldChooseHero.myHeadIcon[tmpSlot].transform.position);
		
		Hero_Ball tmpHero_Ball = NGUITools.AddChild(gameObject,originalHero_Ball.gameObject).GetComponent<Hero_Ball>();
		tmpHero_Ball.transform.localPosition = tmpStart;
		tmpHero_Ball.LoadData(tmpHeroID,targetPosition-tmpStart);
		
		// Counted for the ball-use and ban-hero goals.
		if(ThreeStarHandler.myThreeStarSystem!=null) {
			ThreeStarHandler.myThreeStarSystem.ballUse++;
			ThreeStarHandler.myThreeStarSystem.heroUsed[tmpHeroID] = true;
		}
	}
}
