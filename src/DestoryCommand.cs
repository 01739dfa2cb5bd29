/*
 * Destroys its own game object lifeTime seconds after Start, using 5 seconds when lifeTime is zero
 * or negative.
 */
using UnityEngine;
using System.Collections;

public class DestoryCommand : MonoBehaviour {
	
	public float lifeTime;
	
	private IEnumerator Start()
	{
		if(lifeTime <= 0)
			lifeTime = 5.0f;
		
		yield return new WaitForSeconds(lifeTime);
		Destroy (this.gameObject);
	}
}
