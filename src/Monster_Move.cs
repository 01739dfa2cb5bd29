/*
 * Moves a monster between five tag points in the mode set by myMoveMode: walking or jumping back
 * and forth or in a cycle, or teleporting or ghosting to random points. Each mode coroutine stays
 * for myRelaxTime, advances tagID, then moves through controlMove. ShakeController bobs an offset
 * with controlShake, using distance and duration that Walk, Stay and Jump set first. Jump,
 * teleport and ghost moves make the monster invincible through Monster.SetInvincible.
 */
using UnityEngine;
using System.Collections;

public class Monster_Move : MonoBehaviour {
	
	public EnumDefine.MoveMode			myMoveMode = EnumDefine.MoveMode.Walk_BackAndForth;
	/// <summary>
	/// Indexed 0 to 4 by tagID; a null entry makes Walk and Jump choose a random point.
	/// </summary>
	public TagPoint[]					myMoveTagPoints = new TagPoint[5];
	
	public TweenPosition				controlMove;
	public TweenPosition				controlShake;
	public int							tagID;
	
	/// <summary>
	/// Walk duration is distance divided by this.
	/// </summary>
	public int							myMoveSpeed = 100;

	public float						myRelaxTime = 1f;
	
	/// <summary>
	/// Direction of the back-and-forth modes; the cycle modes only advance while it is true.
	/// </summary>
	private bool						isForword = true;
	private bool						isStarted = false;
	
	private Vector3 					ShakeDistance;
	private float 						ShakeDuration;
	private bool 						isShakeForword;
	
	public BoxCollider2D				myBoxCollider2D;
	public TweenAlpha					myTweenAlpha;
	public TweenScale					myTweenScale;
	public Monster						myMonster;
	
	public TweenAlpha					myJumpTweenAlpha;
	public TweenScale					myTeleportTweenScale;
	
	public ParticleSystem				myMoveParticle;
	
	//Random
	public Vector2					posRangeX;
	public Vector2					posRangeY;
	
	/// <summary>
	/// When re-enabled, the patrol restarts only if no move tween is running. The first enable
	/// leaves it to Start.
	/// </summary>
	void OnEnable() {
		if(isStarted && !controlMove.enabled) {
			// Restarts from point 0 going forward, as Start does.
			tagID = 0;
			isForword = true;
			
			MoveController();
			
			isShakeForword = false;
			ShakeController(EnumDefine.MoveState.Null);
			
			//Particle FIx Position
			myMoveParticle.transform.localPosition = new Vector3(0,myMonster.myUISprite.height*0.1f,0);
		}
	}
	
	void Start () {
		isStarted = true;
		tagID = 0;
		isForword = true;
		
		MoveController();
		
		isShakeForword = false;
		ShakeController(EnumDefine.MoveState.Null);
		
		//Particle FIx Position
		myMoveParticle.transform.localPosition = new Vector3(0,myMonster.myUISprite.height*0.1f,0);
		
		// The random modes do not walk, so their move particle is hidden.
		if(myMoveMode==EnumDefine.MoveMode.Ghost_Random||myMoveMode==EnumDefine.MoveMode.Teleport_Random)
			myMoveParticle.gameObject.SetActive(false);
	}
	
	void Update () {
		
	}
	

	/// <summary>
	/// Starts the mode's coroutine by name; Stay and any other value only stay in place.
	/// </summary>
	public void MoveController() {
		switch(myMoveMode) {
		case EnumDefine.MoveMode.Walk_BackAndForth:
			SendMessage("Walk_BackAndForth");
			break;
		case EnumDefine.MoveMode.Walk_Cycle:
			SendMessage("Walk_Cycle");
			break;
		case EnumDefine.MoveMode.Jump_BackAndForth:
			SendMessage("Jump_BackAndForth");
			break;
		case EnumDefine.MoveMode.Jump_Cycle:
			SendMessage("Jump_Cycle");
			break;
		case EnumDefine.MoveMode.Teleport_Random:
			SendMessage("Teleport_Random");
			break;
		case EnumDefine.MoveMode.Ghost_Random:
			SendMessage("Ghost_Random");
			break;
		case EnumDefine.MoveMode.Stay:
		default:
			Stay();
			break;
		}
	}
	
