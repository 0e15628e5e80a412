/*
 * Moves the player by input each frame while she is free, and uses the isBusy flag to lock out new
 * actions. Sit, Sleep, MeleeAttack and CastSpell each set isBusy, start their action and schedule
 * SetFree with Invoke after a fixed duration. Update also swaps to a front camera after a rest
 * period, restores the camera when she stops resting, and regenerates health on a timer. Start
 * must run before Update, because it finds the Hud EventHandler and calls the Initialize methods
 * that Update relies on.
 */
using UnityEngine;

public class PlayerController : Player
{
	private float speed;
	private float backSpeed;
	private float rotateSpeed;
	private bool isBusy;
	private bool isAttack;
	private bool isSit;
	private const float attackDuration = 1.15f;
	private const float spellDuration = 2.0f;
	private float regenerateHealthDelay;
	private float regenerateTimeStamp;
	private float cameraSwitchDelay;
	private float cameraSwitchTimeStamp;
	private bool hasTakenTimeStamp;
	private bool hasCameraSwitched;

	void Start ()
	{
		this.eventHandler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler>();
		this.speed = 6.0f;
		// With speed 6 this gives -4.5, a slower backward speed.
		this.backSpeed = this.speed * -0.75f;
		this.rotateSpeed = 0.8f;
		this.regenerateHealthDelay = 6.0f;
		this.regenerateTimeStamp = Time.time;
		this.cameraSwitchDelay = 5.0f;
		this.cameraSwitchTimeStamp = Time.time;

		this.InitializeJoystick ();
		this.InitializeComponents ();
		this.IntializeParamters (2.0f);

		this.isBusy = false;
		this.isAttack = false;
		this.isSit = false;
		this.hasTakenTimeStamp = false;
		this.hasCameraSwitched = false;
	}

	void Update ()
	{
		if (!this.isBusy) {
			this.NavigatePlayer ();
		}

		// The camera turns to the front view once the free player has rested cameraSwitchDelay
		// seconds, and comes back as soon as she moves, is busy or rides the whale.
		if (!this.isBusy && !Variables.isWhaleRide && this.playerAnimation.CurrentAnimationEquals ("IsIdle")) {
			// The first idle frame only starts the clock and the switch comes on a later frame.
			// For example, if she starts resting at 10.0 s, the front camera appears after 15.0 s.
			if (!this.hasTakenTimeStamp) {
				this.hasTakenTimeStamp = true;
				this.cameraSwitchTimeStamp = Time.time;
			} else if (!this.hasCameraSwitched && Time.time > this.cameraSwitchTimeStamp + this.cameraSwitchDelay) {
				this.hasCameraSwitched = true;
				GameObject.FindWithTag ("Manager").GetComponent<CameraPositionController> ().SetFrontCamera ();
			}
		} else {
			this.hasTakenTimeStamp = false;
			if (this.hasCameraSwitched) {
				this.hasCameraSwitched = false;
				this.MoveBackCamera ();
			}
		}

		// Health comes back one point every regenerateHealthDelay seconds, shown on the bar.
		if (!this.playerHealth.getDeathStatus () && Time.time > this.regenerateTimeStamp + this.regenerateHealthDelay) {
			this.regenerateTimeStamp = Time.time;
			this.playerHealth.regenerateHealth ();
			this.eventHandler.setPlayerHealth (this.playerHealth.getCurrentHealth (), this.playerHealth.getTotalHealth ());
			// The float cast keeps the ratio fractional, so with 7 of 10 health the bar fills to
			// 0.7.
			this.eventHandler.playerHealthBar.fillAmount = (float)this.playerHealth.getCurrentHealth () / this.playerHealth.getTotalHealth ();
		}
	}

	public void Sit() {
		if (!this.isBusy) {
			float sitDuration = 9.0f;

			this.isBusy = true;
			this.StartCoroutine (this.SitInPosition ());
			Variables.isSitArea = false;

			// Invoke finds SetFree by its name, so renaming that method means the player is never
			// freed.
			this.Invoke ("SetFree", sitDuration);
		}
	}

	public void Sleep() {
		if (!this.isBusy) {
			float sleepDuration = 8.0f;

			this.isBusy = true;
			this.StartCoroutine (this.SleepInPosition ());
			Variables.isSleepArea = false;

			this.Invoke ("SetFree", sleepDuration);
		}
	}

	/// <summary>
	/// Reached only through Invoke after an action's duration; clearing isBusy lets Update resume
	/// navigation and the rest timer.
	/// </summary>
	private void SetFree() {
		this.isBusy = false;
		this.isSit = false;
		this.cameraSwitchTimeStamp = Time.time;
	}

	private void MoveBackCamera() {
		GameObject.FindWithTag ("Manager").GetComponent<CameraPositionController> ().ResetCamera ();
	}
		
	public void MeleeAttack() {
		if (!this.isBusy) {
			this.isBusy = true;
			this.Attack();
			this.Invoke("SetFree", attackDuration);
		}
	}

	public void CastSpell(int spellID) {
		if (!this.isBusy) {
			this.isBusy = true;
			this.SpellAttack (spellID);
			this.Invoke ("SetFree", PlayerController.spellDuration);
		}
	}

}
