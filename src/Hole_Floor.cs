/*
 * Shrinks a floor sprite's fill from 0.96 to 0.58 in 20 steps of 0.02 s. It then spawns a smoke
 * particle at myParticlePosition and sends PlayBig with shakeTime to the earthquake handler.
 */
using UnityEngine;
using System.Collections;

public class Hole_Floor : MonoBehaviour {

	public UISprite myUISprite;

	public float shakeTime;

	public ParticleSystem myOriginalSmoke;
	public UIWidget myParticlePosition;

	IEnumerator Start()
	{
		for(int i = 20;i > 0;i--)
		{
			myUISprite.fillAmount = 0.56f + i*0.02f;
			yield return new WaitForSeconds(0.02f);
		}

		ParticleSystem myParticleSystem = Instantiate(myOriginalSmoke) as ParticleSystem;
		myParticleSystem.transform.position = myParticlePosition.transform.position;


        BattleFieldHandler.myEarthQuake.SendMessage("PlayBig", shakeTime);
	}
}