	IEnumerator Ghost_Random() {
		// 一段時間不動
		Stay();
		// The wait also covers the previous fade-in before fading out again.
		yield return new WaitForSeconds(myRelaxTime+myTweenAlpha.duration);
		
		// Redraws until the index differs, so the monster never reappears where it was;
		// Random.Range(0,5) gives 0 to 4.
		while(true) {
			int tmpID = Random.Range(0,5);
			if(tagID!=tmpID) {
				tagID = tmpID;
				break;
			}
		}
		
		myTweenAlpha.duration = 2f;
		myTweenAlpha.PlayForward();
		
		myMonster.SetInvincible(true);
		
		//停用一段時間
		yield return new WaitForSeconds(myRelaxTime+myTweenAlpha.duration);
		
		// Ghost already sends the next Ghost_Random, so the collider restore and fade-in below run
		// during that cycle's wait.
		Ghost();
		
		myMonster.SetInvincible(false);
		myTweenAlpha.PlayReverse();
	}
	
	IEnumerator Teleport_Random() {
		// 一段時間不動
		Stay();
		yield return new WaitForSeconds(myRelaxTime);
		
		while(true) {
			int tmpID = Random.Range(0,5);
			if(tagID!=tmpID) {
				tagID = tmpID;
				break;
			}
		}
		
		myTweenAlpha.duration = 0.1f;
		myTweenAlpha.PlayForward();
		
		myMonster.SetInvincible(true);
		
		// Squashes to 0.2 wide and 2 tall over 0.2 s while fading out in 0.1 s.
		myTeleportTweenScale.from = new Vector3(1,1,1);
		myTeleportTweenScale.to = new Vector3(0.2f,2,1);
		myTeleportTweenScale.duration = 0.2f;
		myTeleportTweenScale.PlayForward();
		
		//停用一段時間
		yield return new WaitForSeconds(myTweenAlpha.duration);
		
		// Teleport moves and starts the next cycle; the lines below restore scale and visibility
		// during its wait.
		Teleport();
		
		myTeleportTweenScale.PlayReverse();
		
		myMonster.SetInvincible(false);
		myTweenAlpha.PlayReverse();
		
		yield return new WaitForSeconds(myTweenAlpha.duration);
		
		// Leaves the scale tween set to 1 to 1.4 over 0.2 s, reset to its start.
		myTeleportTweenScale.from = new Vector3(1,1,1);
		myTeleportTweenScale.to = new Vector3(1.4f,1.4f,1);
		myTeleportTweenScale.duration = 0.2f;
		myTeleportTweenScale.ResetToBeginning();
	}
	
	IEnumerator Jump_Cycle() {
		// 一段時間不動
		Stay();
		yield return new WaitForSeconds(myRelaxTime);
		
		if(isForword) {
			tagID++;
			
			// Wraps from 4 back to 0.
			if(tagID>=5) tagID = 0;
		}
		
		SendMessage("Jump");
	}
	
	IEnumerator Jump_BackAndForth() {
		// 一段時間不動
		Stay();
		yield return new WaitForSeconds(myRelaxTime);
		
		// Visits 0,1,2,3,4,3,2,1,0,1...: stepping past 4 goes to 3 and past 0 goes to 1, flipping
		// direction.
		if(isForword) {
			tagID++;
			
			if(tagID>=5) {
				tagID = 3;
				isForword = !isForword;
			}
		} else {
			tagID--;
			
			if(tagID<=-1) {
				tagID = 1;
				isForword = !isForword;
			}
		}
		
		SendMessage("Jump");
	}
	
	IEnumerator Walk_Cycle() {
		// 一段時間不動
		Stay();
		yield return new WaitForSeconds(myRelaxTime);
		
		if(isForword) {
			tagID++;
			
			if(tagID>=5) tagID = 0;
		}
		
		Walk();
	}
	
	IEnumerator Walk_BackAndForth() {
		// 一段時間不動
		Stay();
		yield return new WaitForSeconds(myRelaxTime);
		
		// Same back-and-forth sequence as Jump_BackAndForth.
		if(isForword) {
			tagID++;
			
			if(tagID>=5) {
				tagID = 3;
				isForword = !isForword;
			}
		} else {
			tagID--;
			
			if(tagID<=-1) {
				tagID = 1;
				isForword = !isForword;
			}
		}
		
		Walk();
	}
	
