using UnityEngine;
using System.Collections;

/*
<summary>
Controls all the game logic elements in the level scene.
</summary>
*/
public class GameLogicController : MonoBehaviour //Singleton
{
    //Member variables
    public GameObject prefabPlayerDummy;      //prefab Player's starting position
    public GameObject prefabPlayerCharacter;  //prefab Player Character
    public GameObject prefabGolfball;       //the golfball(hero) that needs to be thrown
    public GameObject prefabBallArrow;        //arrow that points in the direction of the target golfball
    public GameObject prefabMockBallArrow;    //This is a dummy ball arrrow that aids in limiting the camera movements
    public static int SCORE_ROCK            = 50;
    public static int SCORE_CLOUD           = 150;
    public static int SCORE_JUMPING_ROCK    = 200;
    public static int SCORE_STACKABLE_OBSTACLE  = 300;
    public static int SCORE_SPIDER_WEB      = 500;
    public static int SCORE_REMAINING_BALL  = 2500;
    public static int SCORE_SUCCESS_SHOT    = 10000;
    public int numOfBalls=5;                        //number of balls available
    public int countDownSeconds;              //scounds to count down
    public GUIStyle timeStyle;                   //time style
    public GUIStyle levelDisplayStyle;                   //time style
    public GUIStyle pauseStyle;
    public TextMesh yourScoreText;
    public TextMesh highScoreText;
    public Ray ray;
    public RaycastHit hit;
    //members for tutorial implementation
    public Texture2D[] tutoImg;               //holds tutorial materials
    public Texture2D tutoBg;                  //tutorial background
    public Texture2D ballTexture;
    private int[] currEnviUnlockedStates;
    private string text; //The display string for time
    private float startTime;  //start time
    private int restSeconds; //rest seconds
    private int roundedRestSeconds;
    private int displaySeconds, displayMinutes;
    private int ballChanceCounter;          //to keep track of the chances left
    private bool stopTimer;
    private float maxRight=7.0f, maxLeft=-7.0f, maxDown=-4.1f;
    private Transform playerCharacter;        //player game object
    private Transform basketball;             //basketball game object
    private Transform basketballArrow;        //pointer arrow game object
    private Vector3 playerInitPos;            //player postion
    private Vector3 ballInitPos;
    public static bool isLevelCleared=false; //to see if a chance is over and Player character is reseted
    private bool curChanceOver;               //to reset the Character to original position
    private bool isFirstResetDone;            //to make sure that the character is reset only after first shot
    private float originalWidth=1024f;                //display resolution
    private float originalHeight=768f;                //display resolution
    private bool lvlUnlockBool;                 //to track wether level has been unlocked or not
    private int numOfChancesLeft=5;               /*to find the balls left in each game to */
    private bool enablePauseClick;            //to avoid multiple clicks during pause and resume
    private int currImgIndex;                   //current tutorial image index
    //textures for the GUI to display in scoreboard
    public Texture2D scoreTexture;
    public Texture2D failedBGTexture;
    public Texture2D successBGTexture;
    public Texture2D highScoreBGTexture;
    public Texture2D yourScoreImage;
    public Texture2D highScoreImage;
    public Texture2D newText;
    public Texture2D congratulationsText;
    public Texture2D congratulationsMedal;
    
    //textures for GUI pausescreen display
    public Texture2D pauseBGTexture;
    
    //tutorial screen
    public Texture2D tutoTexture;
    
    //GUI Styles
    public GUIStyle buttonStylePause;
    public GUIStyle buttonStyleResume;
    public GUIStyle buttonStyleRestart;
    public GUIStyle buttonStyleMenu;
    public GUIStyle buttonStyleNext;
    public GUIStyle textGamePausedStyle;
    public GUIStyle buttonStyleTick;
    public GUIStyle scoreStyle;
    public GUIStyle levelStyle;
    
    //Ingame screens
    public GameObject menuPrefab;
    
    //chance texture background
    public Texture2D chanceLeftBg;
    public Texture2D levelFailedTexture;
    public Texture2D levelClearedTexture;
    public GUIStyle PrevStyle;
    public GUIStyle nextStyle;
    
    //audio element
    public AudioClip buttonClick;
    
    private bool isPausePressed;
    public static Color ambientColor;
    private int curScore;
    private int highScore;
    private int newHighScore;
    private string curLevelName = string.Empty;
    public static int score;
    public static int hitScore;
    public AudioSource musicAudioSource;
    public AudioSource soundAudioSource;
    private int soundState = 1;
    private int musicState = 1;
    private bool isNextLevelUnlocked;
    private bool isNextLevelFound;
    private bool isLastLevelFound;
    private bool isBallCountOver;
    private bool isFirstLevel;
    private bool incrementOnce;
    private bool showResultOnce;
    private GameObject newHighScoreBadge;
    private bool showPauseButton;
    private bool showResultScreenOnce;
    private int tutoFlag;
    private bool dontMove;
    private AudioSource sfxAudioSource;
    
