using UnityEngine;
using System.Collections;

//maintains the animation state of player, 
//performs movement, attack, swim, hit, spell cast

public class Player : MonoBehaviour
{
    protected EasyMobileJoystick joystick;
    protected EventHandler eventHandler;
    private RotatePlayerUpDown rotatePlayer;

    protected CharacterController controller;

    protected GameObject playerObject;
    protected Transform playerTransform;
    protected Rigidbody playerRigidbody;

    protected PlayerAnimation playerAnimation;
    protected PlayerHealth playerHealth;
    protected PlayerPower playerPower;

    private float swimSpeed;
    private float turnSpeed;
    private Vector3 moveDirection;
    private Vector3 restrictedRotationY;
    private Vector3 eulerAngles;
    private bool isVerticalSwim;

    private GameObject spellPower;
    private bool isSpellCast;

    //intialize the joystick
    public void InitializeJoystick()
    {
        // Throws if no object tagged "Joystick" exists or it has no EasyMobileJoystick.
        joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
    }

    //initialize the components
    public void InitializeComponents()
    {
        playerObject = this.gameObject;
        playerTransform = this.transform;
        playerRigidbody = this.GetComponent<Rigidbody>();

        // Health starts at 20, the same cap that PlayerHealth.regenerateHealth uses.
        playerAnimation = new PlayerAnimation(GetComponent<Animator>());
        playerPower = new PlayerPower();
        playerHealth = new PlayerHealth(20);

        rotatePlayer = this.GetComponent<RotatePlayerUpDown>();
        controller = this.GetComponent<CharacterController>();

    }

    //initialize the parameters
    public void IntializeParamters(float speed)
    {
        swimSpeed = speed;
        turnSpeed = 0.6f;
    }

    //navigates the player, calls the methods for horizontal and vertical movements
    public void NavigatePlayer()
    {
        if (!playerHealth.getDeathStatus())
        {
            //checks if the joystick is at the rest position. Then, sets the idle animation
            if (joystick.position.y > -0.1f && joystick.position.y < 0.1f && joystick.position.x > -0.1f && joystick.position.x < 0.1f)
            {
                // Idle is not forced while swimming up or down, attacking or casting, so those
                // animations are not cut short.
                if (!playerAnimation.CurrentAnimationEquals("IsIdle") &&
                    !playerAnimation.CurrentAnimationEquals("IsUpSwim") &&
                    !playerAnimation.CurrentAnimationEquals("IsDownSwim") &&
                    !playerAnimation.CurrentAnimationEquals("IsAttack") &&
                    !playerAnimation.CurrentAnimationEquals("IsSpellCast"))
                {
                    playerAnimation.IdleAnimation();
                }
            }
            else
            {
                //moves the player in the forward, backward directions
                if (joystick.position.y > 0.1f)
                {
                    if (!playerAnimation.CurrentAnimationEquals("IsLocomotion") &&
                        !playerAnimation.CurrentAnimationEquals("IsUpSwim") &&
                        !playerAnimation.CurrentAnimationEquals("IsDownSwim"))
                    {
                        playerAnimation.LocomotionAnimation();
                    }

                    //sets the locomotion speed
                    playerAnimation.SetLocomotionSpeed(UtilityFunctions.scale(0.1f, 1f, 0.6f, 1f, joystick.position.y));

                    //to prevent the reset, after the horizontal rotation is complete.
                    if (!rotatePlayer.IsUpBtn && !rotatePlayer.IsDownBtn)
                    {
                        playerAnimation.LocomotionAnimation();
                    }

                    moveDirection = new Vector3(0f, 0f, 5f);//main move direction (player backForward)
                    moveDirection = transform.TransformDirection(moveDirection);
                    moveDirection *= swimSpeed;//how fast main move is

                    //move backward/forward
                    controller.Move(moveDirection * Time.deltaTime);

                }
                //changes the player forward movement to backward movement
                else if (joystick.position.y < -0.1f)
                {
                    if (!playerAnimation.CurrentAnimationEquals("IsLocomotion") &&
                        !playerAnimation.CurrentAnimationEquals("IsUpSwim") &&
                        !playerAnimation.CurrentAnimationEquals("IsDownSwim"))
                    {
                        playerAnimation.LocomotionAnimation();
                    }

                    //sets the locomotion speed
                    playerAnimation.SetLocomotionSpeed(UtilityFunctions.scale(-1f, -0.1f, 0f, 0.4f, joystick.position.y));

                    moveDirection = new Vector3(0f, 0f, 5f);//main move direction (player backForward)
                    moveDirection = transform.TransformDirection(moveDirection);
                    moveDirection *= swimSpeed;//how fast main move is

                    //move backward/forward
                    controller.Move(-moveDirection * Time.deltaTime * 1.5f);
                }
            }

            //checks whether the joystick is in between -0.1 and 0.1, so that no input is provided, to restrict transition between backward,forward
            if (joystick.position.x > -0.1f && joystick.position.x < 0.1f && joystick.position.y > 0.1f) //doesn't move backward sideways
            {

            }
            else
            {
                //regular locomotion animation switching
                if (joystick.position.x > 0.1f || joystick.position.x < -0.1f)
                {
                    if (!playerAnimation.CurrentAnimationEquals("IsLocomotion") &&
                        !playerAnimation.CurrentAnimationEquals("IsUpSwim") &&
                        !playerAnimation.CurrentAnimationEquals("IsDownSwim"))
                    {
                        playerAnimation.LocomotionAnimation();
                    }

                    //rotates the player ,restricting the y axis
                    if (!isVerticalSwim)
                    {
                        restrictedRotationY.Set(0f, joystick.position.x, 0f);
                    }
                    // Turn rate is x × 30 degrees per second; full deflection gives 30°/s.
                    playerTransform.Rotate(restrictedRotationY * Time.deltaTime * (30f));

                    //restrict the player in rolling side ways
                    eulerAngles = playerTransform.eulerAngles;
                    eulerAngles.Set(eulerAngles.x, eulerAngles.y, 0);
                    playerTransform.rotation = Quaternion.Euler(eulerAngles);
                }
            }
        }
    }

