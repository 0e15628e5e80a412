/*
 * Disables and re-enables the on-screen controls for pausing. pauseGame turns off interaction and
 * raycast blocking on each button's CanvasGroup, then sets the joystick's pause flag and the
 * shared Variables.isPaused; resumeGame turns each back on. Start must run before either call,
 * since both use the joystick it finds.
 */
using UnityEngine;

public class PauseResume : MonoBehaviour {

    /// <summary>
    /// Each button needs a CanvasGroup, fetched afresh on every pause or resume.
    /// </summary>
    public GameObject btn_spell;
    public GameObject btn_up;
    public GameObject btn_down;
    public GameObject btn_attack;
    public GameObject btn_pause;

    private EasyMobileJoystick joyStick;

	// Use this for initialization
	void Start () {

        // Needs an object tagged Joystick with this component; otherwise the pause methods fail on
        // joyStick.
        joyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
	}

    public void pauseGame()
    {

        // Clearing blocksRaycasts too lets touches pass through the buttons instead of being
        // swallowed.
        btn_spell.GetComponent<CanvasGroup>().interactable = false;
        btn_spell.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btn_attack.GetComponent<CanvasGroup>().interactable = false;
        btn_attack.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btn_pause.GetComponent<CanvasGroup>().interactable = false;
        btn_pause.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btn_up.GetComponent<CanvasGroup>().interactable = false;
        btn_up.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btn_down.GetComponent<CanvasGroup>().interactable = false;
        btn_down.GetComponent<CanvasGroup>().blocksRaycasts = false;

        joyStick.pause = true;
        Variables.isPaused = true;
    }

    public void resumeGame()
    {
        this.btn_spell.GetComponent<CanvasGroup>().interactable = true;
        this.btn_spell.GetComponent<CanvasGroup>().blocksRaycasts = true;

        this.btn_attack.GetComponent<CanvasGroup>().interactable = true;
        this.btn_attack.GetComponent<CanvasGroup>().blocksRaycasts = true;

        this.btn_pause.GetComponent<CanvasGroup>().interactable = true;
        this.btn_pause.GetComponent<CanvasGroup>().blocksRaycasts = true;

        this.btn_up.GetComponent<CanvasGroup>().interactable = true;
        this.btn_up.GetComponent<CanvasGroup>().blocksRaycasts = true;

        this.btn_down.GetComponent<CanvasGroup>().interactable = true;
        this.btn_down.GetComponent<CanvasGroup>().blocksRaycasts = true;

        joyStick.pause = false;
        Variables.isPaused = false;
    }
}
