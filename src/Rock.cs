using UnityEngine;

/// <summary>
/// A rock on the field. A hero ball knocks it to pieces, which counts for the destroy-object goal;
/// a trap line crushes it too, which does not.
/// </summary>
public class Rock : MonoBehaviour {

	public BoxCollider2D myBoxCollider2D;

	void Awake() {
		gameObject.tag = "Rock";
	}

	void OnCollisionEnter2D(Collision2D colInfo) {
		if(colInfo.collider.tag == "Hero_Ball") {
			Hero_Ball tmpHero_Ball = colInfo.gameObject.GetComponent<Hero_Ball>();
			tmpHero_Ball.PlayLight_Knock(EnumDefine.KnockType.NormalObject);
			Die(false);
		}
	}

	/// <summary>
	/// isKilled is set by the trap line (DownLine sends it); false means a hero broke the rock.
	/// The collider goes off first so no second hit lands on a breaking rock.
	/// </summary>
	void Die(bool isKilled) {
		myBoxCollider2D.enabled = false;

		if(!isKilled && ThreeStarHandler.myThreeStarSystem != null) {
			ThreeStarHandler.myThreeStarSystem.destroyObject++;
		}

		Destroy(gameObject);
	}
}
