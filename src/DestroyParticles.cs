/*
 * Destroys its own object once its particle system is no longer alive.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour 
{	
	void LateUpdate()
	{
		if (!GetComponent<ParticleSystem>().IsAlive()) 
		{
			Destroy(this.gameObject);
		}
	}
}
