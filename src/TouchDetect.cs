using UnityEngine;

/// <summary>
/// The battle field's touch surface: the finger aims while it is down, and letting go shoots the
/// selected hero toward the last aimed point.
/// </summary>
public class TouchDetect : MonoBehaviour {
	
	public bool m_bpress;
	
	private Vector3 myTargetPosition;
	
	void Awake() {
		BattleFieldHandler.myTouchDetect = this;
	}
	
	void OnPress(bool bpress) {
		m_bpress = bpress;
		if(bpress) {
			Aim();
		}
		// Shots are taken only in battle, and no more once the boss is down.
		else if(BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Battle && !BattleFieldHandler.myBattleField.isEnd) {
			BattleFieldHandler.myBallCreate.Shoot(myTargetPosition);
		}
	}
	
	void OnDrag(Vector2 delta) {
		Aim();
	}
	
	/// <summary>
	/// The finger's point in UI units with the origin at the screen centre, which is the balls'
	/// space.
	/// </summary>
	void Aim() {
		myTargetPosition = ScreenTool.GetLocalPosition(Input.mousePosition.x,Input.mousePosition.y);
	}
}
