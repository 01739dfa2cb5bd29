/*
 * Acts as a kill line. A hero ball that touches it takes the attack value of trap entry 16, which
 * is read once at Start, and then dies. A rock that touches it is sent a Die message.
 */
using UnityEngine;

public class DownLine : MonoBehaviour {

	private int atk;

	// Use this for initialization
	void Start () {
		atk = TrapReader.Data [16]._atk;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Hero_Ball") {
			Hero_Ball myHero_Ball = collider.gameObject.GetComponent<Hero_Ball>();
			BattleFieldHandler.myBattleField.TrapDamage(atk, myHero_Ball);
			myHero_Ball.Die(true);
		}

		if (collider.tag == "Rock") {
			Rock myRock = collider.GetComponent<Rock>();
			myRock.SendMessage("Die", true);
		}
	}

}
