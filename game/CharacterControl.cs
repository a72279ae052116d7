/*
 * Drives a sprite-sheet character that aims and shoots a ball when the player drags away from it
 * with touch or mouse. A press on an object tagged "player" starts the aim, and a leftward drag
 * sets the arrow length, the aim rotation and a velocity vector. Release sets isReadyToShoot,
 * after which FixedUpdate drives the hit animation; at frame index 6 that animation flags the
 * release, and the next physics step pushes the ball along the arrow. Static flags shared with
 * other classes (Golfball.isShot and the success and sad flags) gate input and choose which
 * texture and frame sequence plays. Start must find the arrows before Reset positions them.
 */
using UnityEngine;
using System.Collections;

// This is the main script that controls the player character
[System.Serializable]
public class CharacterControl : MonoBehaviour 
{
	
	/// <summary>
	/// Set while a touch drag is in progress so CheckMouseInput returns early; it is cleared on
	/// release and by Reset.
	/// </summary>
	public static bool isTouchInputDetected = false;
	public GameObject prefabGolfball;
	public ParticleSystem prefabShotTrajectory1;
	public GameObject prefabShotTrajectory2;
	public GameObject prefabShotTrajectory3;
	
	public Texture firstTexture;
	public Texture secondTexture;
	public Texture thirdTexture;
	public Transform targetObj;
	
 	public Transform mockArrow;
	public AudioClip throwWhooshSound;
	//initial velocity marked as init
    public Vector3 TrajectoryControllerinitVelocity;
	public GameObject mockGolfBall;
    /// <summary>
    /// Four slots are used: 0 for idle and aiming, 1 for the hit, 2 for success and 3 for sad;
    /// Awake overwrites them from the current environment's array.
    /// </summary>
    public Texture[] characterTexture;
    public Texture[] golfCharacterTex;
    public Texture[] swimmingpoolCharacterTex;
    public Texture[] garageCharacterTex;
    public AudioClip sucessAudioClip;
    public AudioClip sadAudioClip;
	
    string tagName = "player";
	/// <summary>
	/// Scales the screen pointer position in OnBallDrag before it is turned into a world offset.
	/// </summary>
	public static float movementSensitivity = 0.2f;	
	/// <summary>
	/// Multiplies the arrow length into the launch force; for example an arrow length of 3 gives a
	/// force of 450 along the ball's local z.
	/// </summary>
	public static float additionalForce = 150;
	Vector3 initTouchPos;
	Vector3 initPos;
	Vector3 initMousePos;
	Vector3 playerInitPos;
	Vector3 ballInitPos;
	Vector3 ballTrajPos;
	Vector3 shootAngle;
	
	Vector3 gravity = new Vector3(0, -9.8f, 0);
	Vector3 position0;
	Vector3 position1;
	Vector3 initVelocity = new Vector3(2.5f, 8.0f, 0);

	bool activateRendererOnce = true;
	
	Transform golfball;
	public Transform shotArrow;
	ParticleSystem tempParticleSys;

	public static bool playIdleAnim = true;
	bool enableHitRendererPrefab = true;
	public static Transform ballTrajectory1;
	public static Transform ballTrajectory2;
	public static Transform ballTrajectory3;
	
	/// <summary>
	/// The clamps bound the drag-derived velocity to 0..18 vertically and 0..16 horizontally;
	/// trajectoryDragSpeed 1 maps one world unit of drag to one unit of velocity, and a drag within
	/// minDragDistance on both axes cancels.
	/// </summary>
	float speed = 25.0f;
	float minVerticalVelocity = 0;
	float maxVerticalVelocity = 18;
	float minHorizontalVelocity = 0;
	float maxHorizontalVelocity = 16;
	float trajectoryDragSpeed = 1.0f;
	float minDragDistance = 0.2f;
	
	/// <summary>
	/// Accumulates deltaTime for AnimSpriteOnce and is zeroed whenever a one-shot animation starts,
	/// so its frames count from 0.
	/// </summary>
	float timer = 0.0f;
	
	public static int ballChanceCounter = 0;	
		
