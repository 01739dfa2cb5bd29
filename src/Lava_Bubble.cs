/*
 * Plays or stops its bubble particle system when Lava calls Switch.
 */
using UnityEngine;

public class Lava_Bubble : MonoBehaviour {
	public ParticleSystem myBubble;

	public void Switch(bool isShow){
		if(isShow)
		{
			myBubble.Play();
		}else
		{
			myBubble.Stop();
		}
	}
}
