/*
 * Sets the attached SkinnedMeshRenderer's material from UserPrefs.playerID on Awake; setTexture is
 * public so it can be run again.
 */
using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour {
	public Material material1;
	public Material material2;
	public Material material3;


	void Awake(){
		setTexture ();
	}

	public void setTexture(){
		SkinnedMeshRenderer myMeshrenderer = GetComponent<SkinnedMeshRenderer>();
		// Only IDs 0, 1 and 2 have a material; any other ID leaves the current one unchanged.
		if (UserPrefs.playerID == 0) {
			myMeshrenderer.material = material1;
		} else if(UserPrefs.playerID == 1){
			myMeshrenderer.material = material2;
		}else if (UserPrefs.playerID == 2) {
			myMeshrenderer.material = material3;
		}
	}


}
