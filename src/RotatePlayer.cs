/*
 * Pitches and pushes the player's rigidbody in FixedUpdate, depending on which button flag is set.
 * rotatePlayerUp and rotatePlayerDown set the flags, and idleAnim clears them. While she is below
 * the surface height, she is pushed along her facing direction. Once IsOnSurface is set, her pitch
 * is flattened to zero and her heading is kept. Her pitch stays within about 30 degrees either
 * side of level.
 */
using UnityEngine;

public class RotatePlayer : Player
{
    private float upAngle;
    private float downAngle;
    private float normalAngle;
    private float rotationFactor = 30.0f;
    private float upLimit = 330.0f;
    private float downLimit = 30.0f;
    private float upStartAngle = 360.0f;
    private float downStartAngle = 1.0f;
    private float speed = 25;
    Vector3 upRotation;
    Vector3 downRotation;
    private bool isUpBtn;
    private bool isDownBtn;
    private bool gotoZero;
    private float surfaceLimit;

    Vector3 tempAngles;

    private bool isOnSurface;

    public bool IsOnSurface
    {
        get
        {
            return isOnSurface;
        }

        set
        {
            isOnSurface = value;
        }
    }

    void Start() { 
        InitializeComponents();
        isUpBtn = false; isDownBtn = false;

		downRotation = new Vector3(rotationFactor, 0.0f, 0.0f);
		upRotation = new Vector3(-rotationFactor, 0.0f, 0.0f);
			
		normalAngle = 0.0f;
		upAngle = 360.0f;
		downAngle = 1.0f;
		surfaceLimit = 598.9f;
		gotoZero = true;
	}

    void FixedUpdate() {

		if (isUpBtn) {
			if (!IsOnSurface) {

                // Euler x wraps into 0 to 360, so nose-up pitch shows as values above 330. The
                // extra 3 degrees let an up press start from the full 30 degree down pitch.
                if ((playerTransform.eulerAngles.x > upLimit && playerTransform.eulerAngles.x <= 360.0f) || 
                    (playerTransform.eulerAngles.x <= downLimit+3.0f)) {
					// Turns at 30 degrees per second, for example 0.6 degrees per step with a 0.02
					// s fixed step.
					Quaternion deltaRotation = Quaternion.Euler(upRotation * Time.fixedDeltaTime);
					playerRigidbody.MoveRotation (playerRigidbody.rotation * deltaRotation);
				}

				if (playerRigidbody.position.y < surfaceLimit) {
					IsOnSurface = false;
					playerRigidbody.AddForce (playerTransform.forward * speed);
				} else {
					// No code in this class sets IsOnSurface back to false once it is true; only
					// the public setter can. Until then, the up and idle branches flatten the
					// pitch instead of pushing.
					IsOnSurface = true;
				}

			} else {
				// Only x and z are zeroed, so the heading survives.
				tempAngles = playerRigidbody.rotation.eulerAngles;
				tempAngles.Set (0.0f, tempAngles.y, 0.0f);
				playerRigidbody.rotation = Quaternion.Euler (tempAngles);
			}
		} else if (isDownBtn) {
            if ((playerTransform.eulerAngles.x > (upLimit-3.0f) && playerTransform.eulerAngles.x <= 360.0f) ||
                (playerTransform.eulerAngles.x <= downLimit))
            {
                Quaternion deltaRotation = Quaternion.Euler(downRotation * Time.fixedDeltaTime);
				playerRigidbody.MoveRotation (playerRigidbody.rotation * deltaRotation);
			}
			// The down branch never checks surfaceLimit or IsOnSurface, so diving always applies
			// force.
			playerRigidbody.AddForce (playerTransform.forward * speed);
		} else if (!isDownBtn && !isUpBtn && gotoZero) {
			if (!IsOnSurface) {
				if (playerRigidbody.position.y < surfaceLimit) {
					IsOnSurface = false;
					playerRigidbody.AddForce (playerTransform.forward * speed);
				} else {
					IsOnSurface = true;
				}
			} else {
				tempAngles = playerRigidbody.rotation.eulerAngles;
				tempAngles.Set (0.0f, tempAngles.y, 0.0f);
				playerRigidbody.rotation = Quaternion.Euler (tempAngles);
			}
		}

    }

    public void rotatePlayerUp() {
        isUpBtn = true;
        playerAnimation.UpAnimation();
    }

    public void idleAnim(int btn_decision) 
    {       
        isUpBtn = false;
        isDownBtn = false;
        this.gotoZero = true;
        normalAngle = 0.0f;
        upAngle = 360.0f;
        downAngle = 1.0f;

        playerAnimation.IdleAnimation();
    } 

    public void rotatePlayerDown() {
        isDownBtn = true;
        playerAnimation.DownAnimation();
    }

}
