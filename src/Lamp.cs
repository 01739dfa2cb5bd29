/*
 * Spawns one fire particle instance at Start, picking the prefab that matches myType (Red, Blue,
 * Green or Purple). It moves that instance to myFirePosition's world position. The instance is
 * created without a parent, so it does not follow the lamp afterwards.
 */
using UnityEngine;

public class Lamp : MonoBehaviour {
	public enum Type {
		Red =0,
		Blue =1,
		Green=2,
		Purple=3,
	}
	public Type myType;

	public UISprite myUISprite;
	public GameObject myFirePosition;

	public ParticleSystem myRed;
	public ParticleSystem myBlue;
	public ParticleSystem myGreen;
	public ParticleSystem myPurple;

	private ParticleSystem myFireParticleSystem;

	void Start () 
	{
		if(myType == Type.Red)
		{
			myFireParticleSystem = Instantiate(myRed) as ParticleSystem;
		}
		if(myType == Type.Blue)
		{
			myFireParticleSystem = Instantiate(myBlue) as ParticleSystem;
		}
		if(myType == Type.Green)
		{
			myFireParticleSystem = Instantiate(myGreen) as ParticleSystem;
		}
		if(myType == Type.Purple)
		{
			myFireParticleSystem = Instantiate(myPurple) as ParticleSystem;
		}
		myFireParticleSystem.transform.position = myFirePosition.transform.position;
	}

	void Update () {
	
	}
}
