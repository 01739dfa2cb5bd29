/*
 * A hole trap that waits until DataCenterHandler._isReady, then reads its hp and atk from
 * TrapReader.Data[6] and sets its cover from myType: fake brick floor, wood, open, or closed wood
 * for Sleep. A hero ball touching a covered hole removes the cover and switches the hole to
 * Working. Each ball that falls in uses one hp, gets a damage popup, leaves a Hole_HeroBall visual
 * in the next free slot, dies and takes trap damage. When hp is used up, or a hero with talent ID
 * 1 enters, PlayWood closes the hole, sets isDie and removes the visuals.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// In edit mode Start's body is skipped by the Application.isPlaying check, so no data is read and
/// no sprites change.
/// </summary>
[ExecuteInEditMode]
public class Hole : MonoBehaviour {
	/// <summary>
	/// Sleep ignores hero balls. The two Trigger types open on first contact and then behave as
	/// Working.
	/// </summary>
	public enum Type {
		Sleep =0,
		Working =1,
		Trigger_Brick =2,
		Trigger_Wood =3,
	}
	public Type myType;
	public GameObject origonalObjectDamage;

	public UISprite myWood;
	public UISprite fakeWood;
	public UISprite fakeFloor;
	public UISprite floor;

	public Hole_HeroBall originalHole_HeroBall;
	/// <summary>
	/// There is one slot per hp point. Slots fill in order from index 0, using the initial hp minus
	/// the remaining hp as the index.
	/// </summary>
	public Hole_HeroBall[] myHole_HeroBall;
	public UIWidget Hole_HeroBall_Container;

	private int hp;
	private int atk;

	/// <summary>
	/// Each fallen ball adds a random step to this value, so successive visuals scatter in
	/// different directions.
	/// </summary>
	private float angle;

	/// <summary>
	/// Set at the start of PlayWood so OnTriggerEnter2D ignores balls while and after the hole
	/// closes.
	/// </summary>
	private bool isDie;

	private Hero_Ball myHeroBall;
	// Use this for initialization
	IEnumerator Start () {
		if(Application.isPlaying)
		{
			// hp and atk come from TrapReader, so they are read only after this polling loop sees
			// the ready flag.
			while(!DataCenterHandler._isReady)
			{
				yield return new WaitForSeconds(0.1f);
			}
			
			isDie = false;

			hp = TrapReader.Data[6]._hp;
			atk = TrapReader.Data[6]._atk;

			myHole_HeroBall = new Hole_HeroBall[hp];

			angle = Random.Range(0f, 4f);

			floor.gameObject.SetActive(false);

			if(myType == Type.Trigger_Brick)
			{
				// Random.Range with ints excludes the maximum, so the sprite is brick0 to brick3.
				// The fake floor copies it so the reveal matches.
				floor.spriteName = "brick" + Random.Range(0, 4);
				fakeFloor.spriteName = floor.spriteName;
				fakeFloor.enabled = true;
				myWood.enabled = false;
			}else if (myType == Type.Trigger_Wood)
			{
				myWood.enabled = true;
				fakeFloor.enabled = false;
			}else if (myType == Type.Working)
			{
				fakeFloor.enabled = false;
				myWood.enabled = false;
			}else
			{
				myWood.enabled = true;
				fakeFloor.enabled = false;
				myWood.spriteName = "TrapHole001_Close08";
			}
		}
		
	}

	void Update () 
	{

	}

	void OnTriggerEnter2D(Collider2D collider) 
	{
		if(!isDie && collider.tag == "Hero_Ball")
		{
			if(myType == Type.Sleep)
			{
				return;
			}else if(myType == Type.Trigger_Brick)
			{
				fakeFloor.gameObject.SetActive(false);
				floor.gameObject.SetActive(true);
				myType =  Type.Working;
				SoundHandler.PlayEffectSound("1506_Stone_Fall");
			}else if(myType == Type.Trigger_Wood)
			{
				myWood.enabled = false;
				fakeWood.gameObject.SetActive(true);
				myType =  Type.Working;
				SoundHandler.PlayEffectSound("1506_Stone_Fall");
			}

			myHeroBall = collider.GetComponent<Hero_Ball>();

			// A talent-1 hero shows a popup carrying the remaining hp and closes the hole at once;
			// hp is not reduced and this ball is not killed here.
			if(HeroLiteReader.Data[myHeroBall.heroID]._tallentID == 1)
			{
				GameObject NewOrigonalObjectDamage = NGUITools.AddChild(myHeroBall.transform.gameObject, origonalObjectDamage.transform.gameObject);
				Hero_ObjectDamage talentDamage = NewOrigonalObjectDamage.GetComponent<Hero_ObjectDamage>();
				// The popup is created under the hero ball to take its placement, then moved under
				// BattleFieldHandler.myJumpOut, away from the ball.
				talentDamage.transform.parent = BattleFieldHandler.myJumpOut.transform;
				talentDamage.LoadData(hp, true);

				// SendMessage on an IEnumerator method starts it as a coroutine. Passing false
				// skips the one-second delay.
				this.SendMessage("PlayWood",false);
			}else if(hp > 0)
			{
				SoundHandler.PlayEffectSound("1522_Hero_Fall");

				// Read before the decrement. For example, with an initial hp of 3, the balls land
				// in places 0, 1 and 2 as hp goes 3→2→1→0, and a fourth ball reaches the hp <= 0
				// branch.
				int place = TrapReader.Data[6]._hp - hp;
				hp --;

				GameObject NewOrigonalObjectDamage = NGUITools.AddChild(myHeroBall.transform.gameObject, origonalObjectDamage.transform.gameObject);
				Hero_ObjectDamage fallDamage = NewOrigonalObjectDamage.GetComponent<Hero_ObjectDamage>();
				fallDamage.transform.parent = BattleFieldHandler.myJumpOut.transform;
				fallDamage.LoadData(1, false);

				myHole_HeroBall[place] = NGUITools.AddChild(Hole_HeroBall_Container.gameObject, originalHole_HeroBall.gameObject).GetComponent<Hole_HeroBall>();
				myHole_HeroBall[place].transform.position = myHeroBall.transform.position;
				// The step of 2.0 to 4.6 is added to an angle in radians, later fed to Mathf.Cos
				// and Mathf.Sin in Hole_HeroBall.
				angle = angle + Random.Range(2.0f,4.6f);
				myHole_HeroBall[place].LoadData(myHeroBall.heroID, place, angle);

				myHeroBall.Die(true);

				BattleFieldHandler.myBattleField.TrapDamage(atk,myHeroBall);
			}else if(hp <= 0)
			{
				this.SendMessage("PlayWood",false);
			}
		}
	}

	/// <summary>
	/// The wood animation runs through eight frames: five at 0.04 s, then two at 0.07 s, about 0.34
	/// s in all. After that it shakes the field and destroys the fallen-ball visuals.
	/// </summary>
	IEnumerator PlayWood(bool isDelay)
	{
		isDie = true;
		if(isDelay) yield return new WaitForSeconds(1.0f);

		SoundHandler.PlayEffectSound("1509_Wood_Fill");
		myWood.enabled = true;

		myWood.spriteName = "TrapHole001_Close01";
		yield return new WaitForSeconds(0.04f);
		myWood.spriteName = "TrapHole001_Close02";
		yield return new WaitForSeconds(0.04f);
		myWood.spriteName = "TrapHole001_Close03";
		yield return new WaitForSeconds(0.04f);
		myWood.spriteName = "TrapHole001_Close04";
		yield return new WaitForSeconds(0.04f);
		myWood.spriteName = "TrapHole001_Close05";
		yield return new WaitForSeconds(0.04f);
		myWood.spriteName = "TrapHole001_Close06";
		yield return new WaitForSeconds(0.07f);
		myWood.spriteName = "TrapHole001_Close07";
		yield return new WaitForSeconds(0.07f);
		myWood.spriteName = "TrapHole001_Close08";

		BattleFieldHandler.myEarthQuake.SendMessage("PlaySmall", 0.06f);

		// The bound is the initial hp, the array length. Slots never filled stay null and are
		// skipped.
		for(int i =0;i < TrapReader.Data[6]._hp;i++)
		{
			if(myHole_HeroBall[i] != null)
				Destroy(myHole_HeroBall[i].gameObject);
		}
	}
}
