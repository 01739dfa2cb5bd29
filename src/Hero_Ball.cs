using UnityEngine;

/// <summary>
/// A hero shot as a ball. It moves itself, bounces off the edges of the field (the 640x960 screen
/// centred on its parent's origin) and flies as far as its hero's ball range. A monster or trap
/// it hits ends it through Die.
/// </summary>
public class Hero_Ball : MonoBehaviour {
	
	public int heroID;
	
	public UISprite myUISprite;
	public CircleCollider2D myCircleCollider2D;
	public TweenAlpha myTweenAlpha;
	// One knock light for each EnumDefine.KnockType, in its order.
	public TweenAlpha[] myLight_Knock = new TweenAlpha[3];
	
	// Units per second.
	public float mySpeed = 1000f;
	// Distance flown at a ball range of 1.
	public float myRange = 3000f;
	
	private Vector3 myVelocity;
	private float lifeTime;
	private bool isDie = false;
	
	void Awake() {
		gameObject.tag = "Hero_Ball";
	}
	
	/// <summary>
	/// direction is where the ball flies, in the parent's space; only its way counts, not its
	/// length.
	/// </summary>
	public void LoadData(int tmpHeroID,Vector3 direction) {
		heroID = tmpHeroID;
		HeroInfo tmpHeroInfo = DataManager.playerInfo.GetHeroInfo(heroID);
		
		myUISprite.spriteName = tmpHeroInfo.GetEvolveSpriteName();
		// The hit circle is as wide as the sprite.
		myCircleCollider2D.radius = myUISprite.width*0.5f;
		
		myVelocity = direction.normalized*mySpeed;
		// The range is turned into flying time: range 1.5 flies 4500 units, 4.5 s at 1000 a second.
		lifeTime = myRange*tmpHeroInfo.hero_BallRange.hero_BallRange_Final/mySpeed;
	}
	
	void Update() {
		if(isDie) return;
		
		transform.localPosition += myVelocity*Time.deltaTime;
		
		// An edge turns the ball back only while it is heading out, so a ball just past an edge
		// is not turned twice.
		Vector3 tmpPosition = transform.localPosition;
		float limitX = GameDefine._screenWidth*0.5f-myCircleCollider2D.radius;
		float limitY = GameDefine._screenHeight*0.5f-myCircleCollider2D.radius;
		if((tmpPosition.x > limitX && myVelocity.x > 0) || (tmpPosition.x < -limitX && myVelocity.x < 0)) {
			myVelocity.x = -myVelocity.x;
			Bounce();
		}
		if((tmpPosition.y > limitY && myVelocity.y > 0) || (tmpPosition.y < -limitY && myVelocity.y < 0)) {
			myVelocity.y = -myVelocity.y;
			Bounce();
		}
		
		lifeTime -= Time.deltaTime;
		if(lifeTime <= 0) {
			Die(false);
		}
	}
	
	void Bounce() {
		if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.bounce++;
		PlayLight_Knock(EnumDefine.KnockType.NormalObject);
	}
	
	/// <summary>
	/// isKilled is set by traps: the ball counts as died for the accuracy goal and goes at once,
	/// since the trap shows its own fallen ball. A ball that hit a monster or flew its range stops
	/// and fades out, so its knock light still shows. Only the first Die counts.
	/// </summary>
	public void Die(bool isKilled) {
		if(isDie) return;
		isDie = true;
		myCircleCollider2D.enabled = false;
		
		if(isKilled) {
			if(ThreeStarHandler.myThreeStarSystem!=null) ThreeStarHandler.myThreeStarSystem.ballDied++;
			Destroy(gameObject);
		} else {
			myTweenAlpha.ResetToBeginning();
			myTweenAlpha.PlayForward();
			Destroy(gameObject,myTweenAlpha.duration);
		}
	}
	
	public void PlayLight_Knock(EnumDefine.KnockType myKnockType) {
		myLight_Knock[(int)myKnockType].ResetToBeginning();
		myLight_Knock[(int)myKnockType].PlayForward();
	}
}