    //attacks at the start of each dialogue
    public void Attack()
    {
        if (!playerHealth.getDeathStatus() && !playerAnimation.CurrentAnimationEquals("IsAttack"))
        {
            // Tutorial step 3 is completed by attacking.
            if (!UserPrefs.isTutorialFinished && Variables.isTutorialOn && UserPrefs.currentTutorial.Equals(3))
            {
                SingletonForScripts<ChallengeManager>.Instance.updateTutorial(3);
            }


            playerAnimation.AttackAnimation();
        }
    }

    //Spell cast to be performed from the uiHandler
    public void SpellAttack(int spellID)
    {
        // isSpellCast blocks a second cast until ReleaseSpell clears it, or until the counter is
        // found empty.
        if (!playerHealth.getDeathStatus() && !isSpellCast)
        {
            isSpellCast = true;

            if (spellID.Equals(0) && UserPrefs.fireSpellCounter > 0)
            {
                //plays the magic sound, based on nature of spell
                SingeltonBase<SoundManager>.Instance.playSpellStartSound(0);

                playerAnimation.SpellCastAnimation();
                // The spell is parented to the player so it follows the cast until it is released.
                spellPower = (GameObject)Object.Instantiate(playerPower.getFireBallSpell(), playerTransform.FindChild("SpellCastBody").position, playerTransform.FindChild("SpellCastBody").rotation);
                spellPower.transform.SetParent(playerTransform);

                //decrements the spell counter
                eventHandler.setSpellCounter(0, true);


            }
            else if (spellID.Equals(0) && UserPrefs.fireSpellCounter <= 0)
            {
                isSpellCast = false;

                //triggers the buymore spell dialogue box
                if (!GameObject.FindWithTag("BuyMoreSpell"))
                {
                    // Records which spell ran out so the dialog knows what to sell.
                    Variables.depletedSpellID = 0;
                    Object.Instantiate(Resources.Load("uGUIMenus/BuyMoreSpell"));
                }
            }
            else if (spellID.Equals(1) && UserPrefs.thunderSpellCounter > 0)
            {
                //plays the magic sound, based on nature of spell
                SingeltonBase<SoundManager>.Instance.playSpellStartSound(1);

                playerAnimation.SpellCastAnimation();
                spellPower = (GameObject)Object.Instantiate(playerPower.getThunderSpell(), playerTransform.FindChild("SpellCastBody").position, playerTransform.FindChild("SpellCastBody").rotation);
                spellPower.transform.SetParent(playerTransform);

                //decrements the spell counter
                eventHandler.setSpellCounter(1, true);
            }
            else if (spellID.Equals(1) && UserPrefs.thunderSpellCounter <= 0)
            {
                isSpellCast = false;

                //triggers the buymore spell dialogue box
                if (!GameObject.FindWithTag("BuyMoreSpell"))
                {
                    Variables.depletedSpellID = 1;
                    Object.Instantiate(Resources.Load("uGUIMenus/BuyMoreSpell"));
                }
            }
        }
    }

