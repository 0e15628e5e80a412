/*
 * Third-person camera that spawns the player and follows a target transform. Awake picks the
 * selected cat record, turns the on-screen joystick on or off from UserPrefs.accelerometerFactor,
 * loads the "Player/Mermaid" prefab at the DefaultPosition marker and targets the "EmptyBody"
 * object. Each frame, Update sets the static height and distance from the GameManager state and
 * CameraRotation.y. LateUpdate then places the camera that distance behind the target along a
 * damped copy of the target's rotation, facing it. SetCameraAngle turns the target to a preset yaw
 * chosen by UserPrefs.currentCameraControl.
 */
using UnityEngine;

public class SmoothFollow:MonoBehaviour
{
	public Transform target;
	public float heightDamping=2.0f;
	public float rotationDamping=3.0f;
    /// <summary>
    /// Static, so other scripts read and change it; Update rewrites it every frame.
    /// </summary>
    public static float distance;
	public static float height;
    /// <summary>
    /// Upper bound for height; the lower bound is localHeight / minFactor.
    /// </summary>
    public static float localHeight;
    private bool setting = false;
    private bool stopLookAt = false;
    private Transform deer;

    bool checkJoyStick = false;
    EasyMobileJoystick mobileJoyStick;

    /// <summary>
    /// Divides localHeight to give the lowest allowed height, e.g. 8.5 / 10 = 0.85.
    /// </summary>
    public static int minFactor = 10;
    int lerpSpeed = 8;
    /// <summary>
    /// Defaults are pushed into Variables in Start and read back from there during GAMEPLAY.
    /// </summary>
    float myHeight = 8.5f;
    float myDistance = 0.4f;
    private Cat myCat;

    GameObject myCatObj;
	string playerName;

    GameObject defaultPosition;
   

    void Awake()
	{
        // Keeps the last cat whose catNo matches the selected player; if none matches, myCat stays
        // unset.
        foreach (Cat cat in UserPrefs.catData) {
            if (UserPrefs.playerID == cat.catNo) {
                myCat = cat;
            }
        }
        
        // A factor of 2 turns the joystick on, 1 turns it off, and any other value leaves it as it
        // is; both branches need an object tagged "Joystick".
        if (UserPrefs.accelerometerFactor == 2 && !checkJoyStick) {
            checkJoyStick = true;
            mobileJoyStick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
            mobileJoyStick.enableJoyStick = true;
        }else if (UserPrefs.accelerometerFactor == 1) {
            mobileJoyStick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
            mobileJoyStick.enableJoyStick = false;
        }

		playerName = "Player/Mermaid";

        // The marker must be found before InitiatePlayer, which spawns the player at its position
        // and rotation.
        defaultPosition = GameObject.FindWithTag ("DefaultPosition");
        InitiatePlayer ();
       
    }

    // Use this for initialization
    void Start () 
	{
        myHeight = 8.5f;
        myDistance = 0.4f;
        height = myHeight;
        localHeight = height;
        stopLookAt = false;
        UserPrefs.currentCameraControl = 0;
        Variables.cameraDistance = myDistance;
        Variables.cameraHeight = myHeight;

    }

    void Update()
    {
        
         if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
            // Keeps the shared rotation above the floor, e.g. with localHeight 8.5 a y of 0.8 is
            // raised to 8.5 / 9 ≈ 0.944, just over the floor of 0.85.
            if (CameraRotation.y <= localHeight / minFactor) {
                CameraRotation.y = localHeight / (minFactor - 1);
            }

            // Moves height toward CameraRotation.y by deltaTime × 8 of the gap each frame, about
            // 0.13 at 60 fps.
            height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime * lerpSpeed);

            // Clamps height into [localHeight / minFactor, localHeight].
            if (height < localHeight / minFactor) {
                height = localHeight / minFactor;
            }
            if (height > localHeight) {
                height = localHeight;
            }

