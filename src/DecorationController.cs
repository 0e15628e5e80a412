/*
 * A decoration the player unlocks by touching it. The prop moves to positionInHome, the unlock is
 * saved under the object's name, its sparkle is hidden and the matching scene silhouette is turned
 * off. On Start, a prop that is already unlocked is put in place the same way at once. The
 * component disables itself afterwards, so unlocking happens a single time. The bed also enables
 * BedController, three seconds after a fresh unlock.
 */
using UnityEngine;

public class DecorationController : MonoBehaviour {
    public Transform positionInHome;

    void Start() {
        // The cast expects a boolean entry keyed by this object's name in the saved unlock table.
        if ((bool)(UserPrefs.decorationPropsUnlockArray[gameObject.name])) {
            gameObject.transform.position = positionInHome.position;
            gameObject.transform.rotation = positionInHome.rotation;
            GetComponent<DecorationController>().enabled = false ;
            gameObject.transform.FindChild("Sparkle").gameObject.SetActive(false);

            if(gameObject.name.Equals("MermaidBed")){
                GetComponent<BedController>().enabled=true;
            }
            setProps();
        }
    }

    void OnTriggerEnter(Collider other) {
        // The enabled check is needed because Unity still sends trigger messages to a disabled
        // component.
        if (other.gameObject.tag.Equals("Player") && GetComponent<DecorationController>().enabled) {
            Instantiate(Resources.Load("uGUIMenus/DecorateHomePopup"));
            SingeltonBase<SoundManager>.Instance.playCollectibleSound(4);
            gameObject.transform.position = positionInHome.position;
            gameObject.transform.rotation = positionInHome.rotation;
            UserPrefs.decorationPropsUnlockArray[gameObject.name] = true;

            if(gameObject.name.Equals("MermaidBed")){
                // Invoke calls the method by name after 3 seconds, so renaming
                // setSleepFunctionalty breaks this call.
                Invoke("setSleepFunctionalty",3);
            }

            UserPrefs.Save();
            GetComponent<DecorationController>().enabled = false;
            gameObject.transform.FindChild("Sparkle").gameObject.SetActive(false);
            setProps();
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so each silhouette must still be active here or
    /// SetActive fails on null.
    /// </summary>
    void setProps() {
        if (gameObject.name.Equals("Mirror")) {
            GameObject.Find("MirrorSilhoutte").SetActive(false);
        } else if (gameObject.name.Equals("piano")) {
            GameObject.Find("PianoSilhoutte").SetActive(false);
        } else if (gameObject.name.Equals("linen_cabinet")) {
            GameObject.Find("LinenCabinetSilhoutte").SetActive(false);
        } else if (gameObject.name.Equals("linen_cabinet1")) {
            GameObject.Find("LinenCabinetSilhoutte1").SetActive(false);
        } else if (gameObject.name.Equals("Settee")) {
            GameObject.Find("SetteeSilhoutte").SetActive(false);
        } else if (gameObject.name.Equals("MermaidBed")) {
            GameObject.Find("MermaidBedSilhoutte").SetActive(false);
        }
    }

    void setSleepFunctionalty(){
         GetComponent<BedController>().enabled=true;
    }
}
