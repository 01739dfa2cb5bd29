/*
 * Rescales a particle effect to the screen's aspect ratio. Awake records each child system's start
 * size and, where a renderer exists, its length and velocity scales in one flat list. Start sets
 * the object's uniform scale and multiplies each recorded value by the length of that scale
 * vector.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScaleParticles : MonoBehaviour 
{
	public float ScaleSize640_960 = 1.0f;
	
	/// <summary>
	/// Per system the order is startSize, then lengthScale and velocityScale only when a renderer
	/// exists; Start walks the same systems in the same order, so the set of child systems and
	/// renderers must not change between Awake and Start.
	/// </summary>
	List<float> initialSizes = new List<float>();
	
	void Awake() 
	{
		ParticleSystem[] systems = gameObject.GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem system in systems)
		{
			initialSizes.Add(system.startSize);
			
			ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
			if (renderer)
			{
				initialSizes.Add(renderer.lengthScale);
				initialSizes.Add(renderer.velocityScale);
			}
		}
	}
	
	void Start() 
	{
		// At 640 by 960 the ratio is 1.5, so ScaleSize equals ScaleSize640_960; at 1080 by 1920
		// the ratio is about 1.778 and ScaleSize is about 0.844 times ScaleSize640_960.
		ScaleSize = 1.5f / ( (float)Screen.height / (float)Screen.width ) * ScaleSize640_960;
		
		gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
		
		int index = 0;
		ParticleSystem[] systems = gameObject.GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem system in systems)
		{
			// The magnitude of a uniform scale (s, s, s) is s times the square root of 3, so even
			// at s = 1 recorded sizes grow by about 1.732.
			system.startSize = initialSizes[index++] * gameObject.transform.localScale.magnitude;
			
			ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
			if (renderer)
			{
				renderer.lengthScale = initialSizes[index++] * gameObject.transform.localScale.magnitude;
				renderer.velocityScale = initialSizes[index++] * gameObject.transform.localScale.magnitude;
			}
		}
	}
	
	private float ScaleSize; 
}
