/*
 * Finds this cat's hat, glasses and four shoe attachment points by hierarchy path when the object
 * starts, then passes them to the inherited OutfitManager helpers on each show or hide call. The
 * container fields stay unset until Start runs, so show and hide calls only reach the right
 * transforms after it. Start also puts back whatever items the saved flags mark as worn.
 */
using UnityEngine;

public class FlufflyCatOutfitController : OutfitManager
{
    /// <summary>
    /// Each path is relative to this object's transform, with each slash stepping one child deeper,
    /// so a renamed bone makes the lookup come back empty.
    /// </summary>
    private const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
    private const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
    /// <summary>
    /// The rear shoes hang off the feet through the legs, while the front shoes below go up the
    /// spine and through the arms to the hands.
    /// </summary>
    private const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
    private const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
    private const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
    private const string fronRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";

    private Transform hatContainer;
    private Transform glassesContainer;
    private Transform rearLeftShoeContainer;
    private Transform rearRightShoeContainer;
    private Transform frontLeftShoeContainer;
    private Transform frontRightShoeContainer;

    void Start()
    {
        hatContainer = gameObject.transform.FindChild(hatBody);
        glassesContainer = gameObject.transform.FindChild(glassesBody);
        rearLeftShoeContainer = gameObject.transform.FindChild(rearLeftShoeBody);
        rearRightShoeContainer = gameObject.transform.FindChild(rearRightShoeBody);
        frontLeftShoeContainer = gameObject.transform.FindChild(frontLeftShoeBody);
        frontRightShoeContainer = gameObject.transform.FindChild(fronRightShoeBody);

        // This runs after all six lookups so the helpers get the found containers.
        showOutfitOnStart();
    }

    public void showOutfitOnStart()
    {
        // Each flag is checked separately, so any mix of items can come back, and hat and glasses
        // both use the saved player ID as their item index.
        if (Variables.isHatOn)
        {
            showHat(UserPrefs.playerID);
        }
        if (Variables.isGlassesOn)
        {
            showGlasses(UserPrefs.playerID);
        }
        if (Variables.isShoesOn)
        {
            // Shoes take no index, and all four foot containers go to one helper call.
            showShoes();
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

    public void showShoes()
    {
        setShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
    }

    public void hideShoes()
    {
        resetShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
    }

    public void meow()
    {
    }


}
