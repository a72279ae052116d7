/*
 * Draws the environment-selection menu with immediate-mode GUI, scaled from a fixed reference
 * canvas about 1280 units wide. Start picks the reference size and caches the sound source and the
 * ad object. Update reloads the unlock flags from PlayerPrefs every frame, and OnGUI draws from
 * those flags. Picking an unlocked environment stores its name and 1-based number in PlayerPrefs,
 * then loads the level-select scene. The shared buyPopup flag persists across frames: while it is
 * set, the other buttons are hidden and only the purchase dialog responds.
 */
using System;
[System.Serializable]
public class EnvironmentSelection : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D envBg;
    public UnityEngine.Texture2D backArrow;
    public UnityEngine.Texture2D[] envNamesTexture;
    public UnityEngine.Texture2D envLocksTexture;
    public UnityEngine.Texture2D[] envImg;
    public UnityEngine.GUIStyle envBgImgStyle;
    public UnityEngine.GUIStyle[] envSkin;
    public UnityEngine.GUIStyle backArrowSkin;
    public UnityEngine.GUIStyle lockedStyle;
    public UnityEngine.GUIStyle env1Style;
    public UnityEngine.GUIStyle env2Style;
    public UnityEngine.GUIStyle env3Style;
    public UnityEngine.GUIStyle buyStyle;
    public UnityEngine.GUIStyle cancelStyle;
    public UnityEngine.GUIStyle popupBg;
    public UnityEngine.Texture2D popupBgTexture;
    /// <summary>
    /// Left at the default 0, so Start computes xDist as 115 and xDistFactor as 1/115.
    /// </summary>
    private float minXPos;
    private float maxXPos;
    private float originalWidth;
    private float originalHeight;
    private float swipeSmoothFactor;
    private float backButtonWidth;
    private float backButtonHeight;
    private float envLockWidth;
    private float envLockHeigt;
    private float envNameWidth;
    private float envNameHeight;
    private float xDist;
    private float xDistFactor;
    private float rememberYPos;
    private float backButtonXPos;
    private float envNamesWidth;
    private float envNamesHeight;
    private UnityEngine.Rect envImgRect;
    /// <summary>
    /// One flag per environment, where 1 means selectable. Update replaces it with the stored array
    /// each frame, so that array needs at least three entries.
    /// </summary>
    private int[] envUnlockedStates;
    private bool isIphone5;
    /// <summary>
    /// Cached copy of the "EnvironmentUnlocked" preference: 0 means locked, 1 means purchased, and
    /// any other value leaves the stored per-environment states untouched.
    /// </summary>
    private int isEnvironmentUnlocked;
    private int soundState;
    private UnityEngine.AudioSource soundAudioSource;
    private bool buyPopup;
    private UnityEngine.GameObject admob;
    private string formalText;
    private string sku;
    public EnvironmentSelection() : base()
    {
        this.maxXPos = 115f;
        this.originalWidth = 1280f;
        this.originalHeight = 800f;
        this.swipeSmoothFactor = 1f;
        this.backButtonWidth = 126f;
        this.backButtonHeight = 126f;
        this.envLockWidth = 121f;
        this.envLockHeigt = 158f;
        this.envNameWidth = 590f;
        this.envNameHeight = 69f;
        this.envUnlockedStates = new int[4];
    }
    public virtual void Start()
    {
        this.sku = "org.game.golfsmashing.inapp_removeads_unlockenvironments";
        this.admob = UnityEngine.GameObject.FindGameObjectWithTag("admob");
        this.isIphone5 = false;
        this.buyPopup = false;
        // Narrow screens use a 1280x768 reference and all others use 1280x800. Every rectangle in
        // OnGUI is laid out in these reference units.
        if (UnityEngine.Screen.width <= 500)
        {
            this.originalWidth = 1280f;
            this.originalHeight = 768f;
        }
        else
        {
            this.originalWidth = 1280f;
            this.originalHeight = 800f;
        }
        this.soundState = UnityEngine.PlayerPrefs.GetInt("sound");
        this.soundAudioSource = ((UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("soundsource").GetComponent(typeof(UnityEngine.AudioSource)));
        this.xDist = (this.maxXPos - this.minXPos);
        this.xDistFactor = (1f / this.xDist);
        // With the 800-high reference, the image rect is 512x320 at y = 400 - 160 = 240. With 768
        // it is 512x307.2 at y = 230.4.
        this.envImgRect.width = (this.originalWidth * 0.4f);
        this.envImgRect.height = (this.originalHeight * 0.4f);
        this.envImgRect.y = (this.originalHeight / 2 - this.envImgRect.height / 2);
        this.envImgRect.x = 400f;
        this.envNamesWidth = (this.envImgRect.width * 0.8f);
        this.envNamesHeight = (this.envImgRect.height * 0.2f);
    }
    public virtual void Update()
    {
        // SendMessage with DontRequireReceiver raises no error if nothing handles "hide". The
        // message is re-sent on every frame while purchased.
        if (UnityEngine.PlayerPrefs.GetInt("EnvironmentUnlocked") == 1 && this.admob != null)
        {
            this.admob.SendMessage("hide", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
        this.isEnvironmentUnlocked = UnityEngine.PlayerPrefs.GetInt("EnvironmentUnlocked");
        this.envUnlockedStates = PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE);
        // When locked, only environment 0 is forced open. When purchased, environments 1 and 2 are
        // opened without touching index 0.
        if (this.isEnvironmentUnlocked == 0)
        {
            this.envUnlockedStates[0] = 1;
            this.envUnlockedStates[1] = 0;
            this.envUnlockedStates[2] = 0;
        }
        else if (this.isEnvironmentUnlocked == 1)
        {
            this.envUnlockedStates[1] = 1;
            this.envUnlockedStates[2] = 1;
        }
    }
    public virtual void OnGUI()
    {
        // A 1920x1200 screen against the 1280x800 reference gives a scale of (1.5, 1.5), so a
        // 70-unit button covers 105 pixels.
        UnityEngine.Vector2 scale = new UnityEngine.Vector2(UnityEngine.Screen.width / this.originalWidth, UnityEngine.Screen.height / this.originalHeight);
        UnityEngine.Matrix4x4 guiMatrix = UnityEngine.Matrix4x4.identity;
        guiMatrix.SetTRS(new UnityEngine.Vector3(1f, 1f, 1f), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(scale.x, scale.y, 1f));
        UnityEngine.GUI.matrix = guiMatrix;
        // The texture starts at -10 and is 40 units larger than the canvas, so no edge is left
        // uncovered after scaling.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(-10f, -10f, this.originalWidth + 40, this.originalHeight + 40), this.envBg);
        if (!this.buyPopup)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(20f, this.originalHeight - 90f, 70f, 70f), this.backArrow, this.backArrowSkin))
            {
                if (this.soundState == 1)
                {
                    this.soundAudioSource.Play();
                }
                UnityEngine.Application.LoadLevel("Scene_Home");
            }
        }
        // The switch assigns a style only for indices 0 to 2, which matches NO_OF_ENVIRONMENTS =
        // 3.
        for (int envIndex = 0; envIndex < GameDataManger.NO_OF_ENVIRONMENTS; envIndex++)
        {
            if (envIndex == 0)
            {
                this.envBgImgStyle = this.env1Style;
            }
            else if (envIndex == 1)
            {
                this.envBgImgStyle = this.env2Style;
            }
            else if (envIndex == 2)
            {
                this.envBgImgStyle = this.env3Style;
            }
            if (!this.buyPopup)
            {
                // Cards are spaced 375 units apart (1280/4 + 55), giving x = 80, 455 and 830, each
                // about 376.7 wide and 600 high at y = 100.
                UnityEngine.Rect envRect = new UnityEngine.Rect(80 + envIndex * (this.originalWidth / 4 + 55), 100f, this.originalWidth / 3 - 50, this.originalHeight - 200);
                // The button is evaluated before the lock check, so it is always drawn, but a
                // click on a locked card does nothing.
                if (UnityEngine.GUI.Button(envRect, string.Empty, this.envBgImgStyle) && this.envUnlockedStates[envIndex] == 1)
                {
                    if (this.soundState == 1)
                    {
                        this.soundAudioSource.Play();
                    }
                    // Both the name form ("environment1"...) and the 1-based number are saved for
                    // the level-select scene to read.
                    UnityEngine.PlayerPrefs.SetString(GameDataManger.KEY_CURRENT_ENVIRONMENT, "environment" + (envIndex + 1));
                    UnityEngine.PlayerPrefs.SetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER, envIndex + 1);
                    UnityEngine.Application.LoadLevel("Scene_LevelSelect");
                }
            }
            if (this.isEnvironmentUnlocked == 0 && !this.buyPopup)
            {
                // The rectangle is centred vertically (half of its 174 height is 87) and sits
                // right of centre, at x = 750 on the 1280 canvas.
                UnityEngine.Rect lockRect = new UnityEngine.Rect(this.originalWidth / 2 + 110, this.originalHeight / 2 - 87, 150f, 174f);
                if (UnityEngine.GUI.Button(lockRect, string.Empty, this.lockedStyle))
                {
                    UnityEngine.MonoBehaviour.print(this.buyPopup);
                    if (this.soundState == 1)
                    {
                        this.soundAudioSource.Play();
                    }
                    // The popup appears on the next OnGUI pass, because the flag is read at the
                    // start of the next frame's drawing.
                    this.buyPopup = true;
                }
            }
        }
        if (this.buyPopup)
        {
            // The group centres a 500x300 dialog; on 1280x800 it starts at (390, 250), and the
            // child rectangles below are relative to it.
            UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(this.originalWidth / 2 - 250, this.originalHeight / 2 - 150, 500f, 300f));
            // Offline, only a message and a centred cancel button are shown, so no purchase can
            // start.
            if (UnityEngine.iPhoneSettings.internetReachability != UnityEngine.iPhoneNetworkReachability.NotReachable)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 500f, 300f), this.popupBgTexture, UnityEngine.ScaleMode.StretchToFill, true, 0f);
                // When the price text equals this fixed message, the sales prefix is dropped so
                // the message is shown alone.
                if (InappDetails.priceToDisplay == "Please Install Google Play \nand Try!!!")
                {
                    this.formalText = string.Empty;
                }
                else
                {
                    this.formalText = "\n\nUnlock New Environments \nand Remove ads\nfor just ";
                }
                UnityEngine.GUI.Label(new UnityEngine.Rect(0f, 0f, 500f, 300f), this.formalText + InappDetails.priceToDisplay, this.popupBg);
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(80f, 200f, 140f, 40f), string.Empty, this.buyStyle))
                {
                    // The popup is closed before the purchase call, so the menu returns whatever
                    // the purchase outcome.
                    this.buyPopup = false;
                    SmartIAP.Instance().Purchase(this.sku);
                }
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(280f, 200f, 140f, 40f), string.Empty, this.cancelStyle))
                {
                    this.buyPopup = false;
                }
            }
            else
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 500f, 300f), this.popupBgTexture, UnityEngine.ScaleMode.StretchToFill, true, 0f);
                UnityEngine.GUI.Label(new UnityEngine.Rect(0f, 0f, 500f, 300f), "\n\n\nConnect To Internet!", this.popupBg);
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(180f, 200f, 140f, 40f), string.Empty, this.cancelStyle))
                {
                    this.buyPopup = false;
                }
            }
            UnityEngine.GUI.EndGroup();
        }
        // Resetting the matrix keeps later GUI drawing in the same frame from inheriting this
        // screen's scale.
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.identity;
    }
}
