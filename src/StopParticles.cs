/*
 * Stops this object's particle system three seconds after the object wakes.
 */
using UnityEngine;

public class StopParticles : MonoBehaviour 
{
	private const float stopTime = 3f;

	private ParticleSystem successEffect;
	
	void Awake()
	{
		successEffect = GetComponent<ParticleSystem>();
		Invoke("stopParticles", stopTime);
	}

	private void stopParticles()
	{
		successEffect.Stop();
	}
}