	bool isReadyToShoot = false;
	bool isReadyToShootInitiated = false;
	bool isShot = false;
	bool isShotCancelled = false;
	bool isTrajectoryDragged = false;
	bool ranOnce = false;
	bool startedFromBegining = false;
	bool ballReleaseFlag = false;
	AudioSource sfxSource;

	int fps = 12;
	
	GameObject focusObject;
	BoxCollider boxCollider;
	
	float mockArrowScale = 0;
	Vector3 newPos;
	
	bool touchEnable = false;
	/// <summary>
	/// A value of 1 means sounds play; Start reads it from the "sound" pref, with 1 as the default.
	/// </summary>
	int soundState = 1;
	
	bool shoot = false;
	/// <summary>
	/// Counts frames without a single touch; any input zeroes it, so the target sort fires only
	/// after an idle period.
	/// </summary>
	float displayTargetIndicator = 0;
	GameObject targetIndicator;
	public static bool playSucessAnimationBool = false;
	public static bool playSadAnimationBool = false;
	public static bool stopDestroyingCharacter = false;
	bool jumpAdjustValue = true;
	/// <summary>
	/// Public so the current frame of AnimSpriteOnce can be inspected.
	/// </summary>
	public int animOnceindex;
	public float animOnceU;
	public float animOnceV;	
	public Vector2 animOnceOffset;

