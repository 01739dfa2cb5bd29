/*
 * A beast trap: once data is ready it reads its attack, and a hero ball entering its trigger
 * either removes it along with its BeastCenter (talent 11) or is bitten, damaged and eaten in a
 * short animation. BeastCenter spawns it and is told of each bite; Beast_Detect reveals it when
 * hiding.
 */
using UnityEngine;
using System.Collections;

public class Beast : MonoBehaviour {
	
	public bool isHiding;
	public BeastCenter myBeastCenter = null;
	public UISprite myUISprite = null;
	public TweenAlpha myTweenAlpha = null;
	public TweenScale myTweenScale = null;
	
	public UIWidget myFakeBall = null;
	public UISprite FakeHeroSprite = null;
	public CircleCollider2D myCircleCollider2D = null;
	public TweenPosition FakeHeroTweenPosition = null;
	
	private int atk;
	public TweenAlpha hideTweenAlpha = null;
	
	public ParticleSystem myOriginalTrapRemove = null;
	public ParticleSystem myOriginalHeroCrush = null;
	public ParticleSystem myBite = null;

	/// <summary>
	/// Polls every 0.1 s until the data center is ready, because the TrapReader data read below
	/// cannot be used before then; isHiding is read only after the wait, so a value BeastCenter
	/// sets right after spawning is already in place.
	/// </summary>
	IEnumerator Start ()
	{
		while(!DataCenterHandler._isReady)
		{
			yield return new WaitForSeconds(0.1f);
		}	
		
		if(isHiding)
		{
			hideTweenAlpha.PlayForward();
		}
		
		atk = TrapReader.Data[12]._atk;
		
	}
	
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Hero_Ball")
		{
			Hero_Ball myHeroBall = collider.gameObject.GetComponent<Hero_Ball>();
			
			// Talent 11 clears the trap instead of being eaten, and the ball is not killed on this
			// path.
			if(HeroLiteReader.Data[ myHeroBall.heroID ]._tallentID == 11)
			{
				SoundHandler.PlayEffectSound("1533_Beast_Remove", 1f, 1f);
				
				ParticleSystem myTrapRemove = Instantiate(myOriginalTrapRemove) 
						as ParticleSystem;
				myTrapRemove.transform.position = transform.position;
				myTrapRemove.Play();
				
				if(ThreeStarHandler.myThreeStarSystem != null)
				{
					ThreeStarHandler.myThreeStarSystem.destroyObject++;
				}
				
				// The center has to be destroyed separately, because CreateBeast reparents each
				// beast away from it.
				Die();
				
				if(myBeastCenter != null)
				{
					myBeastCenter.Die();
				}
				
			}
			else
			{
				SoundHandler.PlayEffectSound("1534_Hero_Bite", 1f, 1f);
				
				myBite.transform.localScale = new Vector3(
					GameDefine._ParticleScale,
					GameDefine._ParticleScale, 
					GameDefine._ParticleScale);
				
				myBite.Play();
				
				BattleFieldHandler.myEarthQuake.CallSmall();
				
				// Hit is reached by name through SendMessage, so renaming the coroutine breaks
				// this call.
				SendMessage("Hit", myHeroBall);
				BattleFieldHandler.myBattleField.TrapDamage(atk,myHeroBall);
				myHeroBall.Die(true);
			}			
		}
	}
	
	IEnumerator Hit(Hero_Ball myHeroBall)
	{		
		if(myBeastCenter != null)
		{
			myBeastCenter.Hit();
		}
		
		myFakeBall.transform.position = myHeroBall.transform.position;
		FakeHeroSprite.spriteName = HeroLiteReader.GetEvolveSpriteName(myHeroBall.heroID);

		FakeHeroTweenPosition.from = FakeHeroSprite.transform.localPosition;
		FakeHeroTweenPosition.to = new Vector3(0,4,0);
		FakeHeroTweenPosition.PlayForward();
		
		myFakeBall.gameObject.SetActive(true);
		// Disabling the collider keeps further balls from triggering this beast while its
		// animation plays.
		myCircleCollider2D.enabled = false;
		myTweenScale.PlayForward();			
		myUISprite.spriteName = "Beast001_02";
		
		// Steps through four sprite frames about 0.02 s apart, then starts the fade.
		yield return new WaitForSeconds(0.02f);
		myUISprite.spriteName = "Beast001_03";
		
		yield return new WaitForSeconds(0.02f);
		myUISprite.spriteName = "Beast001_04";
		
		yield return new WaitForSeconds(0.02f);
		myUISprite.spriteName = "Beast001_05";
								
		myTweenAlpha.PlayForward();
		
		//particle
		ParticleSystem myHeroCrush = Instantiate(myOriginalHeroCrush) 
			as ParticleSystem;
		myHeroCrush.transform.position = transform.position;
		// Parenting to the shared object container places the crush effect in the battlefield's
		// space, and it is then lifted 32 units locally.
		myHeroCrush.transform.parent = BattleFieldHandler.myObjectContainer.transform;
		myHeroCrush.transform.localPosition += new Vector3(0,32,0);
	}
	
	public void Die()
	{
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Only a hiding beast reacts: it plays the shock sound and reverses the hide fade to become
	/// visible.
	/// </summary>
	public void Detect()
	{
		if(isHiding == true)
		{
			SoundHandler.PlayEffectSound("1531_Hero_Shock", 1f, 1f);
			hideTweenAlpha.PlayReverse();
		}
	}
}
