/*
 * Spins the object about its local z axis at 60 degrees per second; Awake picks the direction at
 * random, with even odds.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour 
{	
	private Transform particleTransform;
	private int rotationFactor;

	void Awake()
	{
		particleTransform = this.transform;
		
		if (Random.Range (0, 2) == 0) 
		{
			rotationFactor = 60;
		} 
		else 
		{
			rotationFactor = -60;
		}
		
	}
	
	void Update()
	{		
		particleTransform.Rotate(0, 0, rotationFactor*Time.deltaTime);
	}
}
