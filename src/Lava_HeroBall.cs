using UnityEngine;
using System.Collections;

/// <summary>
/// The picture of a hero ball burning in a lava pool; the ball itself is already gone.
/// </summary>
public class Lava_HeroBall : MonoBehaviour {
	public int heroID;
	public UISprite myUISprite;
	public TweenPosition myTweenPosition;
	public TweenColor myTweenColor;
	public TweenRotation myShake;

	/// <summary>
	/// Lava puts this under the pool before the call, so local positions are the pool's.
	/// </summary>
	public void LoadData(int tmpHeroID,Lava tmpLava)
	{
		heroID = tmpHeroID;
		myUISprite.spriteName = HeroLiteReader.GetEvolveSpriteName(tmpHeroID);
		// Drawn just over the lava surface, so the ball looks as if it is in it.
		myUISprite.depth = tmpLava.myLava_Left.depth + 1;
		this.SendMessage("PlayBurn");
	}

	IEnumerator PlayBurn()
	{
		myShake.enabled = true;
		myShake.PlayForward();

		float fWait = 0.3f;

		// Drops onto the middle line of the pool and glows red hot.
		myTweenPosition.from = transform.localPosition;
		myTweenPosition.to = new Vector3(transform.localPosition.x, 0, 0);
		myTweenPosition.duration = fWait;
		myTweenPosition.PlayForward();

		myTweenColor.to = new Color(1f, 0.3f, 0.1f);
		myTweenColor.duration = fWait;
		myTweenColor.PlayForward();

		yield return new WaitForSeconds(fWait);

		// Then sinks: the sprite is cut away in 20 steps of 0.03 s, about 0.6 s.
		for(int i = 20;i > 0;i--)
		{
			myUISprite.fillAmount = i*0.05f;
			yield return new WaitForSeconds(0.03f);
		}

		Destroy(gameObject);
	}
}
