using UnityEngine;

public class UnderWater : MonoBehaviour 
{
	public int underwaterLevel;
	
	private ParticleSystem bubbles;

	private Transform cameraTransform;	
	private bool defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	private Material defaultSkybox;
	private Material noSkybox;
	
	private void Start()
	{
		// Requires the bubble particle system on the first child.
		bubbles = transform.GetChild (0).GetComponent<ParticleSystem> ();

		// Current Fog Settings.
		defaultFog = RenderSettings.fog;
		// Captures the scene's settings at start so they can be written back later.
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultSkybox = RenderSettings.skybox;
		Camera.main.backgroundColor = new Color (0.1f, 0.3f, 0.4f, 0.7f);
		// The depth test below uses this object's own transform, so the script belongs on the
		// camera.
		cameraTransform = transform;
	}
	
	private void LateUpdate()
	{
		// When Camera Position.y goes down below underwaterLevel play the bubbles.
		if (cameraTransform.position.y < underwaterLevel) 
		{
			// Play only when not already playing; calling Play every frame would keep restarting
			// emission.
			if(!bubbles.isPlaying)
			{
				bubbles.Play();
			}
			// Under water: fog in the sea colour set at start, and no skybox.
			RenderSettings.fog = true;
			RenderSettings.fogColor = Camera.main.backgroundColor;
			RenderSettings.fogDensity = 0.01f;
			RenderSettings.skybox = noSkybox;
		} 
		else if(!bubbles.isStopped)
		{
			// Checking isStopped first keeps the stop and settings reset to the frame the camera
			// rises, not every frame above water.
			bubbles.Stop();
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.skybox = defaultSkybox;
		}
	}
}
