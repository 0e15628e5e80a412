/*
 * Sets this object's material from the chosen player's currShoes value.
 */
using UnityEngine;

public class HairTextureHandler : MonoBehaviour {
    public Material material1, material2, material3, material4, material5;

    public void setHairTexture(int indexOfPlayer) {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        // The mapping is -1 to material1, 0 to material2, 1 to material3, 2 to material4 and 3 to
        // material5. For example, currShoes of 2 selects material4. Any other value leaves the
        // current material unchanged.
        if (UserPrefs.catData[indexOfPlayer].currShoes == -1) {
            meshRenderer.material = material1;
        } else if (UserPrefs.catData[indexOfPlayer].currShoes == 0) {
            meshRenderer.material = material2;
        } else if (UserPrefs.catData[indexOfPlayer].currShoes == 1) {
            meshRenderer.material = material3;
        } else if (UserPrefs.catData[indexOfPlayer].currShoes == 2) {
            meshRenderer.material = material4;
        } else if (UserPrefs.catData[indexOfPlayer].currShoes == 3) {
            meshRenderer.material = material5;
        }
    }
}
