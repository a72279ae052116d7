/*
 * Runs the home screen. Update raycasts from a touch or mouse click to a 3D play button. OnGUI
 * draws an immediate-mode interface in a fixed virtual resolution that is scaled to the real
 * screen. While no purchase popup is open, a vertical options column and a horizontal share row
 * slide in and out, each moved by its own position field and opened by a corner button; opening
 * one closes the other. Sound and music flags live in PlayerPrefs. The info button sets tutoDisp,
 * which hides the column, row and corner buttons and blocks the play button until the tutorial is
 * closed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HomeManager : MonoBehaviour {
    public AudioSource soundAudioSource;

    public AudioSource musicAudioSource;

    public GameObject playButton;

    private string urlRateMe;

    public Texture2D playTextureOn;

    public Texture2D soundOnTexture;

    public Texture2D soundOffTexture;

    public Texture2D musicOnTexture;

    public Texture2D musicOffTexture;

    public GUIStyle fbButtonStyle;

    public GUIStyle twitterButtonStyle;

    public GUIStyle linkedInButtonStyle;

    public GUIStyle instructionsButtonStyle;

    public GUIStyle rateButtonStyle;

    public GUIStyle soundButtonStyle;

    public GUIStyle musicButtonStyle;

    public GUIStyle settingsButtonStyle;

    public GUIStyle shareButtonStyle;

    public GUIStyle rateMeStyle;

    public GUIStyle buyStyle;

    public GameObject socialNetworkManager;

    public GameObject abmob;

    public GUIStyle buyPopupStyle;

    public GUIStyle cancelStyle;

    public GUIStyle popupBg;

    public Texture2D popupBgTexture;

    public GUIStyle infoButtonStyle;

    public GUIStyle PrevStyle;

    public GUIStyle nextStyle;

    public Texture2D[] tutoImg;

    public Texture2D tutoBg;

    private int soundState;

    private int musicState;

    private float originalWidth;

    private float originalHeight;

    private float optionsY;

    private float socialNetworkX;

    private float socialNetworkY;

    public int hideYLimit;

    private int tutoFlag;

    private bool optionClicked;

    private bool shareClicked;

    private bool isIphone5;

    private bool hideAdOnce;

    private int isEnvironmentUnlocked;

    private bool buyPopup;

    private int currImgIndex;

    private bool tutoDisp;

    private string formalText;

    private string sku;

    /// <summary>
    /// urlRateMe keeps the value set here, but Start replaces the reference size, OptionClicked
    /// replaces hideYLimit, and Update replaces soundState. The reference size is the coordinate
    /// space that every GUI rect below is measured in.
    /// </summary>
    public HomeManager() {
        urlRateMe = "market://details?id=org.game.golfsmashing";
        soundState = 1;
        musicState = 1;
        originalWidth = 1280f;
        originalHeight = 800f;
        hideYLimit = 600;
    }

    /// <summary>
    /// Runs as a coroutine. Music starts or pauses on the inspector-assigned source, then after
    /// half a second both audio fields are replaced by the sources found by tag. Until then, clicks
    /// use the inspector-assigned sound source. Both tags need to exist in the scene for the
    /// lookups to return an object.
    /// </summary>
    public IEnumerator Start() {
        sku = "org.game.golfsmashing.inapp_removeads_unlockenvironments";
        // A missing FirstTime key reads as 0, so when it is absent or 0 both audio flags are
        // written as on.
        if (PlayerPrefs.GetInt("FirstTime") == 0) {
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("sound", 1);
        }
        tutoDisp = false;
        buyPopup = false;
        hideAdOnce = true;
        isIphone5 = false;
        optionClicked = false;
        shareClicked = false;
        // Screens wider than 500 px use a 1280×800 layout, and narrower ones use 1024×768. For
        // example, a 480×320 screen gives a GUI scale of about 0.47 by 0.42.
        if (Screen.width > 500) {
            originalWidth = 1280f;
            originalHeight = 800f;
        } else {
            originalWidth = 1024f;
            originalHeight = 768f;
        }
        // These positions are derived from the layout height chosen above.
        optionsY = originalHeight;
        // The share row starts at x = -800 and is drawn only after sliding past x = 20. It sits
        // 105 units above the bottom edge, in the same layout units as optionsY.
        socialNetworkX = -800f;
        socialNetworkY = originalHeight - 105f;
        InitiateAd();
        playButton.transform.localScale = new Vector3(4.3f, 4.3f, 0.25f);
        // The default of 1 makes a missing music key count as on.
        musicState = PlayerPrefs.GetInt("music", 1);
        if (musicState == 1) {
            musicButtonStyle.normal.background = musicOnTexture;
            musicAudioSource.Play();
        } else {
            musicButtonStyle.normal.background = musicOffTexture;
            musicAudioSource.Pause();
        }
        yield return new WaitForSeconds(0.5f);
        musicAudioSource = (AudioSource)GameObject.FindGameObjectWithTag("musicsource").GetComponent(typeof(AudioSource));
        soundAudioSource = (AudioSource)GameObject.FindGameObjectWithTag("soundsource").GetComponent(typeof(AudioSource));
    }

    /// <summary>
    /// The sound flag is read back every frame, so soundState picks up toggles made in OnGUI on the
    /// next frame. Escape quits the application.
    /// </summary>
    public void Update() {
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
        soundState = PlayerPrefs.GetInt("sound", 1);
        if (soundState == 1) {
            soundButtonStyle.normal.background = soundOnTexture;
        } else {
            soundButtonStyle.normal.background = soundOffTexture;
        }
        tutoFlag = PlayerPrefs.GetInt("IsTutorialShown", 0);
        // Exactly one touch uses the touch path, and only on its Began phase. With no touches or
        // several, the left mouse button is checked instead. Either way, a hit only counts on a
        // collider tagged play_button within 10000 units of the main camera, and only while no
        // popup or tutorial is open.
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                RaycastHit hit = default(RaycastHit);
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (!Physics.Raycast(ray, out hit, 10000)) {
                    return;
                } else {
                    if (hit.transform.gameObject.tag == "play_button" && !buyPopup && !tutoDisp)
                    {
                        if (soundState == 1)
                            soundAudioSource.Play();
                        // Growing the button from 4.3 to 4.5 gives press feedback before the scene
                        // load.
                        playButton.transform.localScale = new Vector3(4.5f, 4.5f, 0.27f);
                        if (hideAdOnce)
                            hideAdOnce = false;
                        Application.LoadLevel("Scene_EnvironmentSelect");
                    }
                }
                return;
            }
        } else {
            if (Input.GetMouseButtonDown(0)) {
                RaycastHit hit = default(RaycastHit);
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (!Physics.Raycast(ray, out hit, 10000)) {
                    return;
                } else {
                    if (hit.transform.gameObject.tag == "play_button" && !buyPopup && !tutoDisp)
                    {
                        if (soundState == 1)
                            soundAudioSource.Play();
                        playButton.transform.localScale = new Vector3(4.5f, 4.5f, 0.27f);
                        LoadEnvironmentSelectLvl();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears hideAdOnce and loads the environment-select scene by name. The touch branch in Update
    /// repeats these same steps inline.
    /// </summary>
    public void LoadEnvironmentSelectLvl() {
        if (hideAdOnce) {
            hideAdOnce = false;
        }
        Application.LoadLevel("Scene_EnvironmentSelect");
    }

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so every slide step below happens
    /// once per call. Example: on a 1920×1200 screen with the 1280×800 layout, the scale is 1.5 by
    /// 1.5, so a 70-unit button is 105 px wide.
    /// </summary>
    public void OnGUI() {
        // A value of 0 here, including a missing key, keeps the buy button in the options column.
        isEnvironmentUnlocked = PlayerPrefs.GetInt("EnvironmentUnlocked");
        Vector2 scale = new Vector2(Screen.width / originalWidth, Screen.height / originalHeight);
        Matrix4x4 guiMatrix = Matrix4x4.identity;
        guiMatrix.SetTRS(new Vector3(1f, 1f, 1f), Quaternion.identity, new Vector3(scale.x, scale.y, 1f));
        GUI.matrix = guiMatrix;
        // OptionClicked, SocialNetwork and both corner buttons all check tutoDisp, so while the
        // tutorial is shown only its own controls respond.
        if (tutoDisp) {
            TutorialDisplay();
        }
        if (!buyPopup) {
            OptionClicked();
            SocialNetwork();
            // Settings sits in the bottom-left corner and share in the bottom-right. After either
            // click, the early return skips the rest of this call, including the popup and the
            // matrix reset.
            if (!tutoDisp && GUI.Button(new Rect(20f, originalHeight - 90f, 70f, 70f), string.Empty, settingsButtonStyle)) {
                if (soundState == 1) {
                    soundAudioSource.Play();
                }
                if (!shareClicked) {
                    // Toggles the column. If the share row is open, the click closes the row and
                    // opens the column instead.
                    optionClicked = !optionClicked;
                } else {
                    shareClicked = false;
                    optionClicked = true;
                }
                return;
            }
            if (!tutoDisp && GUI.Button(new Rect(originalWidth - 90f, originalHeight - 90f, 70f, 70f), string.Empty, shareButtonStyle)) {
                if (soundState == 1) {
                    soundAudioSource.Play();
                }
                // If the options column is open, this button closes it and opens the share row
                // instead of toggling the row.
                if (!optionClicked) {
                    shareClicked = !shareClicked;
                } else {
                    optionClicked = false;
                    shareClicked = true;
                }
                return;
            }
        }
        // The popup is a 500×300 group centred in layout units; at 1280×800 its corner is at (390,
        // 250). While it is open, the column, row and corner buttons are not drawn.
        if (buyPopup) {
            GUI.BeginGroup(new Rect(originalWidth / 2f - 250f, originalHeight / 2f - 150f, 500f, 300f));
            // When reachability is anything other than NotReachable, the popup offers buy and
            // cancel, and both close it. Otherwise only a centred cancel button is shown.
            if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable) {
                GUI.DrawTexture(new Rect(0f, 0f, 500f, 300f), popupBgTexture, ScaleMode.StretchToFill, true, 0f);
                // When priceToDisplay equals this exact message, the lead-in text is dropped so
                // the message shows alone. Any other value is shown after the lead-in as a price.
                if (InappDetails.priceToDisplay == "Please Install Google Play \nand Try!!!") {
                    formalText = string.Empty;
                } else {
                    formalText = "\n\nUnlock New Environments \nand Remove ads\nfor just ";
                }
                GUI.Label(new Rect(0f, 0f, 500f, 300f), formalText + InappDetails.priceToDisplay, popupBg);
                if (GUI.Button(new Rect(80f, 200f, 140f, 40f), string.Empty, buyPopupStyle)) {
                    buyPopup = false;
                    SmartIAP.Instance().Purchase(sku);
                }
                if (GUI.Button(new Rect(280f, 200f, 140f, 40f), string.Empty, cancelStyle)) {
                    buyPopup = false;
                }
            } else {
                GUI.DrawTexture(new Rect(0f, 0f, 500f, 300f), popupBgTexture, ScaleMode.StretchToFill, true, 0f);
                GUI.Label(new Rect(0f, 0f, 500f, 300f), "\n\n\nConnect To Internet!", popupBg);
                if (GUI.Button(new Rect(180f, 200f, 140f, 40f), string.Empty, cancelStyle)) {
                    buyPopup = false;
                }
            }
            GUI.EndGroup();
        }
        GUI.matrix = Matrix4x4.identity;
    }

    /// <summary>
    /// Each call moves optionsY by Time.deltaTime × 500 toward originalHeight − 380 when open, or
    /// originalHeight + 180 when closed. Each button is drawn only once optionsY drops below its
    /// own threshold, so the buttons appear one after another. Example at height 800 with
    /// hideYLimit 600: the open target is 420; buy shows below 900, rate below 780, sound below
    /// 660, music below 580 and info below 460.
    /// </summary>
    public void OptionClicked() {
        if (!tutoDisp) {
            // Start sets isIphone5 to false, so the limit stays 600 unless that flag changes.
            if (!isIphone5) {
                hideYLimit = 600;
            } else {
                hideYLimit = 460;
            }
            if (optionClicked) {
                if (optionsY > originalHeight - 380f) {
                    optionsY -= Time.deltaTime * 500f;
                }
            } else if (optionsY < originalHeight + 180f) {
                optionsY += Time.deltaTime * 500f;
            }
            if (isEnvironmentUnlocked == 0 && optionsY < hideYLimit + 300) {
                // Buttons sit at offsets −200, −100, 0, +100 and +200 from optionsY. When fully
                // open at about 420, they are at y = 220, 320, 420, 520 and 620.
                if (GUI.Button(new Rect(20f, optionsY - 200f, 70f, 70f), string.Empty, buyStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    buyPopup = true;
                }
            }
            if (optionsY < hideYLimit + 180) {
                if (GUI.Button(new Rect(20f, optionsY - 100f, 70f, 70f), string.Empty, rateMeStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    Application.OpenURL(urlRateMe);
                }
            }
            if (optionsY < hideYLimit + 60) {
                if (GUI.Button(new Rect(20f, optionsY, 70f, 70f), string.Empty, soundButtonStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    // The toggle decides from the button texture, not from soundState, and writes
                    // the flag. The click sound itself follows the old state, because Update reads
                    // the new value only on the next frame.
                    if (soundButtonStyle.normal.background == soundOffTexture) {
                        soundButtonStyle.normal.background = soundOnTexture;
                        PlayerPrefs.SetInt("sound", 1);
                    } else {
                        soundButtonStyle.normal.background = soundOffTexture;
                        PlayerPrefs.SetInt("sound", 0);
                    }
                }
            }
            if (optionsY < hideYLimit - 20) {
                if (GUI.Button(new Rect(20f, optionsY + 100f, 70f, 70f), string.Empty, musicButtonStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    // The music flag is written only when playback actually changes state. A click
                    // that finds the source already playing, or already paused, swaps the texture
                    // but leaves the flag as it was.
                    if (musicButtonStyle.normal.background == musicOffTexture) {
                        musicButtonStyle.normal.background = musicOnTexture;
                        if (!musicAudioSource.isPlaying) {
                            musicAudioSource.Play();
                            PlayerPrefs.SetInt("music", 1);
                        }
                    } else {
                        musicButtonStyle.normal.background = musicOffTexture;
                        if (musicAudioSource.isPlaying) {
                            musicAudioSource.Pause();
                            PlayerPrefs.SetInt("music", 0);
                        }
                    }
                }
            }
            if (optionsY < hideYLimit - 140) {
                if (GUI.Button(new Rect(20f, optionsY + 200f, 70f, 70f), string.Empty, infoButtonStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    // Restarts the tutorial from the first page.
                    currImgIndex = 0;
                    tutoDisp = true;
                }
            }
        }
    }

    /// <summary>
    /// socialNetworkX moves by Time.deltaTime × 500 per call, toward 100 when open or −800 when
    /// closed; at 60 fps one step is about 8.3 units. The row is hidden until x passes 20, so the
    /// row only appears near the end of its slide.
    /// </summary>
    public void SocialNetwork() {
        if (!tutoDisp) {
            if (shareClicked) {
                if (socialNetworkX < 100f) {
                    socialNetworkX += Time.deltaTime * 500f;
                }
            } else if (socialNetworkX > -800f) {
                socialNetworkX -= Time.deltaTime * 500f;
            }
            if (socialNetworkX > 20f) {
                // Button rects inside the group are relative to its origin. Both share messages
                // are sent by name to socialNetworkManager, only when reachability is not
                // NotReachable. DontRequireReceiver avoids an error if no component handles a
                // message.
                GUI.BeginGroup(new Rect(socialNetworkX, socialNetworkY, 800f, 600f));
                if (GUI.Button(new Rect(20f, 15f, 70f, 70f), string.Empty, fbButtonStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable) {
                        socialNetworkManager.SendMessage("ShareFacebookLink", null, SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (GUI.Button(new Rect(120f, 15f, 70f, 70f), string.Empty, twitterButtonStyle)) {
                    if (soundState == 1) {
                        soundAudioSource.Play();
                    }
                    if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable) {
                        socialNetworkManager.SendMessage("ShareTwitterLink", null, SendMessageOptions.DontRequireReceiver);
                    }
                }
                GUI.EndGroup();
            }
        }
    }

    public void InitiateAd() {
    }

    /// <summary>
    /// The current page is drawn with a 100-unit margin over a background slightly larger than the
    /// layout. Prev appears only after the first page, and next advances up to index 4. Pages 0 to
    /// 3 are the only ones drawn, so tutoImg needs at least four textures. Pressing next on page 3
    /// sets index 4, which closes the tutorial in the same call and sets timeScale to 1.
    /// </summary>
    public void TutorialDisplay() {
        GUI.DrawTexture(new Rect(-20f, -20f, originalWidth + 20f, originalHeight + 20f), tutoBg);
        GUI.DrawTexture(new Rect(100f, 100f, originalWidth - 200f, originalHeight - 200f), tutoImg[currImgIndex]);
        if (currImgIndex > 0 && GUI.Button(new Rect(20f, originalHeight - 100f, 80f, 80f), string.Empty, PrevStyle)) {
            if (soundState == 1) {
                soundAudioSource.Play();
            }
            currImgIndex--;
        }
        if (GUI.Button(new Rect(originalWidth - 100f, originalHeight - 100f, 80f, 80f), string.Empty, nextStyle)) {
            if (soundState == 1) {
                soundAudioSource.Play();
            }
            if (currImgIndex < 4) {
                currImgIndex++;
            }
        }
        if (currImgIndex == 4) {
            Time.timeScale = 1f;
            tutoDisp = false;
        }
    }
}