    /*
    <summary>
    Awake is always called before any Start functions
    This allows you to order initialization of scripts
    </summary>
    */
    void Awake()
    {
        Application.targetFrameRate = 60;
        resultDisplaying = false;
        onResultMenuPopup = false;
        // This needs an object tagged "soundsource" in the scene, because button clicks play
        // through it.
        sfxAudioSource = GameObject.FindGameObjectWithTag("soundsource").GetComponent(typeof(AudioSource)) as AudioSource;
        waitingTimeOver = false;
        dontMove = false;
        showResultScreenOnce = false;
        // A previous scene may have been left paused at timeScale 0, so time is restored here.
        Time.timeScale=1.0f;
        showResultOnce=true;
        enablePauseClick=true;
        startTime = Time.time;
        stopTimer=false;
        isLevelCleared = false;
    }
    
    /*
    <summary>
    Use this for initialization
    </summary>
    */
    void Start()
    {
        CharacterControl.stopDestroyingCharacter = false;
        countDownSeconds=120;
        incrementOnce=true;
        lvlUnlockBool=false;
        hitScore = 0;
        showPauseButton = true;
        // Wider screens use the 1280x800 reference layout. All GUI rects are written in these
        // units.
        if( Screen.width > 500 )
        {
            originalWidth = 1280f;        
            originalHeight = 800f;        
        }
        else
        {
            originalWidth = 1024f;        
            originalHeight = 768f;        
        }
        GameObject.Find("Next").renderer.enabled=false;
        GameObject.Find("Next").collider.enabled=false;
        /*initialising scoreboard game objects*/
        yourScoreText=GameObject.FindGameObjectWithTag("yourscore").GetComponent("TextMesh") as TextMesh;
        highScoreText=GameObject.FindGameObjectWithTag("highscore").GetComponent("TextMesh") as TextMesh;
        newHighScoreBadge = GameObject.FindGameObjectWithTag("newhighscorebadge");
        
        Init();
        // Static counters keep their values across scene loads, so they are cleared for each
        // level.
        CharacterControl.ballChanceCounter = 0;
        Golfball.shotsRemaining = numOfChancesLeft;
        score = 0;
        soundState = PlayerPrefs.GetInt("sound",1);
        musicState = PlayerPrefs.GetInt("music",1);
        //initialising envi locked states
        int currentEnviNumber = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER);
        // The stored environment number is 1-based. A missing key reads as 0 and gives index -1.
        int currentEnvironmentLevels = GameDataManger.NO_OF_ENVIRONMENT_LEVELS[currentEnviNumber - 1];
        string currentEnvironment = PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT);
        // This array is replaced at once by the stored array. Its length therefore comes from
        // PlayerPrefs, not from the level count.
        currEnviUnlockedStates = new int[currentEnvironmentLevels];  
        currEnviUnlockedStates = PlayerPrefsX.GetIntArray(currentEnvironment);
    }

    /*
    <summary>
    Initialises the scene to its original state before the user shot the target
    </summary>
    */
    public void Init()
    {
        //Setting the player to its initial position
        playerInitPos = new Vector3(prefabPlayerDummy.transform.position.x,prefabPlayerDummy.transform.position.y,-0.5f);
        // ballInitPos is never assigned, so the arrow and mock arrow are created at its default
        // value.
        playerCharacter=(Transform)Instantiate(prefabPlayerCharacter.transform, playerInitPos, prefabPlayerCharacter.transform.rotation);
        basketballArrow=(Transform)Instantiate(prefabBallArrow.transform, ballInitPos, prefabBallArrow.transform.rotation);
        Instantiate(prefabMockBallArrow.transform, ballInitPos, prefabMockBallArrow.transform.rotation);
        playerCharacter.localScale = new Vector3(prefabPlayerDummy.transform.localScale.x,prefabPlayerDummy.transform.localScale.y,prefabPlayerDummy.transform.localScale.z);
        // The current ambient light is saved so OnResume can put it back after OnPause darkens it.
        ambientColor = RenderSettings.ambientLight;
    }

    /*
    <summary>
    Resets the level cleared state
    </summary>
    */
    void ResetLevelState()
    {
        isLevelCleared = false;
    }

    /*
    *******************************************************************
        M      M    AAA    III  N    N
        M M  M M     A      I   N  N N
        M  MM  M   AAAAA    I   N N  N
        M      M  A     A  III  N    N

    *******************************************************************
    */
    
    /*
    <summary>
     Update is called once per frame
    </summary>
    */
    void Update()
    {
        //hide the pause button if level is completed or user ran out of balls
        if (TargetCountManager.targetCount == 0 || ballChanceCounter >= 5)
        {
            showPauseButton = false;
        }
    }

    void LateUpdate()
    {   //Checking to reset for each missed chance player up arrow or right arrow
        // shotsRemaining starts equal to numOfChancesLeft, and numOfChancesLeft follows it down
        // here. So the counter goes up once per finished shot.
        if(Golfball.shotsRemaining<numOfChancesLeft) 
        {
            ballChanceCounter++;
            numOfChancesLeft = Golfball.shotsRemaining;
            if (ballChanceCounter < numOfBalls)
            {
                // The two flags are joined with ||, so the character is rebuilt unless both
                // animation flags are true. stopDestroyingCharacter can still block the rebuild.
                if (CharacterControl.playSadAnimationBool == false
                    || CharacterControl.playSucessAnimationBool == false
                    )
                {
                    if (CharacterControl.stopDestroyingCharacter == false)
                    {
                        // The old character is destroyed before Init, because Init instantiates a
                        // fresh character, arrow and mock arrow at the start positions.
                        Destroy(playerCharacter.gameObject);
                        Init();
                    }                
                }
            }
        }
        
        curScore = score;        
        //last ball
        if(ballChanceCounter >= numOfBalls && isBallCountOver == false)
        {
            if(showResultScreenOnce==false)
            {
                StartCoroutine(OnLastBallDelaySomeTime());
                showResultScreenOnce =true;
            }
            isBallCountOver = true;
        }
    }

    /*
    <summary>
    This will wait until the character destruction is completed
    otherwise will give a stun effect on the screen.
    </summary>
    */
    IEnumerator OnLastBallDelaySomeTime()
    {   
        // waitingTime is a static that starts at 0. Other scripts may set it to hold the result
        // screen back until the character has finished being destroyed.
        yield return new WaitForSeconds(waitingTime);
        waitingTimeOver = true;
        if(waitingTimeOver == true)
        {
            StartCoroutine(ShowResultScreen());
        }
    }

    /*
    <summary>
    Adds the given points to the current score
    </summary>
    */
    public static void UpdateScore(int _score)
    {
        score += _score;
    }

    /*
    <summary>
    This method detects key inputs and calls the appropriate methods
    Calls all methods during MonoBehavior Update method
    </summary>
    */
    void DetectKeyPress()
    {        
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray,out hit,100))
        {
            if(hit.collider.name == "Restart")
            { 
                if (soundState == 1)
                    sfxAudioSource.PlayOneShot(buttonClick);
                CharacterControl.playIdleAnim = true;
                CharacterControl.playSadAnimationBool = false;
                CharacterControl.playSucessAnimationBool = false;
                // The animation flags are static and outlive scene loads, so they are reset before
                // every reload. Otherwise the new scene would start in the sad or success pose.
                Application.LoadLevel(Application.loadedLevel);
            }
            
            if(hit.collider.name == "Next")
            {
                if (soundState == 1)
                    sfxAudioSource.PlayOneShot(buttonClick);
                if(incrementOnce==true)
                {
                    // Levels below 15 advance within the environment. At 15, play moves to level 1
                    // of the next environment, and only up to environment 3.
                    if( PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL) < 15)    
                    {
                        PlayerPrefs.SetInt(GameDataManger.KEY_CURRENT_LEVEL,PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL)+1);
                        CharacterControl.playIdleAnim = true;
                        CharacterControl.playSadAnimationBool = false;
                        CharacterControl.playSucessAnimationBool = false;
                        Application.LoadLevel("Scene_Loading");
                    }
                    else if(PlayerPrefs.GetInt("EnvironmentUnlocked")==1 && PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)<GameDataManger.NO_OF_ENVIRONMENTS)
                    {
                        // The name of the next environment is built as "environment" plus the
                        // number. It has to match the PlayerPrefsX array key that the other code
                        // reads.
                        PlayerPrefs.SetString(GameDataManger.KEY_CURRENT_ENVIRONMENT,"environment" + (PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER) + 1));
                        PlayerPrefs.SetInt(GameDataManger.KEY_CURRENT_LEVEL, 1);
                        PlayerPrefs.SetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER,PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)+1);
                        CharacterControl.playIdleAnim = true;
                        CharacterControl.playSadAnimationBool = false;
                        CharacterControl.playSucessAnimationBool = false;
                        Application.LoadLevel("Scene_Loading");
                    }
                    else if (PlayerPrefs.GetInt("EnvironmentUnlocked")==0)
                    {
                        Application.LoadLevel("Scene_EnvironmentSelect");
                    }
                    else
                    {
                        Application.LoadLevel("Scene_EnvironmentSelect");
                    }                    
                // incrementOnce stops a second click in the same scene from adding 1 to the stored
                // level twice before the load finishes.
                incrementOnce = false;    
                }
                
            }
            
            if(hit.collider.name == "Resume")
            {
                if (soundState == 1)
                    sfxAudioSource.PlayOneShot(buttonClick);
                ShowPauseScreen();
            }

            if(hit.collider.name == "Menu")
            {
                if (soundState == 1)
                    sfxAudioSource.PlayOneShot(buttonClick);
                Time.timeScale = 1;
                CharacterControl.playIdleAnim = true;
                CharacterControl.playSadAnimationBool = false;
                CharacterControl.playSucessAnimationBool = false;
                Application.LoadLevel("Scene_LevelSelect");  
            }
        }           
    }
   
    /*
    <summary>
    Currently variable isNextLevelLocked is set to false and picking the next level through level select scene
    If user unlocks the game, the next level gets automatically unlocked and displays the next level image
    in the level selection scene.    
    </summary>
    */
    void UnlockNextLevel()
    {
        lvlUnlockBool = true;
        // lvlUnlockBool is set before this early return, so it is true after any call.
        // isNextLevelUnlocked makes the PlayerPrefs writes happen at most once per scene load.
        if(isNextLevelUnlocked==true)
            return;
        
        string curEnvName = PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT);        
        int curLvlNum = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL);
        int[] currLvlStates = PlayerPrefsX.GetIntArray(curEnvName);
        
        int currEnviNo = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER);
        // The stored environment number is 1-based, so the level-count table is indexed with the
        // number minus 1, as in Start.
        int currEnviLvls = GameDataManger.NO_OF_ENVIRONMENT_LEVELS[currEnviNo - 1];
        // The level number is used as a 0-based index, which points at the next level. The bound
        // check skips the write on the environment's last level.
        if(curLvlNum <currEnviLvls)
            currLvlStates[curLvlNum]=1;
        //if last level of first enviroonment
        if(curLvlNum==currEnviLvls)
        {
            int[] currEnviLockedState =PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE);
            
            // The environment number is used as the index of the next environment's lock flag. The
            // write is skipped when there is no next entry.
            if(currEnviNo<=currEnviLockedState.Length-1)
                currEnviLockedState[currEnviNo]=1;
            PlayerPrefsX.SetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE,currEnviLockedState);
            print("last level");
        }
        PlayerPrefsX.SetIntArray(curEnvName,currLvlStates);
        isNextLevelUnlocked=true;
    }

    /*
    <summary>
    Checks whether the current level is the last level
    </summary>
    */
    bool isLastLevel()
    {
        int curLvlNum = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL);                
        // This always compares against the first environment's level count, whatever environment
        // is current.
        int currEnviLvls = GameDataManger.ENVIRONMENT1_LEVELS;
        return curLvlNum == currEnviLvls;
    }

    /*
    <summary>
    This Method checks whether the next level is unlocked.  
    </summary>
    */
    bool IsNextLevelUnlocked()
    {
        //Getting the current level environment from shared preferences
        string curEnvName = PlayerPrefs.GetString(GameDataManger.KEY_CURRENT_ENVIRONMENT);        

        //Getting the current level number from shared preferences
        int curLvlNum = PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL);
        
        int[] currLvlStates = PlayerPrefsX.GetIntArray(curEnvName);  //getting the levels array
        
        // On the last level of the first environment's count, this returns false before the
        // environment lock array is checked.
        if(isLastLevel()==true)
            return false;
        
        //Getting the current environment number from shared preferences
        int num=PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER);
        int[] numOfLevels = GameDataManger.NO_OF_ENVIRONMENT_LEVELS;
     
        //Normal level    
        if(curLvlNum < numOfLevels[num - 1])
        {
            // The current level number is read as a 0-based index here, so this is the next
            // level's unlocked flag.
            if(currLvlStates[curLvlNum] == 1)
            {
                return true;
            }
            else
                return false;
        }
        //last level: check whether the next environment is unlocked
        else if( curLvlNum == numOfLevels[num - 1])
        {
            int[] currEnviLockedState =PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE);                                          
            // In this branch the flag for index num is the one for the next environment, because
            // num itself is 1-based.
            return currEnviLockedState[num] == 1;
        }        
        else
            return false;        
    } 
    
    /*
    <summary>
    This Method listens to user Key input to pause and resume the game
    and also tells player to choose the path or the way to throw the ball to
    hit the target 
    </summary>
    */
    void OnGUI()
    {
        DetectKeyPress();

        Vector2 ratio = new Vector2(Screen.width / originalWidth,
            Screen.height / originalHeight);

        Matrix4x4 guiMatrix = Matrix4x4.identity;
        // The GUI is laid out in 1280x800 or 1024x768 reference units and scaled to the real
        // screen. On a 2560x1600 screen with the 1280x800 base, the ratio is (2, 2).
        guiMatrix.SetTRS(Vector3.one, Quaternion.identity, new Vector3(ratio.x,ratio.y,1));
        GUI.matrix = guiMatrix;

        // The tutorial check runs before the HUD, and it sets timeScale to 0 while it is open. The
        // HUD stays hidden until "FirstTime" becomes 1.
        TutorialEnableCheck();
        
        if(PlayerPrefs.GetInt("FirstTime",0) == 1)
        {
            // Time.time is scaled time, so the countdown stands still while the game is paused or
            // the tutorial is open.
            float guiTime = Time.time - startTime;
            if(stopTimer==false)
            {    
                // The cast truncates toward zero. With 120 seconds and 30.7 seconds played, this
                // gives 89. The CeilToInt below then has only a whole number to work on.
                restSeconds = (int)(countDownSeconds - guiTime);
                GUI.DrawTexture(new Rect(10,15,180,60),chanceLeftBg,ScaleMode.StretchToFill);
                GUI.DrawTexture(new Rect(originalWidth - 245,15,230,60),chanceLeftBg,ScaleMode.StretchToFill);
                roundedRestSeconds = Mathf.CeilToInt(restSeconds);
                displaySeconds = roundedRestSeconds % 60;
                displayMinutes = roundedRestSeconds / 60;
                text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
                // The clock label is hidden at zero and below, so it never shows "00:00" or a
                // negative time.
                if(roundedRestSeconds>0)
                    GUI.Label(new Rect(originalWidth/2-(text.Length*30/2),20,text.Length*60,100),text,timeStyle);
                
                
                // This checks for exactly zero. If OnGUI first runs after the count has passed
                // zero, restSeconds is already negative, so the test never matches and the
                // time-out screen never starts.
                if(roundedRestSeconds==0)
                {
                    // Pushing the counter past numOfBalls makes LateUpdate treat the round as out
                    // of balls. It also clears the ball row, since no branch draws anything for 6.
                    // showResultOnce keeps the time-out coroutine from starting again on later
                    // OnGUI passes.
                    ballChanceCounter = 6;
                    if(showResultOnce==true)
                    {
                        if(showResultScreenOnce==false)
                            StartCoroutine(TimeOutDisplay());
                        showResultOnce=false;
                    }
                }
                //To Display level number
                GUI.Label(new Rect(35,30,150,100),"Level :"+PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL).ToString(),levelDisplayStyle);
                            
                if(showPauseButton)
                {
                    if(GUI.Button(new Rect(originalWidth-80,originalHeight-80,70,70),string.Empty,pauseStyle))
                    {
                        if (soundState == 1)
                            sfxAudioSource.PlayOneShot(buttonClick);                
                        ShowPauseScreen();
                        showPauseButton = false;
                    }
                }
            }   
            
            
            if(stopTimer==false)
            {
                GUI.BeginGroup(new Rect(originalWidth - 225 ,30,300 ,120));
                
                // One ball icon is removed from the left for each chance used. At 5 or more,
                // nothing is drawn.
                if(ballChanceCounter==0)
                {
                    GUI.DrawTexture(new Rect(0,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(40,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(80,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(120,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(160,0,30,30),ballTexture);
                }
                else if(ballChanceCounter==1)
                {
                    GUI.DrawTexture(new Rect(40,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(80,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(120,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(160,0,30,30),ballTexture);
                }
                else if(ballChanceCounter==2)
                {
                    GUI.DrawTexture(new Rect(80,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(120,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(160,0,30,30),ballTexture);
                }
                else if(ballChanceCounter==3)
                {
                    GUI.DrawTexture(new Rect(120,0,30,30),ballTexture);
                    GUI.DrawTexture(new Rect(160,0,30,30),ballTexture);
                }
                else if(ballChanceCounter==4)
                {
                    GUI.DrawTexture(new Rect(160,0,30,30),ballTexture);
                }
                
                GUI.EndGroup();
            }
            if(isLevelCleared==true)
            {   
                if( PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL) < 15)
                {
                    // The level number, which starts at 1, is used as a 0-based index, so this
                    // reads the state of the next level. A value of 0 means it is still locked and
                    // needs unlocking.
                    if(currEnviUnlockedStates[PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL)] == 0)
                    {
                        UnlockNextLevel();
                        GameObject.Find("Next").renderer.enabled=true;
                        GameObject.Find("Next").collider.enabled=true;
                    }              
                }
                else
                {
                    if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)!=GameDataManger.NO_OF_ENVIRONMENTS)
                    {
                        GameObject.Find("Next").renderer.enabled=true;
                        GameObject.Find("Next").collider.enabled=true;
                        // dontMove marks the last level of an environment that has another after
                        // it. The result screens then skip moving Menu and Restart, and Next stays
                        // visible.
                        dontMove = true;
                    }
                }       
            }            
        }
        
        GUI.matrix = Matrix4x4.identity;
    }
   
    /*
    <summary>
    This function Puses the In-Game yet shows the result screen underneath
    fades it and tweens it to the center of the screen. 
    </summary>
    */
    public void ShowPauseScreen()
    {
        // The pause state is read from the time scale. Any value other than 0 or 1 ignores the
        // click.
        if(Time.timeScale == 1)
        {
            // enablePauseClick is cleared while the panel is moving and set again when the
            // coroutine ends. This keeps a second click from starting a move in the other
            // direction during the animation.
            if(enablePauseClick == true)
            {
                StartCoroutine(PauseScreenMoveUp());
                enablePauseClick = false;
            }
        }
        else if(Time.timeScale == 0)
        {
            if(enablePauseClick == true)
            {
                StartCoroutine(PauseScreenMoveDown());
                enablePauseClick = false;
            }
        }
    }
    IEnumerator PauseScreenMoveUp()
    {
        GameObject[] unpausedItems = GameObject.FindGameObjectsWithTag("unpaused");
        foreach (GameObject unpausedItem in unpausedItems)
            unpausedItem.renderer.enabled = false;
        
        GameObject.FindGameObjectWithTag("paused").renderer.enabled = true;
        GameObject.Find("Resume").renderer.enabled = true;
        GameObject.Find("Resume").collider.enabled = true;
        menuPrefab.animation["Anim_ResultScreen"].time = 0;
        menuPrefab.animation["Anim_ResultScreen"].speed = 1;
        menuPrefab.animation.Play();
        // The game is frozen only after the slide-in finishes. WaitForSeconds runs on scaled time
        // and would never end at timeScale 0.
        yield return new WaitForSeconds(menuPrefab.animation.clip.length);
        enablePauseClick = true;
        Time.timeScale = 0;
    }
    IEnumerator PauseScreenMoveDown()
    {
        // Time is resumed first, because the reverse animation and the wait both need a non-zero
        // time scale.
        Time.timeScale = 1;
        // The clip plays backwards from its end, which slides the panel back out.
        menuPrefab.animation["Anim_ResultScreen"].time = menuPrefab.animation["Anim_ResultScreen"].length;
        menuPrefab.animation["Anim_ResultScreen"].speed = -1;
        menuPrefab.animation.Play();
        yield return new WaitForSeconds(menuPrefab.animation.clip.length);
        GameObject[] unpausedItems = GameObject.FindGameObjectsWithTag("unpaused");
        foreach (GameObject unpausedItem in unpausedItems)
            unpausedItem.renderer.enabled = true;
            
        GameObject.FindGameObjectWithTag("paused").renderer.enabled = false;
        GameObject.Find("Resume").renderer.enabled = false;
        GameObject.Find("Resume").collider.enabled = false;
        showPauseButton = true;
        enablePauseClick = true;

    }

    /*
    <summary>
    Moves the named game object to the given local x position
    </summary>
    */
    void SetLocalPositionX(string objectName, float x)
    {
        Vector3 localPos = GameObject.Find(objectName).transform.localPosition;
        localPos.x = x;
        GameObject.Find(objectName).transform.localPosition = localPos;
    }

    /*
    <summary>
    This function final result screen called when the level is over. User has ran out of balls or ball has hit the capsule
    </summary>
    */
    private bool resultDisplaying = false;
    
    public static bool waitingTimeOver = false;
    public static int waitingTime = 0;
    public static bool onResultMenuPopup = false;
    IEnumerator ShowResultScreen()
    {
        // resultDisplaying is shared with TimeOutDisplay. Whichever result screen starts first
        // wins, and the other exits at once.
        if(resultDisplaying == true)
            yield break;
        resultDisplaying = true;
        onResultMenuPopup = true;
        // IsNextLevelUnlocked is read again in each condition. Because of dontMove, the
        // last-level-of-last-environment branch is reached only when the unlock check is false and
        // dontMove is true.
        if(IsNextLevelUnlocked()==false && dontMove == false )
        {
            // These offsets move Menu and Restart sideways into the gap a hidden Next button would
            // leave. TimeOutDisplay uses the same values.
            SetLocalPositionX("Menu", -0.08948829f);
            SetLocalPositionX("Restart", 0.1169819f);
        }
        else if(IsNextLevelUnlocked()==true)
        {
            GameObject.Find("Next").renderer.enabled=true;
            GameObject.Find("Next").collider.enabled=true;
        }
        else if((PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL))==GameDataManger.ENVIRONMENT3_LEVELS && PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==GameDataManger.NO_OF_ENVIRONMENTS)
        {
            SetLocalPositionX("Menu", -0.08948829f);
            SetLocalPositionX("Restart", 0.1169819f);
            GameObject.Find("Next").renderer.enabled=false;
            GameObject.Find("Next").collider.enabled=false;
        }
        // The time scale is forced back to 1 here, because this may run while paused (timeScale
        // 0). At 0 the one-second wait and the animation would never move forward.
        Time.timeScale = 1; //resetting the timescale for animation to play.
        if(TargetCountManager.targetCount!=0)
        {
            //Updates the Win / Lose Status Based on the remaining targets.
            //The idea behind this is, the misses are considered to be positive by the player.
            GameObject.FindGameObjectWithTag("PlayerTag").SendMessage("PlaySadAnimation", null, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Heading").renderer.material.mainTexture = levelFailedTexture;
        }
        else
        {
            GameObject.Find("Heading").renderer.material.mainTexture = levelClearedTexture;
        }

        GameObject.Find("Resume").renderer.enabled = false;
        GameObject.Find("Resume").collider.enabled = false;
        // The one-second wait lets the sad animation start before the timer is stopped and the
        // result panel slides in.
        yield return new WaitForSeconds(1);
        stopTimer = true;
        Time.timeScale = 1;
        menuPrefab.animation["Anim_ResultScreen"].time = 0.0f;
        menuPrefab.animation["Anim_ResultScreen"].speed = 1.0f;
        menuPrefab.animation.Play();
        // Scores are computed only after stopTimer is set, so roundedRestSeconds no longer changes
        // after this point.
        CalculateScores();
    }
    
    /*
    <summary>
    Calculates the final score and updates the stored high score
    </summary>
    */
    public void CalculateScores()
    {
        // Final score is the hit points, plus 10000 for each ball counted as left, plus 10 per
        // whole second left. The counter is clamped to 1 through 5, so the ball term is
        // (5 - counter) * 10000, and 0 after a time-out (counter 6). With the counter at 2 and 30
        // seconds left, the score is hitScore + 30000 + 300.
        int finalScore = hitScore + ((5 - Mathf.Clamp(ballChanceCounter,1,5))*10000) + (roundedRestSeconds*10);
        if(finalScore < 0)
            finalScore = 0;
        yourScoreText.text = finalScore.ToString();
        
        // High scores are stored per scene under "level" plus the build index plus "HighScore". A
        // missing key reads as 0, so any positive first score is saved.
        if(finalScore > PlayerPrefs.GetInt("level" + Application.loadedLevel + "HighScore"))
        {
            // The new-high-score badge appears only for a cleared level. A failed run can still
            // raise the stored value.
            if(TargetCountManager.targetCount == 0)
                newHighScoreBadge.renderer.enabled = true;
            PlayerPrefs.SetInt("level" + Application.loadedLevel + "HighScore", finalScore);
        }
        
        highScoreText.text = PlayerPrefs.GetInt("level" + Application.loadedLevel + "HighScore").ToString();
        
    }
    
    /*
    <summary>
    This function pauses the entire game and displays pause screen until player click resume, restart, menu button 
    </summary>
    */
    public void OnPause()
    {
        isPausePressed=true;
        Time.timeScale=0.0f;
        RenderSettings.ambientLight=Color.black;
    }

    /*
    <summary>
    This function is called when "Resume" button is clicked on the pause screen and continues the game where it left off before pausing
    </summary>
    */
    public void OnResume()
    {
        isPausePressed=false;
        Time.timeScale=1.0f;
        RenderSettings.ambientLight=ambientColor;
    }

    /*
    <summary>
    This function is called when "Menu" button is clicked on the pause screen and goes to level selection menu
    </summary>
    */
    public void OnMenu()
    {
        isPausePressed=false;
        Time.timeScale=1.0f;
        CharacterControl.ballChanceCounter = 0;
        Application.LoadLevel("Scene_LevelSelect");

    }

    /*
    <summary>
    This function is called when "Restart" button is clicked on the pause screen and restarts the current level
    </summary>
    */
    public void OnRestart()
    {
        isPausePressed=false;
        Time.timeScale=1.0f;
        // The shot count is static, so it is set back to 3 before the scene reloads.
        Golfball.shotsRemaining = 3;
        CharacterControl.ballChanceCounter = 0;
        Application.LoadLevel(Application.loadedLevel);
    }
    
    /*
    <summary>
    This function is called when "Next Level" button is clicked on the result screen (after player completed the level) and goes to next level
    </summary>
    */
    public void OnLoadingNextLevel()
    {
        
        Application.LoadLevel("Scene_Loading");
    }

    /*
    <summary>
    This function is for testing delay state. Not used anywhere
    </summary>
    */
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
    }

    /*
    <summary>
    This function is invoked when the level is timed out and display time up
    </summary>
    */
    IEnumerator TimeOutDisplay()
    {
        if(resultDisplaying==true)
            yield break;
        resultDisplaying = true;
        onResultMenuPopup = true;
        if(IsNextLevelUnlocked()==true)
        {
            GameObject.Find("Next").renderer.enabled=true;
            GameObject.Find("Next").collider.enabled=true;
        }
        else if(IsNextLevelUnlocked()==false && dontMove == false)
        {
            SetLocalPositionX("Menu", -0.08948829f);
            SetLocalPositionX("Restart", 0.1169819f);
        }
        else if((PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_LEVEL))==GameDataManger.ENVIRONMENT3_LEVELS && PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==GameDataManger.NO_OF_ENVIRONMENTS)
        {
            SetLocalPositionX("Menu", -0.08948829f);
            SetLocalPositionX("Restart", 0.1169819f);
            GameObject.Find("Next").renderer.enabled=false;
            GameObject.Find("Next").collider.enabled=false;
        }
        
        GameObject[] unpausedItems = GameObject.FindGameObjectsWithTag("unpaused");
        
        foreach (GameObject unpausedItem in unpausedItems)
            unpausedItem.renderer.enabled = false;
            
        highScoreText.renderer.enabled=false;
        yourScoreText.renderer.enabled=false;
        GameObject.Find("Resume").renderer.enabled = false;
        GameObject.Find("Resume").collider.enabled = false;
               
        GameObject.Find("TimeOut").renderer.enabled=true;
        
        if(TargetCountManager.targetCount!=0) //To start level failed animation character if user failed to complete level
            GameObject.FindGameObjectWithTag("PlayerTag").SendMessage("PlaySadAnimation", null, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);
        stopTimer = true;
        Time.timeScale = 1;
        menuPrefab.animation["Anim_ResultScreen"].time = 0.0f;
        menuPrefab.animation["Anim_ResultScreen"].speed = 1.0f;
        menuPrefab.animation.Play();
    }

    /*
    <summary>
    tutorial implementation
    </summary>
    */    
    void TutorialEnableCheck()
    {
        
        if(PlayerPrefs.GetInt("FirstTime",0) == 0)
        {
            // The game stays frozen until the tutorial is finished.
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(-20,-20,originalWidth+20,originalHeight+20),tutoBg,ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(100,100,originalWidth-200,originalHeight-200),tutoImg[currImgIndex],ScaleMode.StretchToFill);
            if(currImgIndex>0)
            {
                if(GUI.Button(new Rect(20,originalHeight-100,80,80),string.Empty,PrevStyle))
                {
                    if (soundState == 1)
                        sfxAudioSource.PlayOneShot(buttonClick);
                    currImgIndex--;
                }
            }
            if(GUI.Button(new Rect(originalWidth-100,originalHeight-100,80,80),string.Empty,nextStyle))
            {   
                if (soundState == 1)
                    sfxAudioSource.PlayOneShot(buttonClick);
                // Five tutorial pages are assumed, at indices 0 to 4.
                if(currImgIndex<4)
                    currImgIndex++;
            }
            // Reaching index 4 finishes the tutorial at once. The "FirstTime" flag is saved so the
            // tutorial is not shown on later loads.
            if(currImgIndex==4)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("FirstTime",1);
            }
        } 
    }
}