	void Walk() {
		// 選取移動座標
		controlMove.from = (transform.localPosition);
		
		if(myMoveTagPoints[tagID]!=null) {
			controlMove.to = (myMoveTagPoints[tagID].transform.localPosition);
		} else {
			// Float Random.Range includes both ends.
			controlMove.to = new Vector3(Random.Range(posRangeX.x,posRangeX.y),Random.Range(posRangeY.x,posRangeY.y),0);
		}
		
		// 移動時間計算
		controlMove.duration = Vector3.Distance(controlMove.from,controlMove.to)/myMoveSpeed;
		
		// 啟動移動
		controlMove.ResetToBeginning();
		controlMove.PlayForward();
		
		// Walking bob: a fifth of the sprite height every 0.3 s.
		ShakeDistance = new Vector3(0,myMonster.myUISprite.height/5,0);
		ShakeDuration = 0.3f;
		
		ShakeController(EnumDefine.MoveState.overWrite);
	}
	
	// 停留
	void Stay() {
		ShakeDistance = new Vector3(0,5,0);
		ShakeDuration = 1f;
		
		// Returns the offset to zero over 0.3 s; the 5-unit, 1 s values apply to later bobs.
		ShakeController(EnumDefine.MoveState.backToStart);
	}
	
	// 移動
	void Teleport() {
		// Needs a tag point at tagID; no random fallback is used here.
		transform.localPosition = myMoveTagPoints[tagID].transform.localPosition;
			
		SendMessage("Teleport_Random");
	}
	
	void Ghost() {
		transform.localPosition = myMoveTagPoints[tagID].transform.localPosition;
			
		SendMessage("Ghost_Random");
	}
	
	// 跳瞬移
	IEnumerator Jump() {
		// 顯現
		myMonster.SetInvincible(true);
		// Invincible for the whole fixed 1 s jump.
		myTweenScale.ResetToBeginning();
		myTweenScale.PlayForward();
		
		
		// 選取移動座標
		controlMove.from = (transform.localPosition);
		
		if(myMoveTagPoints[tagID]!=null) {
			controlMove.to = (myMoveTagPoints[tagID].transform.localPosition);
		} else {
			// Integer fallback range: x -250 to 249, y -250 to -1.
			controlMove.to = new Vector3(Random.Range(-250,250),Random.Range(-250,0),0);
		}
		
		// 移動時間計算
		controlMove.duration = 1f;
		
		// 啟動移動
		controlMove.ResetToBeginning();
		controlMove.PlayForward();
		
		// A 200-unit lift over 0.5 s gives the jump its height.
		ShakeDistance = new Vector3(0,200,0);
		ShakeDuration = 0.5f;
		
		myJumpTweenAlpha.duration = 1f;
		
		myJumpTweenAlpha.ResetToBeginning();
		myJumpTweenAlpha.PlayForward();
		
		ShakeController(EnumDefine.MoveState.overWrite);
		
		//等待
		yield return new WaitForSeconds(controlMove.duration);
		
		// 顯現
		myMonster.SetInvincible(false);
		myJumpTweenAlpha.duration = 0.2f;
	}
	
	/// <summary>
	/// overWrite tweens from the current offset to ShakeDistance, backToStart tweens to zero in 0.3
	/// s, any other value swaps between zero and ShakeDistance, flipping isShakeForword each call.
	/// </summary>
	public void ShakeController(EnumDefine.MoveState myMoveState = EnumDefine.MoveState.auto) {
		if(myMoveState == EnumDefine.MoveState.overWrite) {
			isShakeForword = true;
			
			// Starting from the current offset avoids a snap when a move interrupts a bob.
			controlShake.from = controlShake.transform.localPosition;
			controlShake.to = ShakeDistance;
			controlShake.duration = ShakeDuration;
			controlShake.ResetToBeginning();
			controlShake.PlayForward();
		} else if(myMoveState == EnumDefine.MoveState.backToStart) {
			isShakeForword = false;
			
			controlShake.from = controlShake.transform.localPosition;
			controlShake.to = new Vector3(0,0,0);
			controlShake.duration = 0.3f;
			controlShake.ResetToBeginning();
			controlShake.PlayForward();
		} else {
			isShakeForword = !isShakeForword;
			
			if(isShakeForword) {
				controlShake.from = new Vector3(0,0,0);
				controlShake.to = ShakeDistance;
			} else {
				controlShake.from = ShakeDistance;
				controlShake.to = new Vector3(0,0,0);
			}
			
			controlShake.duration = ShakeDuration;
			controlShake.ResetToBeginning();
			controlShake.PlayForward();
		}
	}
}
