/*
 * Finds the hat and glasses attachment points on this cat's head when the object starts, then
 * passes them to the OutfitManager helpers on show and hide calls. It has no shoe containers, so
 * the saved shoes flag has no effect here.
 */
using UnityEngine;

public class NormalCatOutfitController : OutfitManager
{
    /// <summary>
    /// This rig has two spine and two neck bones on the way to the head.
    /// </summary>
    private const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
    private const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";

    private Transform hatContainer;
    private Transform glassesContainer;

    // Use this for initialization
    void Start()
    {
        hatContainer = this.transform.FindChild(hatBody);
        glassesContainer = this.transform.FindChild(glassesBody);

        // This comes after both lookups so the helpers receive the found containers.
        showOutfitOnStart();

    }

    public void showOutfitOnStart()
    {
        if (Variables.isHatOn)
        {
            showHat(UserPrefs.playerID);
        }
        if (Variables.isGlassesOn)
        {
            showGlasses(UserPrefs.playerID);
        }
    }

    public void showHat(int index)
    {
        setHat(hatContainer, index);
    }

    public void hideHat(int preHat)
    {
        resetHat(hatContainer, preHat);
    }

    public void showGlasses(int index)
    {
        setGlasses(glassesContainer, index);
    }

    public void hideGlasses(int preGlasses)
    {
        resetGlasses(glassesContainer, preGlasses);
    }

}
