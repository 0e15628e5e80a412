/*
 * Sets per-layer cull distances on the main camera; zero entries fall back to its far clip plane.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {

	void Start () {
        float[] distances = new float[32];
        distances[8] = 200;
        distances[9] = 400;
        distances[10] = 500;
        distances[11] = 500;
        Camera.main.layerCullDistances = distances;
    }
	
}
