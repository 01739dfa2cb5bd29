/*
 * Guides the player through two hero taps during battle with a touch marker. Step 0 looks for the
 * slot holding hero 3, points the marker at its head icon and attaches a Tutorial_Spy that reports
 * back to this object. FinishTutorial moves from waiting step 1 to step 2, and from step 3 to the
 * final step 4.
 */
using UnityEngine;

public class Tutorial_Story0003 : MonoBehaviour
{
	public BattleFieldChooseHero myBattleFieldChooseHero;

	public GameObject myTouch;

	public int myStep;

	public GameObject myBox;

	public Tutorial_Spy myTutorial_Spy;

	private void Start()
	{
		this.myStep = 0;
		this.myTouch.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (BattleFieldHandler.myBattleField.myState == EnumDefine.BattleFieldState.Battle)
		{
			if (this.myStep == 0)
			{
				this.Step0();
			}
			if (this.myStep == 2)
			{
				this.Step2();
			}
		}
	}

	private void FinishTutorial()
	{
		if (this.myStep == 1)
		{
			this.myTouch.gameObject.SetActive(false);
			this.myStep = 2;
		}
		if (this.myStep == 3)
		{
			this.myTouch.gameObject.SetActive(false);
			this.myStep = 4;
		}
	}

	private void Step0()
	{
		for (int index = 0; index < 4; index++)
		{
			if (this.myBattleFieldChooseHero.myHeros[index] == 3)
			{
				this.myStep = 1;
				this.myTouch.transform.position = this.myBattleFieldChooseHero.myHeadIcon[index].transform.position;
				this.myTouch.gameObject.SetActive(true);
				this.myTutorial_Spy = this.myBattleFieldChooseHero.myHeadIcon[index].gameObject.AddComponent<Tutorial_Spy>();
				this.myTutorial_Spy.myMessageTarget = base.gameObject;
				this.myTutorial_Spy.isClickFinish = true;
			}
		}
	}

	private void Step2()
	{
		// Step 2 waits until myBox is gone, then repeats the same marking for hero 1.
		if (this.myBox == null)
		{
			for (int index = 0; index < 4; index++)
			{
				if (this.myBattleFieldChooseHero.myHeros[index] == 1)
				{
					this.myStep = 3;
					this.myTouch.transform.position = this.myBattleFieldChooseHero.myHeadIcon[index].transform.position;
					this.myTouch.gameObject.SetActive(true);
					this.myTutorial_Spy = this.myBattleFieldChooseHero.myHeadIcon[index].gameObject.AddComponent<Tutorial_Spy>();
					this.myTutorial_Spy.myMessageTarget = base.gameObject;
					this.myTutorial_Spy.isClickFinish = true;
				}
			}
		}
	}
}