    //Releases the spell at the end of the animation based on animation event
    public void ReleaseSpell()
    {
        isSpellCast = false;
        if (!playerHealth.getDeathStatus() && spellPower != null)
        {
            spellPower.GetComponent<Spell>().throwSpell();
            // Unparenting lets the thrown spell travel on its own, independent of the player.
            spellPower.transform.SetParent(null);

        }
    }

    //moves player to sit position, after each island dialogues
    public IEnumerator SitInPosition()
    {
        Vector3 sitPosition = Variables.sitPosition;
        float sitAcceptableDistance = 0.1f;

        playerAnimation.LocomotionAnimation();
        // Each step covers distance × deltaTime, so movement slows as the player nears the spot
        // and finishes once within 0.1.
        while (Vector3.Distance(playerTransform.position, sitPosition) > sitAcceptableDistance)
        {
            moveDirection = sitPosition - playerTransform.position;
            playerTransform.position += moveDirection * Time.deltaTime;
            
			Quaternion playerQ = playerTransform.rotation;
			playerQ.Set (0, playerTransform.rotation.y, 0, 0);

            yield return new WaitForFixedUpdate();
        }

        playerAnimation.IdleAnimation();
        yield return new WaitForSeconds(0.3f);

        // The seat rotation is applied only after arriving and a short idle.
        playerTransform.rotation = Variables.sitRotation;
        playerAnimation.SitAnimation();

        yield return new WaitForSeconds(1.5f);
    }

    //moves player to sleep position, after battle
    public IEnumerator SleepInPosition()
    {
        Vector3 sleepPosition = Variables.sleepPosition;
        float sleepAcceptableDistance = 0.1f;

        playerAnimation.LocomotionAnimation();
        while (Vector3.Distance(playerTransform.position, sleepPosition) > sleepAcceptableDistance)
        {
            moveDirection = sleepPosition - playerTransform.position;
            playerTransform.position += moveDirection * Time.deltaTime;
            
            Quaternion playerQ = playerTransform.rotation;
			playerQ.Set (0, playerTransform.rotation.y, 0, 0);

            yield return new WaitForFixedUpdate();
        }

        playerAnimation.IdleAnimation();
        yield return new WaitForSeconds(0.3f);

        playerTransform.rotation = Variables.sleepRotation;
        playerAnimation.SleepAnimation();

        yield return new WaitForSeconds(1.5f);
    }

    //damages the player
    public void GetHit(int damage, int hitTrigger)
    {
        // Damage is still applied when the player is already dead, but PlayerHealth ignores it
        // once health is at 0 or below.
        playerHealth.reduceHealth(damage);
        eventHandler.blinkBloodyScreen();

        eventHandler.setPlayerHealth(playerHealth.getCurrentHealth(), playerHealth.getTotalHealth());
        eventHandler.showPlayerHealthBar();//show health

        eventHandler.setPlayerHitTimeStamp();

        if (playerHealth.getDeathStatus())
        {
            // Reloads the scene after 3 seconds; the death animation plays meanwhile.
            Invoke("restartGamePlay", 3.0f);
            playerAnimation.DeathAnimation();
        }
        else if (hitTrigger.Equals(0) && !playerAnimation.CurrentAnimationEquals("IsHit"))
        {
            playerAnimation.HitAnimation();
        }
    }

    //reboots the gameplay after death
    void restartGamePlay()
    {
        Application.LoadLevel("Mermaid_Sim2");
    }

    //attack sound based on nature of attack
    public void playAttackSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
    }
}
