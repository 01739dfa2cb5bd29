/*
 * Shows a hero that fell into a Hole. LoadData stores the hero ID, slot and angle, sets the sprite
 * and slot-based depths, then starts PlayFake. PlayFake shakes the sprite while it sinks, shrinks
 * and darkens toward a slot point, then tweens it out along the angle. Until isEnd is set, Update
 * crops the sprite and its glass overlay as they drop below the hole edge.
 */
using UnityEngine;
using System.Collections;

public class Hole_HeroBall : MonoBehaviour {
	public int heroID;
	public UIWidget mySelf;
	public UISprite myUISprite;
	public UISprite myGlassUISprite;
	public TweenPosition myTweenPosition;
	public TweenScale myTweenScale;
	public UIWidget mySelf2;
	public TweenPosition myTweenPosition2;
	public TweenColor myTweenColor1;
	public TweenColor myTweenColor2;
	public TweenRotation myShake;

	private int place;
	private float angle;

	/// <summary>
	/// Set 0.5 s after the outward tween starts. From then on Update stops changing the fills,
	/// which keep their last values.
	/// </summary>
	private bool isEnd;

	void Start () 
	{
		isEnd = false;
	}

	void Update ()
	{
		if(!isEnd)
		{
			// The effective height is mySelf's local y plus mySelf2's local y times mySelf's x
			// scale. Below 0, the fill drops by the sunk part in unscaled sprite units. For
			// example, a sum of -10, scale 0.5 and height 40 give 1 - 10/0.5/40 = 0.5.
			if(mySelf.transform.localPosition.y + mySelf2.transform.localPosition.y * mySelf.transform.localScale.x < 0)
			{
				myUISprite.fillAmount = 1- ((mySelf.transform.localPosition.y + mySelf2.transform.localPosition.y * mySelf.transform.localScale.x)*(-1))/mySelf.transform.localScale.x/myUISprite.height;//overflowHeight
			}else
			{
				myUISprite.fillAmount = 1;
			}
		
			// The glass uses a threshold 25 units higher, so it starts cropping before the hero
			// sprite does.
			if(mySelf.transform.localPosition.y + mySelf2.transform.localPosition.y * mySelf.transform.localScale.x < 25)
			{
				myGlassUISprite.fillAmount = 1- ((mySelf.transform.localPosition.y + mySelf2.transform.localPosition.y * mySelf.transform.localScale.x)*(-1)+25*mySelf.transform.localScale.x)/mySelf.transform.localScale.x/myGlassUISprite.height;//overflowHeight
			}else
			{
				myGlassUISprite.fillAmount = 1;
			}
		}
	}

	public void LoadData(int tmpHeroID,int tmpPlace,float tmpAngle)
	{
		angle = tmpAngle;
		place = tmpPlace;
		heroID = tmpHeroID;
		myUISprite.spriteName = HeroLiteReader.GetEvolveSpriteName(tmpHeroID);
		// Later slots draw above earlier ones, and each glass sits just above its own sprite.
		// Place 0 gets depths 3 and 4; place 1 gets 5 and 6.
		myUISprite.depth = 3 + place*2;
		myGlassUISprite.depth = 4 + place*2;
		// SendMessage starts the PlayFake coroutine.
		this.SendMessage("PlayFake");
	}

	IEnumerator PlayFake()
	{
		myShake.enabled = true;
		myShake.PlayForward();

		float fWait = 0.4f;
		float fDelay = 0;

		myTweenPosition.from =  transform.localPosition;
		myTweenPosition.to = new Vector3( 0 , (5 + place*2) ,0 );
		myTweenPosition.duration = fWait;
		myTweenPosition.delay = fDelay;
		myTweenPosition.PlayForward();

		// Deeper slots end larger and brighter. Place 0 gives scale 0.55 and gray 0.5; place 2
		// gives 0.65 and 0.64.
		float fScale = 0.55f + place*0.05f;
		myTweenScale.from = new Vector3(1,1,1);
		myTweenScale.to = new Vector3(fScale,fScale,fScale);
		myTweenScale.duration = fWait;
		myTweenScale.delay = fDelay;
		myTweenScale.PlayForward();

		float fColor = place*0.07f+0.5f;
		myTweenColor1.to = new Color(fColor,fColor,fColor);
		myTweenColor1.duration = fWait;
		myTweenColor1.delay = fDelay;
		myTweenColor1.PlayForward();
		myTweenColor2.to = new Color(fColor,fColor,fColor);
		myTweenColor2.duration = fWait;
		myTweenColor2.delay = fDelay;
		myTweenColor2.PlayForward();

		yield return new WaitForSeconds(fWait+fDelay);

		myShake.enabled = false;

		myTweenPosition.from =  transform.localPosition;
		// The target lies on an ellipse with x radius 18-1.2·place and y radius 20-2·place,
		// shifted down 5. For example, place 0 at angle 0 gives (18, -5).
		myTweenPosition.to = new Vector3( (18-place*1.2f) * Mathf.Cos(angle) , (20-place*2) * Mathf.Sin(angle) - 5f ,0 );
		myTweenPosition.duration = 0.2f;
		myTweenPosition.delay = 0f;

		// The tween already ran to its end. Resetting makes it play again from the new from value.
		myTweenPosition.ResetToBeginning();
		myTweenPosition.PlayForward();
		myTweenPosition2.PlayForward();

		yield return new WaitForSeconds(0.5f);
		isEnd = true;
	}
}