	void Awake(){
	    targetIndicator = GameObject.FindGameObjectWithTag("targetindicator");
	    activateRendererOnce = true;
	    enableHitRendererPrefab = true;
	    jumpAdjustValue=true;
	    // Environments 1, 2 and 3 pick the golf, swimming pool and garage textures, and any other
	    // value keeps the inspector textures; each copy takes indices 0 to 3, so every array needs
	    // at least four entries.
	    if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==1)
	    {
	        for(int i =0;i<=3;i++)
	        {
	            characterTexture[i] = golfCharacterTex[i];
	        }
	    }
	     else if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==2)
	     {
	         for(int i =0;i<=3;i++)
	        {
	            characterTexture[i] = swimmingpoolCharacterTex[i];
	        }
	     }
	     else if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==3)
	     {
	         for(int i =0;i<=3;i++)
	        {
	            characterTexture[i] = garageCharacterTex[i];
	        }
	     }
	     renderer.material.mainTexture = characterTexture[0];
	    shoot = false;
	    mockGolfBall = GameObject.FindGameObjectWithTag("mockGolfBall");
	
	    // The cast needs an object tagged "soundsource" that carries an AudioSource.
	    sfxSource = (AudioSource) GameObject.FindGameObjectWithTag("soundsource").GetComponent(typeof(AudioSource));
	}

	// Use this for initialization
	void Start () {
	    soundState = PlayerPrefs.GetInt("sound",1);
	    initPos = transform.position;
	    // The arrows are found before Reset runs, because Reset moves both of them.
	    shotArrow = GameObject.FindGameObjectWithTag ("aim_arrow2").transform;
	    mockArrow = GameObject.FindGameObjectWithTag ("mock_arrow").transform;
	    Reset ();
	    // Input is ignored for 1.25 seconds after start.
	    StartCoroutine(EnableTouchDetectionAfterSomeDelay());
	    

	}
	
	/// <summary>
	/// Clears the per-shot flags and spawns a fresh ball that is hidden, has gravity off and is a
	/// trigger, so it neither falls nor collides until OnBallRelease.
	/// </summary>
	public virtual void Reset(){
	    isTouchInputDetected = false;
	    isReadyToShoot = false;
	    isReadyToShootInitiated = false;
	    isShot = false;
	    isShotCancelled = false;
	    isTrajectoryDragged = false;
	    ranOnce = false;
	    startedFromBegining = false;
	    ballReleaseFlag = false;

	    timer = 0;
	    golfball = (Transform) Instantiate(prefabGolfball.transform, ballInitPos, prefabGolfball.transform.rotation);
	    golfball.rigidbody.useGravity = false;
	    // The ball sits at the mock ball's x and y, with z fixed at -1.
	    ballInitPos = new Vector3(mockGolfBall.transform.position.x,mockGolfBall.transform.position.y,-1);
	    golfball.position = ballInitPos;
	    golfball.renderer.enabled = false;
	    golfball.collider.isTrigger = true;
	
	    mockArrow.position = ballInitPos;
	
	    shotArrow.position = new Vector3(initTouchPos.x,initTouchPos.y,-10);
	    boxCollider = this.GetComponent(typeof(BoxCollider)) as BoxCollider;
		
	}

	// Update is called once per frame
	void Update () {
	    if(touchEnable){
	       // Only the x rotation is copied, so the arrow tilts with the aim arrow.
	       var mockArrowAngles = mockArrow.eulerAngles;
	       mockArrowAngles.x = shotArrow.eulerAngles.x;
	       mockArrow.eulerAngles = mockArrowAngles;
	       if(golfball!=null)
	       {
		       if(Golfball.isShot == false)
		       {
		        // Until the shot, the ball faces the arrow's second child at z -0.3; the later
		        // AddRelativeForce along local z then sends it that way.
		        golfball.LookAt(new Vector3(mockArrow.GetChild(1).transform.position.x ,mockArrow.GetChild(1).transform.position.y,-0.3f));
		       }
	       }
	    
	    // A paused game (timeScale 0) skips input and the treble hook.
	    if(Time.timeScale > 0 )
	    {
	    
		    if( Golfball.isShot == false )
		    {
		        mockGolfBall.renderer.enabled = true;
		        // Input is blocked while the success or sad animation plays or while the result
		        // popup is up.
		        if(!playSucessAnimationBool && !playSadAnimationBool && !GameLogicController.onResultMenuPopup)
		        {
		          CheckTouchInput();
		          CheckMouseInput();
		        }
		    }
		 if(!isReadyToShoot && !isTrajectoryDragged) 
		     TrebleAnim();
		
		}
	}
	     // Runs every frame, even before touch is enabled; it only draws when playIdleAnim is set
	     // and neither result animation is active.
	     IdleAnimation();
	}
	
	
	void FixedUpdate()
	{
	    // This condition holds from a release until AnimSpriteOnce sets isShot on the hit sheet's
	    // last frame.
	    if(isReadyToShootInitiated && isReadyToShoot && !isShot)
	    {
	        StartCoroutine("DoShootAnim");
	        
	    }
	    
	    // BallRelease sets this flag at hit frame index 6; OnBallRelease clears it only when the
	    // aim arrow is active.
	    if(ballReleaseFlag)
	    {
	        OnBallRelease();
	        StartCoroutine("DoIdleAnim");
	    }
	    
	    if(playSucessAnimationBool)
	    {
	        // Success uses texture 2 as a 5 by 2 sheet of 10 frames at fps; sad uses the same
	        // layout at 6 frames per second.
	        renderer.material.mainTexture = characterTexture[2];
	        AnimSpriteOnce(5,2,0,0,10,fps);
	    }
	    
	    
	    if(playSadAnimationBool)
	    {
	        renderer.material.mainTexture = characterTexture[3];
	        AnimSpriteOnce(5,2,0,0,10,6);
	    }
	    
	    
	        
	}
	
	public virtual void CheckTouchInput(){
	    // Only a single touch is handled; any other count, zero included, counts as an idle frame.
	    if(Input.touchCount == 1){
	            if(Input.GetTouch(0).phase == TouchPhase.Began){
	            	
	            	RaycastHit hit = new RaycastHit ();
	                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
	           
	                if ( !Physics.Raycast(ray, out hit, 10000) )
	                    return;
	                // The press must land on a collider tagged "player".
	                if ( hit.transform.gameObject.tag == tagName )
	                {
	                    // The start point is the hit object's position, whereas the mouse path
	                    // uses the pointer's world point.
	                    initTouchPos = hit.transform.position;
	                    shotArrow.position = new Vector3(initTouchPos.x,initTouchPos.y,0);
	                    mockArrow.GetChild(0).renderer.enabled = true;
	                    mockGolfBall.renderer.enabled = true;
	            	    focusObject = hit.transform.gameObject;
	            	
			            // Initiation and the pose happen once per shot; Reset clears the flag.
			            if(isReadyToShootInitiated == false && Golfball.isShot == false) 
			           {
				            isReadyToShootInitiated = true;
				            ShootPose();
			           }
			     
	                 }
	            
	                
	            }else{
	                // Moved and Ended are handled only while a press on the character is held in
	                // focusObject.
	                if(focusObject)
	                    if(Input.GetTouch(0).phase == TouchPhase.Moved){
	                    	mockArrow.GetChild(0).renderer.enabled = true;
	                    	mockGolfBall.renderer.enabled = true;
				            isTrajectoryDragged = true;
	 	            		if(Golfball.isShot == false && !playSucessAnimationBool )
				              ShootPose();
				  
				           OnBallDrag();
					       isReadyToShoot = false;
					
					       // Makes CheckMouseInput return early for the rest of this drag.
					       isTouchInputDetected = true;
					       displayTargetIndicator = 0;
					       targetIndicator.renderer.enabled  = false;
					       TargetInspector.followPosition = false;
				
	            	
	            	
	            	
			          }
			          else if(focusObject)
			             if(Input.GetTouch(0).phase == TouchPhase.Ended)
			             {
			     
			     	        mockArrow.GetChild(0).renderer.enabled = false;
			             		isShot = false;
			 	    		shoot = true;
	
	    	       	    	shotArrow.gameObject.active = true;
				            focusObject = null;
				
				            // Together with isReadyToShootInitiated this lets FixedUpdate start
				            // the hit; CheckBallReleaseState undoes it if the drag was cancelled.
				            isReadyToShoot = true;
				            CheckBallReleaseState();
				            isTouchInputDetected = false;
				            displayTargetIndicator = 0;
				           targetIndicator.renderer.enabled  = false;
				       TargetInspector.followPosition = false;
			             }
	            }
	    }else{
	    	displayTargetIndicator ++;
	    	// After 200 frames without a single touch, and while targets remain, the indicator is
	    	// asked to sort targets.
	    	if(displayTargetIndicator == 200 && TargetCountManager.targetCount != 0)
		    	targetIndicator.SendMessage("SortTargetsByDistance",SendMessageOptions.DontRequireReceiver);
	    }
	}
	
	public virtual void CheckMouseInput(){
	    if(isTouchInputDetected)
	        return;
	
	    if(Input.GetMouseButtonDown(0)){
	        RaycastHit hit = new RaycastHit ();   
	        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	       
	        if ( !Physics.Raycast(ray, out hit, 10000) )
	            return;
	        if ( hit.transform.gameObject.tag == tagName )
	        {
	            focusObject = hit.transform.gameObject;
	    
	            // The start point is the pointer converted to a world point.
	            initTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	
	            shotArrow.position = new Vector3(initTouchPos.x,initTouchPos.y,-5);
	            mockArrow.GetChild(0).renderer.enabled = true;
	            mockGolfBall.renderer.enabled = true;
	            if(isReadyToShootInitiated == false && Golfball.isShot == false)
	            {
	            	isReadyToShootInitiated = true;
	            	ShootPose();
	            }
	            
	        }
	        // The indicator is reset even when the press misses the character.
	        displayTargetIndicator = 0;
	        targetIndicator.renderer.enabled  = false;
	       TargetInspector.followPosition = false;
	    
	    }else if(focusObject && Input.GetMouseButton(0)){
	    	mockArrow.GetChild(0).renderer.enabled = true;
	    	mockGolfBall.renderer.enabled = true;
	    	if(Golfball.isShot == false && !playSucessAnimationBool)
		      ShootPose();
		  
		    OnBallDrag();
		    isReadyToShoot = false;
		    displayTargetIndicator = 0;
	       targetIndicator.renderer.enabled  = false;
	       TargetInspector.followPosition = false;
	    
	    }else if(focusObject && Input.GetMouseButtonUp(0)){
	    	
	    	mockArrow.GetChild(0).renderer.enabled = false;
		    isShot = false;
	      shoot = true;
	    
	        shotArrow.gameObject.active = true;
		    focusObject = null;
		
		    isReadyToShoot = true;
		    CheckBallReleaseState();
		    displayTargetIndicator = 0;
	       targetIndicator.renderer.enabled  = false;
	    
	    } else {
	        // The idle frames are counted once, by the touch path, which sends the message at 200;
	        // this check at 250 sends it once more.
	        if(displayTargetIndicator == 250 && TargetCountManager.targetCount!=0)
	        	targetIndicator.SendMessage("SortTargetsByDistance",SendMessageOptions.DontRequireReceiver);
	    }
	}
	
	
	public virtual void OnBallDrag(){
	    if(shotArrow){
	        // The world point of the scaled pointer is added back as a screen offset; at
	        // sensitivity 0.2 a pointer at (500,300) converts (100,60).
	        Vector2 fix = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x * movementSensitivity, Input.mousePosition.y * movementSensitivity));
	        
	        newPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x + fix.x, Input.mousePosition.y + fix.y, initTouchPos.z));
	
	        float horizontalVel = 0;
	
	        // Vertical velocity grows as the pointer drops below the start; 5 units below gives 5,
	        // and any point above gives 0.
	        float verticalVel = Mathf.Clamp((initTouchPos.y - newPos.y) * trajectoryDragSpeed, minVerticalVelocity, maxVerticalVelocity);
	
	        
	        if(horizontalVel < minHorizontalVelocity)
	            shotArrow.gameObject.active = false;
	
	        // The arrow length is half the leftward drag, clamped from 1 to 4.5; for example a 6
	        // unit drag gives 3, and a drag of 9 units or more gives 4.5.
	        mockArrowScale = (initTouchPos.x - newPos.x)/2;
	        Vector3 initMockArrowScale= mockArrow.localScale;
	        initMockArrowScale.z = Mathf.Clamp(mockArrowScale,1,4.5f);
	        mockArrow.localScale = initMockArrowScale;
	        Vector3 temp = mockArrow.localScale;
	        temp.y = 1.5f;
	        mockArrow.localScale = temp;
        
	        // Only a leftward drag yields horizontal velocity; 20 units left gives the cap of 16.
	        if(newPos.x < initTouchPos.x){
	            shotArrow.gameObject.active = true;
	            isTrajectoryDragged = true;
	            horizontalVel = Mathf.Clamp((initTouchPos.x - newPos.x) * trajectoryDragSpeed, minHorizontalVelocity, maxHorizontalVelocity);
	       }
	        // targetObj follows the pointer on the z 0 plane.
	        targetObj.transform.position = new Vector3 (newPos.x,newPos.y,0);
	        var targetObjPos = targetObj.transform.position;
	        targetObjPos.z = 0;
	        targetObj.transform.position = targetObjPos;
	        // The arrow aims from the pointer back toward the start, opposite the drag, and eases
	        // there at ten times smoothDeltaTime.
	        Quaternion shotArrowRot = Quaternion.LookRotation(new Vector3(initTouchPos.x, initTouchPos.y, 0) - new Vector3(newPos.x, newPos.y, 0));
	        shotArrow.transform.rotation = Quaternion.Lerp(shotArrow.transform.rotation, shotArrowRot,Time.smoothDeltaTime * 10.0f);
	        TrajectoryControllerinitVelocity = new Vector3(horizontalVel ,verticalVel,0);
	        
	        // For example, 0.1 units left and 0.15 units down counts as no drag.
	        if((Mathf.Abs(initTouchPos.x - newPos.x) <= minDragDistance) && (Mathf.Abs(initTouchPos.y - newPos.y) <= minDragDistance)){
	            shotArrow.gameObject.active = false;
	            isShotCancelled = true;
	            playIdleAnim = true;
	
	            isTrajectoryDragged = false;
	            isReadyToShoot = false;
	        }
	        
	        // The else branch clears the cancel flag for every leftward drag, including one that
	        // the check above just cancelled.
	        if(newPos.x >= initTouchPos.x)
	        {               
	            shotArrow.gameObject.active = false;
	            mockArrow.GetChild(0).renderer.enabled = false;
	            isShotCancelled = true;
	            playIdleAnim = true;
	
	            isTrajectoryDragged = false;
	            isReadyToShoot = false;
	        }
	        else
	            isShotCancelled = false;
	    }
	}
	
	/// <summary>
	/// After a cancelled drag, clearing these flags keeps FixedUpdate from starting the hit.
	/// </summary>
	public virtual void CheckBallReleaseState(){
	    if(isShotCancelled)
	    {
	        isTrajectoryDragged = false;
	        isReadyToShoot = false;
	        isTouchInputDetected = false;
	        return;
	    }
	}
	
	public virtual void OnBallRelease()
	{
	    if(isShotCancelled == false){
	        if( golfball != null){
	            
	           // Reset does not restore this flag, so the renderer is switched on by the first
	           // release of this component only.
	           if(activateRendererOnce)
	           {
                   golfball.renderer.enabled = true;
                   activateRendererOnce = false;
               }
	
	            golfball.collider.isTrigger = false;             
	            
	            // The static flag stops input in Update and stops the ball turning toward the
	            // arrow.
	            Golfball.isShot = true;

                // Force is applied only when the aim arrow is active, which requires the last drag
                // to be leftward.
                if(shotArrow && shotArrow.gameObject.active){
                   	if(soundState == 1)
						sfxSource.PlayOneShot(throwWhooshSound);
					
                    golfball.gameObject.active = true;
                    ballReleaseFlag = false;
                    golfball.rigidbody.useGravity = true;
                    // ForceMode.Force applied in a single step gives an impulse scaled by the
                    // fixed timestep; an arrow length of 4.5 gives a force of 675.
                    golfball.rigidbody.AddRelativeForce(new Vector3(0,0,mockArrow.localScale.z) * additionalForce ,ForceMode.Force);
                    mockArrow.GetChild(0).renderer.enabled = false;
                
                    shotArrow.gameObject.active = false;
                    
                }
            }
        }else{
            // A cancelled release just clears the aiming flags.
            isTrajectoryDragged = false;
            isReadyToShoot = false;
            isTouchInputDetected = false;
        }
    }
    
    public virtual void IdleAnimation(){
        if(playIdleAnim && !(playSucessAnimationBool) && !(playSadAnimationBool))
        {
        renderer.material.mainTexture = characterTexture[0];
        // The idle sheet is texture 0, a 3 by 4 grid of 12 frames at fps.
        AnimSprite(3,4,0,0,12,fps);
        }
    }

    public virtual void AnimSprite(int colSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, float fps){
        // Frames come from Time.time, so they follow the global clock; at fps 12 and t = 2.5 s, 30
        // % 12 gives index 6, so u = 0, v = 2, the size is (1/3, 1/4) and the offset is (0, 0.25).
        int index = (int)(Time.time * fps);

        index = index % totalFrames;

        Vector2 size = new Vector2(1.0f / colSize, 1.0f / rowSize);

        int u = index % colSize;
        int v = index / colSize;

        // Rows count down from the top of the texture, because the offset is measured from 1.0.
        Vector2 offset = new Vector2((u + colFrameStart) * size.x, 1.0f - size.y - (v + rowFrameStart) * size.y);

        renderer.material.mainTextureOffset = offset;
        renderer.material.mainTextureScale = size;
    }
    
    public virtual void AnimSpriteOnce(int colSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, float fps){
        timer += Time.deltaTime;
        
        // Frames are counted from timer and not wrapped; callers stop at the last frame by
        // clearing their flags.
        animOnceindex = (int)(timer * fps);
        
        if(animOnceindex == 0)
            startedFromBegining = true;            
        
        // On the last frame the shot is marked done and the success flag is cleared; a sad
        // animation also sets stopDestroyingCharacter and stops idle.
        if(animOnceindex == totalFrames-1)
        {
           isShot=true;
           PlaySucessAnimationOnce();
            ranOnce = true;
            
            if(playSadAnimationBool)
            {
                stopDestroyingCharacter = true;
                playSadAnimationBool = false;
                playIdleAnim = false;
            }
     
        }

        // During the hit at 11 frames per second, index 6 is reached after about 0.55 s;
        // BallRelease clears shoot, so the release happens once.
        if(shoot && animOnceindex>=6)
        BallRelease();
            
        Vector2 size = new Vector2(1.0f / colSize, 1.0f / rowSize);

        animOnceU = animOnceindex % colSize;
        animOnceV = animOnceindex / colSize;

        animOnceOffset = new Vector2((animOnceU + colFrameStart) * size.x, 1.0f - size.y - (animOnceV + rowFrameStart) * size.y);

        renderer.material.mainTextureOffset = animOnceOffset;
        renderer.material.mainTextureScale = size;

    }
    
    /// <summary>
    /// Returns to the idle animation after a one-shot finishes.
    /// </summary>
    public virtual void PlaySucessAnimationOnce(){
        playSucessAnimationBool = false;
        playIdleAnim = true;
        BlendIdleAnimation();
    }
    public virtual void IdleAnim(){
    }
    
    public virtual void TrebleAnim(){
     
    }
    
    /// <summary>
    /// Starts the success animation, and plays its clip when sound is on.
    /// </summary>
    public virtual void ActivateSucessAnimation(bool temp){
        PlaySucessAnimation();
        if(soundState == 1)
			sfxSource.PlayOneShot(sucessAudioClip);
        
    }
    
    public virtual void PlaySucessAnimation(){
        // Zeroing timer restarts AnimSpriteOnce from frame 0 on the next FixedUpdate.
        timer = 0;
        animOnceU = 0;
        animOnceV = 0;
        animOnceOffset = new Vector2(0,0);
        playIdleAnim = false;
        playSucessAnimationBool = true;
    
    }

    public virtual void BlendIdleAnimation(){
        // While the sad animation plays, its state is left untouched.
        if(playSadAnimationBool){
            return;
        }else{
            timer = 0;
            animOnceU = 0;
            animOnceV = 0;
            animOnceOffset = new Vector2(0,0);
            playIdleAnim = true;
        }
    }
    
    
    /// <summary>
    /// Plays the sad clip when sound is on, and restarts the one-shot from frame 0 with texture 3.
    /// </summary>
    public virtual void PlaySadAnimation(){
        if(soundState == 1)
			sfxSource.PlayOneShot(sadAudioClip);
        timer = 0;
        animOnceU = 0;
        animOnceV = 0;
        animOnceOffset = new Vector2(0,0);
        playIdleAnim = false;
        playSadAnimationBool = true;
    
    }

    public virtual void BallRelease(){
        // The next FixedUpdate sees this flag and calls OnBallRelease.
        ballReleaseFlag = true;
        
        mockGolfBall.renderer.enabled = false;
        
        shoot = false;
    }
    
    public virtual void ShootPose(){
    	if(!playSadAnimationBool)
    	{
	        playIdleAnim = false;
	        renderer.material.mainTexture = characterTexture[0];
	        // With totalFrames 1 the index is always 0, so this holds the first idle frame.
	        AnimSprite(3,4,0,0,1,fps);
    	}
    }
    
    public virtual void HitBallAnimFull(){
        if(isShotCancelled)
            return;
        
        if(isShot == false){
            if(!playSucessAnimationBool)
            {
                playIdleAnim = false;
                renderer.material.mainTexture = characterTexture[1];
                // The hit is texture 1, a 3 by 4 grid of 11 frames at 11 frames per second, about
                // one second in all.
                AnimSpriteOnce(3,4,0,0,11,11);
            }
            startedFromBegining = true;
        }
    }

    public virtual void DoShootAnim(){
        HitBallAnimFull();
    }
    
    public virtual IEnumerator DoIdleAnim(){
        // IdleAnim is empty here; it runs half a second after a release step.
        yield return new WaitForSeconds(0.5f);
        IdleAnim();
    }
    
    public virtual IEnumerator EnableTouchDetectionAfterSomeDelay(){
        touchEnable = false;
        yield return new WaitForSeconds(1.25f);
        touchEnable = true;
    }
}
