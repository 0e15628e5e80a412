using UnityEngine;

/// <summary>
/// This script is mainly for prefabs that don't live in the scene, but are referenced
/// by scripts that do live in the scene.
/// Ideally, internal scripts that reside within prefabs will reference other scripts
/// that are stored in those same prefabs, as opposed to referring to the scripts within
/// the scene.
/// This way, prefabs are self-contained, and can be dragged across scenes and projects
/// without any complications.
/// </summary>
public class ReferenceScript : MonoBehaviour
{
    public Sprite[] sprites; //Sprites that are references by external scripts to change images

    /// <summary>
    /// Only the first object tagged "MainMenu" is destroyed; if none exists, nothing is destroyed.
    /// </summary>
    private void DestroyMainMenu()
    {
        Destroy(GameObject.FindWithTag("MainMenu"));
    }

    internal Sprite GetSprite(string name)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            // Comparison is exact and case-sensitive; a null entry in the array throws here.
            if (sprites[i].name.Equals(name))
            {
                return sprites[i];
            }
        }
        // Callers get null when no sprite matches, including when the array is empty.
        return null;
    }
}
