 /*
  * Tilts and moves the player vertically each frame from flags that rotatePlayerUp,
  * rotatePlayerDown and idleAnim set, so the button handlers and Update share state only through
  * these fields. Pitch is read from eulerAngles.x, which Unity reports in 0 to 360, so a nose-up
  * tilt shows as values just under 360. Rising stops at surfaceLimit, where isOnSurface turns on,
  * pitch is levelled and height clamped.
  */
 using UnityEngine;
 
 public class RotatePlayerUpDown :  Player {
	
	Transform emptyBody;
	
	float surfaceLimit;
	float rotationSpeed,rotationFactor,upLimit,downLimit,speed; //do not change the value
	Vector3 upRotation ,downRotation;
	Vector3 tempAngles;
	Vector3 verticalMoveDirection;
	bool isUpBtn, isDownBtn,gotoZero;
	bool isOnSurface;

	public bool IsUpBtn {
		get {
			return isUpBtn;
		}
	}

	public bool IsDownBtn {
		get {
			return isDownBtn;
		}
	}

	public bool IsOnSurface {
		get {
			return isOnSurface;
		}
		set {
			isOnSurface = value;
		}
	}

 	// Use this for initialization
 	void Start () {
	 
	  	InitializeComponents();
	 		rotationSpeed = 0.1f;
		    rotationFactor = 30.0f;
		    upLimit = 350;
 			downLimit = 10;// do not change the value
		    speed = 2.0f;

		    surfaceLimit = 230.45f;
		    // With rotationSpeed 0.1, button tilting turns 30 × 0.1 = 3 degrees per second.
		    downRotation = new Vector3(rotationFactor, 0.0f, 0.0f);
		    upRotation = new Vector3(-rotationFactor, 0.0f, 0.0f);


			emptyBody = playerTransform.Find("EmptyBody");
			
			verticalMoveDirection = Vector3.zero;
			isUpBtn = false;
			isDownBtn = false;
			gotoZero = true;
   	}
	
	// Update is called once per frame
	void Update () {
		 	
		
		
		if(isUpBtn)
		{
			
			if(!isOnSurface){
			
			// Upward tilt continues while x is in (350, 360] or at most 13, so it stops once x
			// drops to 350, about 10 degrees nose-up.
			if(playerTransform.eulerAngles.x>upLimit && playerTransform.eulerAngles.x<=360)
			{
			playerTransform.Rotate (upRotation * Time.deltaTime * rotationSpeed);
					
			} else if (playerTransform.eulerAngles.x <= (downLimit+3)) {


						playerTransform.Rotate (upRotation * Time.deltaTime * rotationSpeed);

			}
			
			
			if(playerTransform.position.y < surfaceLimit){
				isOnSurface = false;
				// Climbs 6 × speed 2 = 12 units per second along the transform's local up axis.
				verticalMoveDirection = new Vector3 (0.0f , 6.0f, 0.0f);
				verticalMoveDirection = transform.TransformDirection (verticalMoveDirection);
				verticalMoveDirection *= speed;
	            controller.Move (verticalMoveDirection * Time.deltaTime);
			}else{
				isOnSurface = true;
			}
	            
	           } else {
				// On the surface, pitch and roll are zeroed while keeping yaw, and height is held
				// between -2 and surfaceLimit.
				tempAngles=transform.eulerAngles;
				tempAngles.Set(0,tempAngles.y,0);
				transform.rotation=Quaternion.Euler(tempAngles);
				
				playerTransform.position = new Vector3 (playerTransform.position.x,Mathf.Clamp(playerTransform.position.y,-2f,surfaceLimit), playerTransform.position.z);		
			}
		
		} else if (isDownBtn) {
			
				// Diving always leaves the surface state, so rising tilts again next time.
				isOnSurface = false;
			 		// Downward tilt continues while x is above 347 or at most 10, so it stops just
			 		// past 10 degrees nose-down.
			 		if(playerTransform.eulerAngles.x>(upLimit-3) && playerTransform.eulerAngles.x<=360)
				    {
				      playerTransform.Rotate (downRotation * Time.deltaTime * rotationSpeed);
							
				    }else  if(playerTransform.eulerAngles.x<=downLimit){


				      playerTransform.Rotate (downRotation * Time.deltaTime * rotationSpeed);
				    }
			        // Sinks at 2 × 2 = 4 units per second.
			        verticalMoveDirection = new Vector3 (0.0f , 2.0f, 0.0f);
			        verticalMoveDirection = transform.TransformDirection (verticalMoveDirection);
			        verticalMoveDirection *= speed;
			        controller.Move (-verticalMoveDirection * Time.deltaTime);
			
			
		} else if (!isDownBtn && !isUpBtn && gotoZero) {
			if(!isOnSurface){
			
			if(playerTransform.position.y < surfaceLimit){
				isOnSurface = false;
				//up
				if(playerTransform.eulerAngles.x >=1)
				{
				if(playerTransform.eulerAngles.x< (downLimit+3)){
						playerTransform.Rotate (upRotation * Time.deltaTime * 0.5f );	
						}
				} 
				if(playerTransform.eulerAngles.x>=(upLimit-3)){
					if(playerTransform.eulerAngles.x<360){
								playerTransform.Rotate (downRotation * Time.deltaTime * 0.5f );	
							}
				}
				
				
			}else{
				isOnSurface = true;
			}
	            
	           } else {
				tempAngles=transform.eulerAngles;
				tempAngles.Set(0,tempAngles.y,0);
				transform.rotation=Quaternion.Euler(tempAngles);
				
				playerTransform.position = new Vector3 (playerTransform.position.x,Mathf.Clamp(playerTransform.position.y,-2f,surfaceLimit), playerTransform.position.z);		
			}	
		}
		
	}
	
	/// <summary>
	/// Up is checked first in Update, so it wins if both flags are set.
	/// </summary>
	public void rotatePlayerUp()
	{
		isUpBtn = true;
		playerAnimation.UpAnimation();
	}

	public void idleAnim (int btn_decision)
	{
		// Clearing both flags hands control to the levelling branch.
		isUpBtn = false;
		isDownBtn = false;
		gotoZero = true;
		playerAnimation.IdleAnimation();
	}
	
	public void rotatePlayerDown()
	{
		isDownBtn = true;
		playerAnimation.DownAnimation();
	}


}