            // Only in GAMEPLAY are the defaults refreshed from Variables, so other code can change
            // the camera through them.
            myDistance = Variables.cameraDistance;
            myHeight = Variables.cameraHeight;

        }else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.TUTORIAL) {
            if (CameraRotation.y <= localHeight / minFactor) {
                CameraRotation.y = localHeight / (minFactor - 1);
            }

            height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime * lerpSpeed);

            if (height < localHeight / minFactor) {
                height = localHeight / minFactor;
            }
            if (height > localHeight) {
                height = localHeight;
            }
        }

        // Runs after the branches above in the same frame, so height, localHeight and distance are
        // all assigned here before LateUpdate reads them.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION
            || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELCOMPLETE
              || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.RATEUS
              || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.CRASHED
              || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.TIMEOVER) {

            // These states use a fixed pulled-back view: height 6.6 and distance 30.
            height = 6.6f;
            localHeight = height;
            distance = 30.0f;
       
        } else {

            height = myHeight;
            localHeight = height;
            distance = myDistance;
        }
    }
    void LateUpdate()
	{
		
        // With no target the camera keeps its last pose.
        if (!target){
			return;
}
        float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

        float wantedRotationAngleX=target.eulerAngles.x;
		float currentRotationAngleX=transform.eulerAngles.x;

        float wantedRotationAngleZ=target.eulerAngles.z;
		float currentRotationAngleZ=transform.eulerAngles.z;

        // LerpAngle takes the short way around 360, e.g. from 350 to 10 it moves through 0, 20
        // degrees, not 340.
        currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationDamping*Time.deltaTime);
		currentRotationAngleX=Mathf.LerpAngle(currentRotationAngleX,wantedRotationAngleX,rotationDamping*Time.deltaTime);
		currentRotationAngleZ=Mathf.LerpAngle(currentRotationAngleZ,wantedRotationAngleZ,rotationDamping*Time.deltaTime);

			Quaternion currentRotation=Quaternion.Euler(currentRotationAngleX,currentRotationAngle,currentRotationAngleZ);

			transform.position=target.position;
            // With an identity rotation and distance 30, the camera ends up 30 units along -z from
            // the target.
            transform.position-=currentRotation*Vector3.forward*distance;
            transform.LookAt(target);

    }
    private void SetCameraFOVForIphone(){
    }


    public void SetCameraAngle(){
        // Codes 0 to 8 each pick a view; any other code is reset to 1 without a view being applied
        // on this call.
        if (UserPrefs.currentCameraControl == 0) {
            SetInitialCameraView ();
        }else if (UserPrefs.currentCameraControl == 1) { //main
            SetMainCameraView ();
        } else if (UserPrefs.currentCameraControl == 6) { //bottom left
            SetBottomLeftCameraView ();
        } else if (UserPrefs.currentCameraControl == 4) { //top left
            SetTopLeftCameraView ();
        } else if (UserPrefs.currentCameraControl == 3) { //top
            SetTopCameraView ();
        } else if (UserPrefs.currentCameraControl == 2) { //top right
            SetTopRightCameraView ();
        } else if (UserPrefs.currentCameraControl == 8) { //bottom right
            SetBottomRightCameraView ();
        } else if (UserPrefs.currentCameraControl == 5) { //top front
            SetTopFrontCameraView ();
        } else if (UserPrefs.currentCameraControl == 7) { //bottom
            SetBottomCameraView ();
        } else {
            UserPrefs.currentCameraControl = 1;
        }
    }

    void SetTopCameraView(){
        SetDefaultsPosition ();
        // Each preset sets the target's local yaw and CameraRotation.x plus rotationFactor; the
        // two angles are not always equal, e.g. 226 and 227 for top left.
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 270.0f, 0));
        CameraRotation.x = 270.0f + CameraRotation.rotationFactor;
    }

    void SetBottomCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 90.0f, 0));
        CameraRotation.x = 90.0f + CameraRotation.rotationFactor;
    }

    void SetTopLeftCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 226.0f, 0));
        CameraRotation.x = 227.0f + CameraRotation.rotationFactor;

    }

    void SetTopRightCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 317.0f, 0));
        CameraRotation.x = 330.0f + CameraRotation.rotationFactor;
    }

    void SetBottomLeftCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 137.0f, 0));
        CameraRotation.x = 136.0f + CameraRotation.rotationFactor;
    }


    void SetBottomRightCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 42.0f, 0));
        CameraRotation.x = 47.0f + CameraRotation.rotationFactor;
    }

    void SetTopFrontCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 180.0f, 0));
        CameraRotation.x = 180.0f + CameraRotation.rotationFactor;
    }
  
    void SetMainCameraView(){
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 0.0f, 0));
        CameraRotation.x = 0.0f + CameraRotation.rotationFactor;
    }

    void SetInitialCameraView() {
        SetDefaultsPosition ();
        target.transform.localRotation = Quaternion.Euler(new Vector3(0, 180f, 0));
        // The initial view turns the target to 180 but sets CameraRotation.x from 0.
        CameraRotation.x = 0.0f + CameraRotation.rotationFactor;
    }

    void SetDefaultsPosition() {
    }
        

    void InitiatePlayer() {
		// The prefab is loaded from Resources by path and placed at the DefaultPosition marker.
		myCatObj = (GameObject)Instantiate(Resources.Load(playerName),
			defaultPosition.transform.position,
			defaultPosition.transform.rotation);
		// Outfit pieces are applied 0.25 seconds after spawning, through TurnOnCat.
		Invoke ("TurnOnCat", 0.25f);
			
		// The target is whichever active object named "EmptyBody" the scene search returns.
		target = GameObject.Find ("EmptyBody").transform;
    }

	void setcurrentPlayers(){
		// Episodes 1 to 3 map to the player of the same number; other episodes leave currentPlayer
		// unchanged.
		if (UserPrefs.currentEpisode == 1) {
			UserPrefs.currentPlayer = 1;
		}else if(UserPrefs.currentEpisode == 2){
			UserPrefs.currentPlayer = 2;
		}else if(UserPrefs.currentEpisode == 3){
			UserPrefs.currentPlayer = 3;
		}
	}

	void setCameraDistanceHeight(){
		if (UserPrefs.currentPlayer == 1) {
			distance = 13f;
			height = -1f;
		}else if(UserPrefs.currentPlayer == 2){
			distance = 13f;
			height = 0f;

		}else if(UserPrefs.currentPlayer == 3){
			distance = 13f;
			height = 0f;
		}
	}
    public void SetEscapeCamera( GameObject obj ) {
        stopLookAt = true;
        deer = obj.transform;
    }
    public void SetLionCamera() {
        distance = 160.0f;
    }

    void TurnOnCat() {
        // A slot index of -1 means nothing is worn; a piece is shown only when it is set and
        // unlocked.
        if (myCat.currHat != -1 && myCat.unlockedHats [myCat.currHat])
            myCatObj.GetComponent<CuteCatOutfitController> ().showHat (UserPrefs.playerID);

        if (myCat.currGlasses != -1 && myCat.unlockedGlasses [myCat.currGlasses])
            myCatObj.GetComponent<CuteCatOutfitController> ().showGlasses (UserPrefs.playerID);

        if (myCat.currShoes != -1 && myCat.unlockedShoes [myCat.currShoes]) {
            // Shoes use the cute-cat controller for catNo below 3 and the fluffy-cat controller
            // from 6 up; catNo 3 to 5 get no shoes here.
            if (myCat.catNo < 3) { //cute cat
                myCatObj.GetComponent<CuteCatOutfitController> ().showShoes ();
            }
            if (myCat.catNo >= 6) {
                myCatObj.GetComponent<FlufflyCatOutfitController> ().showShoes ();
            }
        }
    }
}
