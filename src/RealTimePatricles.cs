/*
 * Advances the assigned particle system every frame by unscaled delta time, so it keeps playing
 * while Time.timeScale is 0 or slowed.
 */
using UnityEngine;

public class RealTimePatricles : MonoBehaviour {

	private void Update()
	{
		if(particle != null)
			particle.Simulate(Time.unscaledDeltaTime, true, false);
		else
			Debug.Log("forgot to add particle in RealTimePatricles");
	}

	public ParticleSystem particle;

}
