/*
 * A lava strip of width myWidth with a sliding mask. Setting lays out the sprites and the collider
 * from the width, once at play start and on every edit-mode Update. After the data is ready it
 * reads atk, spawns evenly spaced bubbles and opens the mask if isOpen is set. Update scrolls the
 * lava and repeats a loop sound. Switch toggles the mask through MaskOpen or MaskClose, which hold
 * isLock, flip the collider and bubbles, then reply to the sender with CheckReady.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Lava : MonoBehaviour {
	//type
	public enum Type {
		ToLeft = 0,
		ToRight =1,
	}
	public Type myType;
	

	public int myWidth=380;
	public float duration;
	//var
	public UISprite myBG;
	public UIWidget myLava;
	public UITexture myLava_Left;
	public UITexture myLava_Right;

	public UISprite myMask;
	public UISlider myMaskSlider;

	public UISprite myEnd_Left;
	public UISprite myEnd_Right;

	//lock
	public bool isOpen;
	public bool isLock;

	public BoxCollider2D myBoxCollider2D;
	public Lava_HeroBall myOriginalLava_HeroBall;
	public Lava_Bubble myOriginalLavaBubble;
	/// <summary>
	/// bubbleCount is myWidth/80 with integer division. For example, a width of 380 gives 4
	/// bubbles.
	/// </summary>
	public Lava_Bubble[] myBubble = new Lava_Bubble[10];
	int bubbleCount;
	
	//battle var
	private int atk;
	float nextLoopSoundTime;

	IEnumerator Start () 
	{
		if(Application.isPlaying)
		{
			Setting();
			while(!DataCenterHandler._isReady)
			{
				yield return new WaitForSeconds(0.1f);
			}

			atk = TrapReader.Data[15]._atk;
			
			if(Application.isPlaying)
			{
				bubbleCount = myWidth/80;

				for(int i =0;i < bubbleCount;i++)
				{
					myBubble[i] = Instantiate(myOriginalLavaBubble) as Lava_Bubble;
					myBubble[i].transform.parent = transform;
					// The usable width myWidth-40 is split into bubbleCount cells, and each bubble
					// sits at a cell centre. With width 380 the x values are -127.5, -42.5, 42.5
					// and 127.5, all at y 30.
					myBubble[i].transform.localPosition = new Vector3( (myWidth-40)*-0.5f + i*(myWidth - 40)/bubbleCount + (myWidth-40)/bubbleCount*0.5f , 30f , 0);
					myBubble[i].Switch(true);
				}

				if(isOpen)
				{
					this.SendMessage("MaskOpen");
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider) 
	{
		if(collider.tag == "Hero_Ball")
		{
			Hero_Ball myHero = collider.gameObject.GetComponent<Hero_Ball>();
			// Only balls whose world y is above the lava's own position are burned.
			if(myHero.transform.position.y > transform.position.y )
			{
				SoundHandler.PlayEffectSound("1542_Hero_LavaBurn");

				BattleFieldHandler.myBattleField.TrapDamage(atk,myHero);

				// The ball is created under the ball-create layer, copies the hero's local
				// position, then is reparented to this lava.
				Lava_HeroBall myLava_HeroBall = NGUITools.AddChild(BattleFieldHandler.myBallCreate.gameObject, myOriginalLava_HeroBall.gameObject).GetComponent<Lava_HeroBall>();
				myLava_HeroBall.transform.localPosition = myHero.transform.localPosition;
				myLava_HeroBall.transform.parent = transform;

				myLava_HeroBall.LoadData(myHero.heroID,this);

				myHero.Die(true);
			}
		}
	}

	void Update()
	{
		if(Application.isPlaying)
		{
			if(myType == Type.ToLeft)
			{
				// Time.time%duration/duration repeats from 0 to 1 every duration; ToRight runs it
				// from 1 to 0. The lava shifts by fill·190 while the left part shrinks by the same
				// amount. For example, width 380 and fill 0.5 give x -95 and a left width of 285.
				myLava_Right.fillAmount = Time.time%duration/duration;
				myLava.transform.localPosition = new Vector2(-myWidth/2 + myLava_Right.fillAmount*190,0);
				myLava_Left.width = myWidth - (int)(190*myLava_Right.fillAmount);
			}else
			{
				myLava_Right.fillAmount = 1 - Time.time%duration/duration;
				myLava.transform.localPosition = new Vector2(-myWidth/2 + myLava_Right.fillAmount*190,0);
				myLava_Left.width = myWidth - (int)(190*myLava_Right.fillAmount);
			}
		}
		else
		{
			Setting();
		}
		// This sits outside the isPlaying check, so the sound repeats every 4.153 s by Time.time.
		if(Time.time > nextLoopSoundTime)
		{
			SoundHandler.PlayEffectSound("1541_Lava_loop");
			nextLoopSoundTime = Time.time+4.153f;
		}
	}

	/// <summary>
	/// While locked, the toggle is skipped. The coroutine still waits for the unlock before sending
	/// CheckReady, so the sender hears back only after the running mask move ends.
	/// </summary>
	IEnumerator Switch(GameObject messageFrom)
	{
		if(!isLock)
		{
			SoundHandler.PlayEffectSound("1543_Lava_MetalMove");

			if(!isOpen)
			{
				this.SendMessage("MaskOpen");
			}else
			{
				this.SendMessage("MaskClose");
			}
		}

		while(isLock)
		{
			yield return null;
		}
		if(messageFrom != null)
		{
			messageFrom.SendMessage("CheckReady",SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Slider steps run 1.0 down to 0.775. The collider is then enabled, and steps continue from
	/// 0.75 to 0.025, 40 steps at 0.05 s, about 2 s. The bubbles restart only once the move ends.
	/// </summary>
	IEnumerator MaskClose()
	{
		isLock = true;
		for(int i = 40;i > 30;i--)
		{
			myMaskSlider.value = i/40f;
			yield return new WaitForSeconds(0.05f);
		}
		myBoxCollider2D.enabled = true;
		for(int i = 30;i > 0;i--)
		{
			myMaskSlider.value = i/40f;
			yield return new WaitForSeconds(0.05f);
		}
		myMaskSlider.value = 0.00f;
		isLock = false;
		isOpen = false;

		for(int i = 0;i < bubbleCount;i++)
		{
			myBubble[i].Switch(true);
		}
	}

	/// <summary>
	/// The bubbles stop first. The slider rises from 0 to 0.725, the collider is disabled, and it
	/// continues to 0.975 before snapping to 1.
	/// </summary>
	IEnumerator MaskOpen()
	{
		isLock = true;

		for(int i = 0;i < bubbleCount;i++)
		{
			myBubble[i].Switch(false);
		}

		for(int i = 0;i < 30;i++)
		{
			myMaskSlider.value = i/40f;
			yield return new WaitForSeconds(0.05f);
		}
		myBoxCollider2D.enabled = false;
		for(int i = 30;i < 40;i++)
		{
			myMaskSlider.value = i/40f;
			yield return new WaitForSeconds(0.05f);
		}
		myMaskSlider.value = 1.00f;
		isLock = false;
		isOpen = true;
	}


	/// <summary>
	/// The right texture is fixed at 190 wide and the left fills the rest. The ends sit at
	/// ±myWidth/2 by integer division. The collider is 100 narrower than the strip and 30 tall.
	/// </summary>
	private void Setting()
	{
		myBG.width = myWidth;
		myLava_Right.width = 190;
		myLava_Left.width = myWidth - 190;
		myLava.transform.localPosition = new Vector2(190 - myWidth/2 , 0);
		myEnd_Right.transform.localPosition = new Vector2(myWidth/2 ,0);
		myEnd_Left.transform.localPosition = new Vector2(myWidth/-2,0);

		myMask.width = myWidth;

		myBoxCollider2D.size = new Vector2 (myWidth-100 , 30);
	}
}
