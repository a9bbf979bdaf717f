/*
 * Runs the painting screen's toolbar. It turns taps and horizontal swipes seen through the HUD
 * camera into tool changes (bucket, brush, spray, pattern, sticker, erase), item picks, carousel
 * page moves and coin purchases of locked pages. Update raycasts on each press and release and
 * passes the names it hits to ClickOn. ClickOn calls a mode method that sets one mode flag, clears
 * the others, shows that mode's holder and switches paintControl's tool; SetActivePen then
 * highlights the chosen item. The mode flags, page counters and slider targets are shared by
 * nearly every method, so a mode method must run before SetUpNavigation or SetActivePen reads
 * them. Page ownership, the music setting and the last mode are kept in PlayerPrefs; the mode is
 * written in OnDisable and read back in OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArabicSupport;
using System.Linq;
using UnityEngine.SceneManagement;

public class PaintScreen : MonoBehaviour
{
    /// <summary>
    /// Name of the object hit when the press began. On release it is compared with the new hit to
    /// tell a tap from a drag.
    /// </summary>
    string rez2dKamera = string.Empty;

    public Camera HudCamera;

    public Transform footer;

    public ScreensControl screenControl;
    public PaintControlLogic paintControl;
    public DialogsControl dialogCon;

    /// <summary>
    /// Screen width in pixels, read only in Start. A drag must cover more than a fifth of it to
    /// count as a swipe.
    /// </summary>
    private float ScreenWidth;
    private CommunicationColoringPages com;
    private SoundControl soundCtrl;

    public GameObject[] musicOnOff;
    /// <summary>
    /// Colour passed back to paintControl each time bucket, brush or spray mode is entered, so
    /// switching between these tools keeps the last picked pen colour.
    /// </summary>
    private UnityEngine.Color32 lastActiveColor;
    public SpriteRenderer backGroundPart;

    /// <summary>
    /// Lock objects for the paid pen pages, indexed by page number minus 4, because SetUpNavigation
    /// only locks pen pages above 3.
    /// </summary>
    public GameObject[] katanaciBucket;
    public GameObject[] katanaciSpray;
    public GameObject[] katanaciPen;
    public GameObject[] katanaciPatterns;
    public GameObject[] katanaciStikeri;
    /// <summary>
    /// Every label in each of these arrays is given the same text: the price of the page on screen.
    /// </summary>
    public TextMesh[] paletaCetkiCeneTXT;
    public TextMesh[] paletaPatternCeneTXT;
    public TextMesh[] stickerCeneTXT;
    /// <summary>
    /// Page dots. Child 0 of each dot is always shown; child 1 is shown only on the dot of the
    /// current page.
    /// </summary>
    public GameObject[] nav;

    /// <summary>
    /// Current page of each carousel. The counters wrap at the length of their pallet arrays in
    /// both directions.
    /// </summary>
    private int arrowCount = 0;
    private int arrowCountPat = 0;
    private int arrowCountSticker = 0;

    public GameObject HolderOlovke;
    public GameObject HolderCetke;
    public GameObject HolderSprej;
    public GameObject HolderPattern;
    public GameObject HolderSticker;

    /// <summary>
    /// The mode methods set one of the first five flags and clear the rest. EraseModeBool can be
    /// true together with one of them, which lets CheckAndSetActiveMod return to the earlier tool.
    /// </summary>
    private bool BucketModeBool;
    private bool BrushModeBool;
    private bool WaterColorModeBool;
    private bool PatternModeBool;
    private bool StickerModeBool;
    private bool EraseModeBool;

    /// <summary>
    /// Last picked item per group. The starting value 6 for pens matches the penColors[6] that
    /// Start gives to paintControl.
    /// </summary>
    private int PenLastOpen = 6;
    private int PenPatternLastOpen = 5;
    private int PenStickerLastOpen = 3;

    /// <summary>
    /// pens, cetke and sprejevi are indexed in parallel by pen number. Loops bounded by pens.Length
    /// index the other two arrays as well, so those need at least as many entries.
    /// </summary>
    public GameObject[] pens;
    public GameObject[] cetke;
    public GameObject[] sprejevi;
    public GameObject[] patterns;
    public GameObject[] stickers;

    /// <summary>
    /// Page transforms of each carousel. CheckPalletPosition moves them around while a slide runs.
    /// </summary>
    public Transform[] palletPen;
    public Transform[] palletCetke;
    public Transform[] sprejPallet;
    public Transform[] patternPallet;
    public Transform[] stickerPallet;

    /// <summary>
    /// Update lerps these sliders toward their IdlePosition targets. The holder, cetke and spray
    /// sliders all share one target.
    /// </summary>
    public Transform HolderSlider;
    public Transform CetkaSlider;
    public Transform SprejSlider;
    public Transform PatternSlider;
    public Transform StickerSlider;

    public GameObject text14poz;
    public GameObject text15poz;

    /// <summary>
    /// Prices indexed by page: patternPrice and stickerPrice at page minus 1, palletPrice at page
    /// minus 4. For example, pen page 5 costs palletPrice[1] = 110.
    /// </summary>
    private int[] patternPrice = { 99, 199 };
    private int[] palletPrice = { 100, 110, 120, 130, 140, 150 };
    private int[] stickerPrice = { 101, 201, 301, 401 };

    /// <summary>
    /// Set by an arrow press or a swipe. Update clears it once the active slider is within 0.01 of
    /// its target. While it is set, pages also wrap each frame.
    /// </summary>
    private bool setPalet = false;

    /// <summary>
    /// Target x of each slider. Each step right subtracts 7 and each step left adds 7, with no
    /// wrapping. After three right steps the target is -21; CheckPalletPosition moves the pages
    /// around so the carousel never runs out.
    /// </summary>
    private float IdlePosition = 0;
    private float IdlePositionPat = 0;
    private float IdlePositionSticker = 0;

    public SpriteRenderer spritePattern;
    public Material spritePatternMat;
    /// <summary>
    /// Tile repeat counts that SetUpPatternTexture reads, indexed by pattern number. Every x entry
    /// is 7 and every y entry is 6.
    /// </summary>
    private float[] xTile = { 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7 };
    private float[] yTile = { 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6 };

    public GameObject StickerContainer;
    /// <summary>
    /// Float count of stickers created on this screen. It gives each sticker a unique name and its
    /// z offset; counterName / 10 is fractional, so 3 gives 0.3.
    /// </summary>
    private float counterName;
    /// <summary>
    /// Saved sticker records: x and y are the position, and z is the sticker number.
    /// </summary>
    private Vector3[] stickerArray2;

    public GameObject[] buttons;

    /// <summary>
    /// Indexed by pen number. SetUpPenColor tints pen i with penColors[i], and ClickOnPen and
    /// ReturnColor read the same index.
    /// </summary>
    public Color32[] penColors;

    /// <summary>
    /// StartMousePos is recorded when a press hits a name containing "Pen". EndMousePos is recorded
    /// in CheckSwipe on release.
    /// </summary>
    private Vector3 StartMousePos;
    private Vector3 EndMousePos;

    /// <summary>
    /// Name of the button pressed last, so the release animation resets that same button even if
    /// the finger moved off it.
    /// </summary>
    string pom = string.Empty;

    // Use this for initialization
    private void OnEnable()
    {
        // Restores the mode that OnDisable stored, checking the keys in this order. If no key is
        // present the screen opens in bucket mode. On the first enable this runs before Start, so
        // lastActiveColor still holds its default until Start sets penColors[6].
        if (PlayerPrefs.HasKey("bucketMode"))
        {
            Debug.Log("Bio je bucket mode");
            BucketMode();
            SetActivePen(PenLastOpen);
        }
        else if (PlayerPrefs.HasKey("patternMode"))
        {
            Debug.Log("Bio je patternMode");
            Pattern();
            SetActivePen(PenPatternLastOpen);
        }
        else if (PlayerPrefs.HasKey("brushMode"))
        {
            Debug.Log("Bio je brushMode");
            BrushMode();
            SetActivePen(PenLastOpen);
        }
        else if (PlayerPrefs.HasKey("sprejMode"))
        {
            Debug.Log("Bio je sprejMode");
            WaterColor();
            SetActivePen(PenLastOpen);
        }
        else if (PlayerPrefs.HasKey("stikerMode"))
        {
            Debug.Log("Bio je stikerMode");
            // Highlights are cleared before StickerMod changes the flags, so the group cleared is
            // the one the flags pointed to before this call.
            SetAllPensToInActive();
            StickerMod();
        }
        else
        {
            Debug.Log("Bio je bucket mode ostalo");
            BucketMode();
            SetActivePen(PenLastOpen);
        }

        // If an object is not found, the component stays null; every later use of com or soundCtrl
        // checks for null first. soundCtrl must be set before ToogleMusic below, which starts or
        // stops the loop.
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }

        screenControl.DestroyInActiveScreens();

        if (com != null)
        {
            com.LogFlurryEvent("Ekran: Paint");
        }

        // Started by name so that OnDisable can stop it with the same string.
        StartCoroutine("EnableBanner");

        // A value of 1, or no key at all, means music on; any other value means off. ToogleMusic
        // applies the state and writes it back.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            music = true;
        }
        else
        {
            music = false;
        }
        ToogleMusic();
    }

    IEnumerator EnableBanner()
    {
        // Waits two seconds before turning on the banner. If the screen is disabled first,
        // OnDisable stops the coroutine and the banner call never happens.
        yield return new WaitForSeconds(2f);

        if (com != null)
        {
            com.TurnOnBanner();
        }
    }
    private void OnDisable()
    {
        StopCoroutine("EnableBanner");

        // All five mode keys are deleted first so that at most one remains. Only the key's
        // presence is read back. After Share clears every flag, no key is written and the next
        // enable falls back to bucket mode. Erase is never stored; because EraseButton leaves the
        // previous flag set, that earlier mode is saved instead.
        PlayerPrefs.DeleteKey("bucketMode");
        PlayerPrefs.DeleteKey("patternMode");
        PlayerPrefs.DeleteKey("brushMode");
        PlayerPrefs.DeleteKey("sprejMode");
        PlayerPrefs.DeleteKey("stikerMode");

        if (BucketModeBool)
        {
            PlayerPrefs.SetString("bucketMode", "sss");
        }
        else if (PatternModeBool)
        {
            PlayerPrefs.SetString("patternMode", "sss");
        }
        else if (BrushModeBool)
        {
            PlayerPrefs.SetString("brushMode", "sss");
        }
        else if (WaterColorModeBool)
        {
            PlayerPrefs.SetString("sprejMode", "sss");
        }
        else if (StickerModeBool)
        {
            PlayerPrefs.SetString("stikerMode", "sss");
        }
    }

    private void Awake()
    {
        // Awake runs before OnEnable, so the footer scale and pen tints are in place before
        // OnEnable's first SetActivePen.
        SetUpFooterScale();
        SetUpPenColor();
    }
    void Start()
    {
        // Runs only on the first enable. Later re-enables keep the page counters and slider
        // targets they already had.
        backGroundPart.gameObject.SetActive(true);

        IdlePosition = 0;
        IdlePositionPat = 0;
        IdlePositionSticker = 0;

        arrowCount = 0;
        arrowCountPat = 0;
        arrowCountSticker = 0;

        ScreenWidth = Screen.width;
        paintControl.SetColor(penColors[6]);
        lastActiveColor = penColors[6];

        paintControl.AddColorsToList();
    }
    private void SetUpFooterScale()
    {
        // Scales the footer's x in a straight line with the aspect ratio. At 16:9 the ratio is
        // 1.778, so n ≈ 131.25 × 1.778 − 21.03 ≈ 212.3; at 4:3 (ratio 1.333) n ≈ 154.0. The y and
        // z scale are kept.
        float ratio = (float)Screen.width / (float)Screen.height;
        float n = 131.25238f * ratio - 21.02522f;

        footer.localScale = new Vector3(n, footer.localScale.y, footer.localScale.z);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // When the static flag on Komunikacija is set, Escape sends a message to the object
            // named Komunikacija. Otherwise it saves progress, but only when no dialog is open.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!DialogsControl.dialogActive)
            {
                paintControl.SaveCurrentProgress();
            }

        }
        else if (Input.GetKeyUp(KeyCode.S))
        {
            // S saves the current image under ScreensControl.textureNum.
            paintControl.SaveFile(ScreensControl.textureNum);
        }

        // Pages are wrapped every frame of a slide, before this frame's input and lerp are
        // handled.
        if (setPalet)
        {
            CheckPalletPosition();
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The name hit on press drives three things: the tap comparison on release, the start
            // point of a swipe on a pen, and the press animation of a button.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Pen"))
            {
                StartMousePos = Input.mousePosition;
            }
            if (rez2dKamera.Contains("Button"))
            {
                ButtonAnim(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);

            // A release over the same object that was pressed counts as a tap, even if the finger
            // moved across it. A release over a pen other than the pressed one is tested as a
            // swipe.
            if (rez2dKamera == rez)
            {
                ClickOn(rez);
            }
            else if (rez.Contains("Pen"))
            {
                CheckSwipe();
            }

            // Always uses the press name. ButtonAnim ignores names that do not contain "Button".
            ButtonAnim(rez2dKamera, 1);

        }
        else if (setPalet)
        {
            if (PatternModeBool)
            {
                // Each frame moves 5 × deltaTime of the remaining gap; at 60 fps that is about 8%.
                // This runs only on frames with no press or release.
                PatternSlider.localPosition = Vector3.Lerp(PatternSlider.localPosition, new Vector3(IdlePositionPat, PatternSlider.localPosition.y, PatternSlider.localPosition.z), Time.deltaTime * 5.0f);
                if (Mathf.Abs(PatternSlider.localPosition.x - IdlePositionPat) < 0.01f)
                {
                    setPalet = false;
                }
                else
                {
                    setPalet = true;
                }
            }
            else if (StickerModeBool)
            {
                StickerSlider.localPosition = Vector3.Lerp(StickerSlider.localPosition, new Vector3(IdlePositionSticker, StickerSlider.localPosition.y, StickerSlider.localPosition.z), Time.deltaTime * 5.0f);
                if (Mathf.Abs(StickerSlider.localPosition.x - IdlePositionSticker) < 0.01f)
                {
                    setPalet = false;
                }
                else
                {
                    setPalet = true;
                }
            }
            else
            {

                // The three pen-style sliders share IdlePosition so bucket, brush and spray stay
                // on the same page. Only HolderSlider's distance decides when sliding stops.
                HolderSlider.localPosition = Vector3.Lerp(HolderSlider.localPosition, new Vector3(IdlePosition, HolderSlider.localPosition.y, HolderSlider.localPosition.z), Time.deltaTime * 5.0f);
                CetkaSlider.localPosition = Vector3.Lerp(CetkaSlider.localPosition, new Vector3(IdlePosition, CetkaSlider.localPosition.y, CetkaSlider.localPosition.z), Time.deltaTime * 5.0f);
                SprejSlider.localPosition = Vector3.Lerp(SprejSlider.localPosition, new Vector3(IdlePosition, SprejSlider.localPosition.y, SprejSlider.localPosition.z), Time.deltaTime * 5.0f);

                if (Mathf.Abs(HolderSlider.localPosition.x - IdlePosition) < 0.01f)
                {
                    setPalet = false;
                }
                else
                {
                    setPalet = true;
                }
            }
        }
    }

    public void ContinueToLibraryScren()
    {
        // Reloads the active scene by its name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    #region Swipe

    /// <summary>
    /// True when the horizontal travel is more than a fifth of ScreenWidth in either direction.
    /// With a width of 1920 the threshold is 384 px, so a 400 px drag counts and a 300 px drag does
    /// not.
    /// </summary>
    private bool IspitivanjeSvajpa()
    {
        Vector3 sfv1 = StartMousePos;
        Vector3 sfv2 = EndMousePos;

        if (sfv1.x - sfv2.x > ScreenWidth / 5)
        {
            return true;
        }
        else if (sfv1.x - sfv2.x < -ScreenWidth / 5)
        {
            return true;
        }
        return false;
    }
    private void CheckSwipe()
    {
        EndMousePos = Input.mousePosition;
        if (IspitivanjeSvajpa())
        {
            // If the start x is larger (the finger moved left), RightClickORSwipe shows the next
            // page; otherwise LeftClickORSwipe shows the previous one. For example, 1000 → 500 on
            // a width of 1920 travels 500 > 384, so it goes right.
            if (StartMousePos.x - EndMousePos.x > ScreenWidth / 5)
            {
                RightClickORSwipe();
            }
            else if (StartMousePos.x - EndMousePos.x < ScreenWidth / 5)
            {
                LeftClickORSwipe();
            }
        }
    }
    #endregion

    /// <summary>
    /// Moves the current mode's carousel one page on. The counter wraps to 0 past the last pallet
    /// and the target drops by 7; SetUpNavigation then updates the dots and the lock. For pattern
    /// mode with three pallets, two right steps give page 2 and target -14; a third gives page 0
    /// and target -21.
    /// </summary>
    private void RightClickORSwipe()
    {
        setPalet = true;
        if (PatternModeBool)
        {
            arrowCountPat++;
            IdlePositionPat -= 7;
            if (arrowCountPat > patternPallet.Length - 1)
            {
                arrowCountPat = 0;
            }
            SetUpNavigation(arrowCountPat);
        }
        else if (StickerModeBool)
        {
            arrowCountSticker++;

            IdlePositionSticker -= 7;

            if (arrowCountSticker > stickerPallet.Length - 1)
            {
                arrowCountSticker = 0;
            }
            SetUpNavigation(arrowCountSticker);
        }
        else
        {
            arrowCount++;

            IdlePosition -= 7;

            if (arrowCount > palletPen.Length - 1)
            {
                arrowCount = 0;
            }
            SetUpNavigation(arrowCount);
        }
    }

    /// <summary>
    /// Mirror of RightClickORSwipe. The counter wraps below 0 to the last pallet index and the
    /// target rises by 7.
    /// </summary>
    private void LeftClickORSwipe()
    {
        setPalet = true;
        if (PatternModeBool)
        {
            arrowCountPat--;

            IdlePositionPat += 7;

            if (arrowCountPat < 0)
            {
                arrowCountPat = patternPallet.Length - 1;
            }
            SetUpNavigation(arrowCountPat);
        }
        else if (StickerModeBool)
        {
            arrowCountSticker--;

            IdlePositionSticker += 7;

            if (arrowCountSticker < 0)
            {
                arrowCountSticker = stickerPallet.Length - 1;
            }
            SetUpNavigation(arrowCountSticker);
        }
        else
        {
            arrowCount--;

            IdlePosition += 7;

            if (arrowCount < 0)
            {
                arrowCount = palletPen.Length - 1;
            }
            SetUpNavigation(arrowCount);
        }
    }

    /// <summary>
    /// Any non-empty hit first plays sound 0. Names are matched exactly except pens, which match on
    /// the substring "Pen", so any other name containing "Pen" is also routed to ClickOnPen. An
    /// empty name matches nothing.
    /// </summary>
    private void ClickOn(string boxName)
    {
        if (!string.IsNullOrEmpty(boxName))
        {
            if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk(0);
            }
        }

        // This check stands on its own rather than being part of the chain below; no later branch
        // matches "BackButton".
        if (boxName == "BackButton")
        {
            paintControl.SaveCurrentProgress();
        }
        if (boxName == "MusicButton")
        {
            // Flips the flag; ToogleMusic then applies and stores it.
            if (music)
            {
                music = false;
            }
            else
            {
                music = true;
            }
            ToogleMusic();
        }
        else if (boxName.Contains("Pen"))
        {
            ClickOnPen(boxName);
        }
        else if (boxName == "SettingsButton")
        {
        }
        else if (boxName == "LeftArrowButton")
        {
            LeftClickORSwipe();
        }
        else if (boxName == "RightArrowButton")
        {
            RightClickORSwipe();
        }
        else if (boxName == "UndoButton")
        {
            Undo();
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Undo");
            }
        }
        else if (boxName == "ResetButton")
        {
            // Only opens dialog 0; no reset happens in this method.
            dialogCon.EnableDialog(0);
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Reset");
            }
        }
        else if (boxName == "BucketButton")
        {
            // Mode buttons enter their mode and then highlight the last item picked in that group.
            BucketMode();
            SetActivePen(PenLastOpen);
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Kantica");
            }
        }
        else if (boxName == "BrushButton")
        {
            BrushMode();
            SetActivePen(PenLastOpen);
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Olovka");
            }
        }
        else if (boxName == "EraseButton")
        {
            EraseButton();
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Gumica");
            }
        }
        else if (boxName == "ShareButton")
        {
            Share();
            if (com != null)
            {
                com.LogFlurryEvent("Klik: ShareSlike");
            }
        }
        else if (boxName == "PatternButton")
        {
            Pattern();
            SetActivePen(PenPatternLastOpen);
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Patern");
            }
        }
        else if (boxName == "WatterColorButton")
        {
            WaterColor();
            SetActivePen(PenLastOpen);
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Sprej");
            }
        }
        else if (boxName == "StickerButton")
        {
            // StickerMod runs first, so SetAllPensToInActive clears the sticker highlights.
            // Calling SetActivePen here instead would create a new sticker.
            StickerMod();
            SetAllPensToInActive();
            if (com != null)
            {
                com.LogFlurryEvent("Klik: Stiker");
            }
        }
    }

    /// <summary>
    /// Current music state, loaded from "MuzikaOn" in OnEnable.
    /// </summary>
    bool music;

    /// <summary>
    /// Applies the current value rather than flipping it. musicOnOff[0] is shown when on and [1]
    /// when off. AudioListener.volume is global, so turning music off silences every sound, not
    /// only loop 4.
    /// </summary>
    private void ToogleMusic()
    {
        if (music)
        {
            musicOnOff[0].SetActive(true);
            musicOnOff[1].SetActive(false);

            PlayerPrefs.SetInt("MuzikaOn", 1);
            AudioListener.volume = 1;

            if (soundCtrl != null)
            {
                soundCtrl.PustiLoop(4);
            }
        }
        else
        {
            musicOnOff[0].SetActive(false);
            musicOnOff[1].SetActive(true);

            PlayerPrefs.SetInt("MuzikaOn", 2);

            if (soundCtrl != null)
            {
                soundCtrl.ZaustaviLoop(4);
            }
            AudioListener.volume = 0;
        }
    }
    private void ClickOnPen(string arg)
    {
        // The name must be "Pen" followed by an integer; "Pen12" gives 12, and int.Parse throws
        // otherwise. Unless the "KupioIgru" key exists, items at or above the free limits (40
        // pens, 10 patterns, 7 stickers) need the page on screen to be bought, otherwise a
        // purchase of that page is tried. The check uses the page counter, not the item number.
        // For example, pen 45 on page 5 needs key "PalletBPS5"; without it, buying costs
        // palletPrice[1] = 110.
        int t = int.Parse(arg.Substring(3));

        if (BucketModeBool || BrushModeBool || WaterColorModeBool)
        {
            if (!PlayerPrefs.HasKey("KupioIgru"))
            {
                if (t < 40 || CheckIfPalletIsBought(arrowCount))
                {
                    paintControl.SetColor(penColors[t]);
                    lastActiveColor = penColors[t];
                    PenLastOpen = t;
                    SetActivePen(t);
                }
                else
                {
                    OpenBuyFullGame("PalletBPS", arrowCount);
                }
            }
            else
            {
                paintControl.SetColor(penColors[t]);
                lastActiveColor = penColors[t];
                PenLastOpen = t;
                SetActivePen(t);
            }
        }
        else if (PatternModeBool)
        {
            if (!PlayerPrefs.HasKey("KupioIgru"))
            {
                if (t < 10 || CheckIfPatternIsBought(arrowCountPat))
                {
                    PenPatternLastOpen = t;
                    SetActivePen(t);
                }
                else
                {
                    OpenBuyFullGame("Pattern", arrowCountPat);
                }
            }
            else
            {
                PenPatternLastOpen = t;
                SetActivePen(t);
            }
        }
        else if (StickerModeBool)
        {
            if (!PlayerPrefs.HasKey("KupioIgru"))
            {
                if (t < 7 || CheckIfStickerIsBought(arrowCountSticker))
                {
                    PenStickerLastOpen = t;
                    SetActivePen(t);
                }
                else
                {
                    OpenBuyFullGame("Sticker", arrowCountSticker);
                }
            }
            else
            {
                PenStickerLastOpen = t;
                SetActivePen(t);
            }
        }
        // After a pick made while erasing, re-enters the remembered mode. This clears
        // EraseModeBool and switches paintControl back to that tool. It runs even when the pick
        // led to a failed purchase.
        if (EraseModeBool)
        {
            CheckAndSetActiveMod();
        }
    }
    /// <summary>
    /// Checks the flags in a fixed order and re-runs the first mode method that matches, restoring
    /// its holders, navigation and tool.
    /// </summary>
    private void CheckAndSetActiveMod()
    {
        if (BucketModeBool)
        {
            BucketMode();
        }
        else if (BrushModeBool)
        {
            BrushMode();
        }
        else if (WaterColorModeBool)
        {
            WaterColor();
        }
        else if (StickerModeBool)
        {
            StickerMod();
        }
        else if (PatternModeBool)
        {
            Pattern();
        }
    }

    /// <summary>
    /// num is a page number. The overlay is dimmed to half alpha first, then the page's price is
    /// written to every label; if the key arg+num exists, the page's locks are hidden and the
    /// overlay cleared. For example, ("Pattern", 2) shows 199 and checks "Pattern2". Pen pages need
    /// num from 4 to 9 to fit the six prices. Any other arg just unlocks.
    /// </summary>
    public void LockPallete(string arg, int num)
    {
        // Changes only the alpha and keeps the overlay's RGB.
        backGroundPart.color = new Color(backGroundPart.color.r, backGroundPart.color.g, backGroundPart.color.b, 0.5f);

        if (arg == "PalletBPS")
        {
            Debug.Log("Zakljucaj Paletu " + num);
            for (int i = 0; i < paletaCetkiCeneTXT.Length; i++)
            {
                paletaCetkiCeneTXT[i].text = palletPrice[num - 4].ToString();
            }
            if (PlayerPrefs.HasKey("PalletBPS" + num.ToString()))
            {
                katanaciBucket[num - 4].SetActive(false);
                katanaciSpray[num - 4].SetActive(false);
                katanaciPen[num - 4].SetActive(false);
                UnLockPallete();
            }
            else
            {
                katanaciBucket[num - 4].SetActive(true);
                katanaciSpray[num - 4].SetActive(true);
                katanaciPen[num - 4].SetActive(true);
            }
        }
        else if (arg == "Pattern")
        {
            Debug.Log("Zakljucaj Patterne paletu " + (num - 1));
            for (int i = 0; i < paletaPatternCeneTXT.Length; i++)
            {
                paletaPatternCeneTXT[i].text = patternPrice[num - 1].ToString();
            }
            if (PlayerPrefs.HasKey("Pattern" + num.ToString()))
            {
                katanaciPatterns[num - 1].SetActive(false);
                UnLockPallete();
            }
            else
            {
                katanaciPatterns[num - 1].SetActive(true);
            }
        }
        else if (arg == "Sticker")
        {
            Debug.Log("Zakljucaj Sticker sve " + (num - 1));
            for (int i = 0; i < stickerCeneTXT.Length; i++)
            {
                stickerCeneTXT[i].text = stickerPrice[num - 1].ToString();
            }
            if (PlayerPrefs.HasKey("Sticker" + num.ToString()))
            {
                katanaciStikeri[num - 1].SetActive(false);
                UnLockPallete();
            }
            else
            {
                katanaciStikeri[num - 1].SetActive(true);
            }
        }
        else
        {
            UnLockPallete();
        }
    }
    public void UnLockPallete()
    {
        // Alpha 0 hides backGroundPart without changing its colour.
        backGroundPart.color = new Color(backGroundPart.color.r, backGroundPart.color.g, backGroundPart.color.b, 0);
    }
    /// <summary>
    /// Uses the same page offsets as LockPallete to pick the price, and BuyWithCoins decides the
    /// outcome. On success the key arg+num is stored (only its presence is read), the page's locks
    /// are hidden and the overlay is cleared; on failure sound 5 plays if soundCtrl exists. On
    /// success the pattern path also makes num the selected pattern and highlights patterns[num].
    /// </summary>
    private void OpenBuyFullGame(string arg, int num)
    {
        if (arg == "PalletBPS")
        {
            if (screenControl.BuyWithCoins(palletPrice[num - 4]))
            {
                Debug.Log("Kupljena PalletBPS " + num);
                PlayerPrefs.SetString("PalletBPS" + num.ToString(), "sss");
                katanaciBucket[num - 4].SetActive(false);
                katanaciSpray[num - 4].SetActive(false);
                katanaciPen[num - 4].SetActive(false);
                UnLockPallete();
            }
            else if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk(5);
            }
        }
        else if (arg == "Pattern")
        {
            Debug.Log("Kupujem Pattern " + (num - 1));
            if (screenControl.BuyWithCoins(patternPrice[num - 1]))
            {
                PlayerPrefs.SetString("Pattern" + num.ToString(), "sss");
                katanaciPatterns[num - 1].SetActive(false);
                UnLockPallete();
                PenPatternLastOpen = num;
                SetActivePen(num);
            }
            else if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk(5);
            }
        }
        else if (arg == "Sticker")
        {
            Debug.Log("Kupujem Sticker " + (num - 1));
            if (screenControl.BuyWithCoins(stickerPrice[num - 1]))
            {
                PlayerPrefs.SetString("Sticker" + num.ToString(), "sss");
                katanaciStikeri[num - 1].SetActive(false);
                UnLockPallete();
            }
            else if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk(5);
            }
        }
    }
    /// <summary>
    /// These three checks look only for the key prefix plus page number; the stored value is
    /// ignored. They use the same keys that LockPallete and OpenBuyFullGame use.
    /// </summary>
    private bool CheckIfStickerIsBought(int num)
    {
        if (PlayerPrefs.HasKey("Sticker" + num.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private bool CheckIfPatternIsBought(int num)
    {
        if (PlayerPrefs.HasKey("Pattern" + num.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private bool CheckIfPalletIsBought(int num)
    {
        if (PlayerPrefs.HasKey("PalletBPS" + num.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Resets every dot this mode uses (child 0 on, child 1 off), then marks dot arg, so arg must
    /// be below that count: 3 for patterns, 4 for stickers, nav.Length for pens. Unless "KupioIgru"
    /// exists, pattern and sticker pages above 0 and pen pages above 3 go through LockPallete; all
    /// others clear the overlay.
    /// </summary>
    private void SetUpNavigation(int arg)
    {
        if (PatternModeBool)
        {
            for (int i = 0; i < 3; i++)
            {
                nav[i].transform.GetChild(0).gameObject.SetActive(true);
                nav[i].transform.GetChild(1).gameObject.SetActive(false);
            }
            nav[arg].transform.GetChild(1).gameObject.SetActive(true);
            if (arg > 0 && !PlayerPrefs.HasKey("KupioIgru"))
            {
                LockPallete("Pattern", arg);
            }
            else
            {
                UnLockPallete();
            }
        }
        else if (StickerModeBool)
        {
            for (int j = 0; j < 4; j++)
            {
                nav[j].transform.GetChild(0).gameObject.SetActive(true);
                nav[j].transform.GetChild(1).gameObject.SetActive(false);
            }
            nav[arg].transform.GetChild(1).gameObject.SetActive(true);
            if (arg > 0 && !PlayerPrefs.HasKey("KupioIgru"))
            {
                LockPallete("Sticker", arg);
            }
            else
            {
                UnLockPallete();
            }
        }
        else
        {
            for (int i = 0; i < nav.Length; i++)
            {
                nav[i].transform.GetChild(0).gameObject.SetActive(true);
                nav[i].transform.GetChild(1).gameObject.SetActive(false);
            }
            nav[arg].transform.GetChild(1).gameObject.SetActive(true);
            if (arg > 3 && !PlayerPrefs.HasKey("KupioIgru"))
            {
                LockPallete("PalletBPS", arg);
            }
            else
            {
                UnLockPallete();
            }
        }
    }
    /// <summary>
    /// Shows every dot first. With fullSlider false, the mode flag decides how many stay visible (3
    /// for patterns, 4 for stickers) and where their parent sits, so the flag must already be set.
    /// Full sliders put the parent at x 0, three dots at -0.17 and four at -0.35.
    /// </summary>
    private void SetUpNavButtons(bool fullSlider)
    {
        for (int j = 0; j < nav.Length; j++)
        {
            nav[j].SetActive(true);
        }

        if (fullSlider)
        {
            for (int j = 0; j < nav.Length; j++)
            {
                nav[j].SetActive(true);
            }
            nav[0].transform.parent.localPosition = new Vector3(0.0f, -4.176f, 0.0f);
        }
        else if (PatternModeBool)
        {
            for (int j = 3; j < nav.Length; j++)
            {
                nav[j].SetActive(false);
            }
            nav[0].transform.parent.localPosition = new Vector3(-0.17f, -4.176f, 0.0f);
        }
        else if (StickerModeBool)
        {
            for (int j = 4; j < nav.Length; j++)
            {
                nav[j].SetActive(false);
            }
            nav[0].transform.parent.localPosition = new Vector3(-0.35f, -4.176f, 0.0f);
        }
    }
    /// <summary>
    /// Clears the press animation and highlight child of every item in the active group, then marks
    /// item arg and raises its sorting orders so it draws above its neighbours. In pattern mode the
    /// pattern texture is also loaded. In sticker mode a new sticker is created, so each call adds
    /// one to the picture.
    /// </summary>
    private void SetActivePen(int arg)
    {
        if (PatternModeBool)
        {
            for (int j = 0; j < patterns.Length; j++)
            {
                patterns[j].GetComponent<Animator>().SetBool("penPressed", false);
                patterns[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                patterns[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
                patterns[j].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
            patterns[arg].GetComponent<Animator>().SetBool("penPressed", true);
            patterns[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            patterns[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 10;
            patterns[arg].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 11;
            SetUpPatternTexture(arg);
        }
        else if (StickerModeBool)
        {
            for (int j = 0; j < stickers.Length; j++)
            {
                stickers[j].GetComponent<Animator>().SetBool("penPressed", false);
                stickers[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                stickers[j].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                stickers[j].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                stickers[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            }
            stickers[arg].GetComponent<Animator>().SetBool("penPressed", true);
            stickers[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            stickers[arg].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 10;
            stickers[arg].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 8;
            stickers[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            SetActiveSticker(arg);
        }
        else
        {
            // In the pen branch the same index is marked in pens, cetke and sprejevi, so the pick
            // carries over when switching between bucket, brush and spray.
            for (int j = 0; j < pens.Length; j++)
            {
                pens[j].GetComponent<Animator>().SetBool("penPressed", false);
                pens[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[j].GetComponent<Animator>().SetBool("penPressed", false);
                cetke[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                sprejevi[j].GetComponent<Animator>().SetBool("penPressed", false);
                sprejevi[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[j].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                cetke[j].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                cetke[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
            pens[arg].GetComponent<Animator>().SetBool("penPressed", true);
            pens[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            sprejevi[arg].GetComponent<Animator>().SetBool("penPressed", true);
            sprejevi[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            cetke[arg].GetComponent<Animator>().SetBool("penPressed", true);
            cetke[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            cetke[arg].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 10;
            cetke[arg].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 8;
            cetke[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 9;
        }
    }
    /// <summary>
    /// The reset half of SetActivePen, with no item marked. Which group it clears depends on the
    /// flags at the moment of the call.
    /// </summary>
    private void SetAllPensToInActive()
    {
        if (PatternModeBool)
        {
            for (int j = 0; j < patterns.Length; j++)
            {
                patterns[j].GetComponent<Animator>().SetBool("penPressed", false);
                patterns[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                patterns[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
                patterns[j].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
        }
        else if (StickerModeBool)
        {
            for (int j = 0; j < stickers.Length; j++)
            {
                stickers[j].GetComponent<Animator>().SetBool("penPressed", false);
                stickers[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                stickers[j].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                stickers[j].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                stickers[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            }
        }
        else
        {
            for (int j = 0; j < pens.Length; j++)
            {
                pens[j].GetComponent<Animator>().SetBool("penPressed", false);
                pens[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[j].GetComponent<Animator>().SetBool("penPressed", false);
                cetke[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                sprejevi[j].GetComponent<Animator>().SetBool("penPressed", false);
                sprejevi[j].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[j].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                cetke[j].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                cetke[j].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
        }
    }
    /// <summary>
    /// Any page that leaves a world-x window is moved, in its own space, by the full width of its
    /// carousel: pattern pages by 21 (3 × 7) outside 90–108, sticker pages by 28 (4 × 7) outside
    /// 93–106, and each pen group by 70 (10 × 7) outside 85–127.
    /// </summary>
    private void CheckPalletPosition()
    {
        if (PatternModeBool)
        {
            for (int i = 0; i < patternPallet.Length; i++)
            {
                if (patternPallet[i].position.x < 90)
                {
                    patternPallet[i].Translate(21, 0, 0);
                }
                if (patternPallet[i].position.x > 108)
                {
                    patternPallet[i].Translate(-21, 0, 0);
                }
            }
        }
        else if (StickerModeBool)
        {
            for (int i = 0; i < stickerPallet.Length; i++)
            {
                if (stickerPallet[i].position.x < 93)
                {
                    stickerPallet[i].Translate(28, 0, 0);
                }
                if (stickerPallet[i].position.x > 106)
                {
                    stickerPallet[i].Translate(-28, 0, 0);
                }
            }
        }
        else
        {
            for (int i = 0; i < palletPen.Length; i++)
            {
                if (palletPen[i].position.x < 85)
                {
                    palletPen[i].Translate(70, 0, 0);
                }
                if (palletPen[i].position.x > 127)
                {
                    palletPen[i].Translate(-70, 0, 0);
                }
            }
            for (int i = 0; i < palletCetke.Length; i++)
            {
                if (palletCetke[i].position.x < 85)
                {
                    palletCetke[i].Translate(70, 0, 0);
                }
                if (palletCetke[i].position.x > 127)
                {
                    palletCetke[i].Translate(-70, 0, 0);
                }
            }
            for (int i = 0; i < sprejPallet.Length; i++)
            {
                if (sprejPallet[i].position.x < 85)
                {
                    sprejPallet[i].Translate(70, 0, 0);
                }
                if (sprejPallet[i].position.x > 127)
                {
                    sprejPallet[i].Translate(-70, 0, 0);
                }
            }
        }
    }
    #region Funkcionalnost Paleta dugmica i kontrole

    private void Undo()
    {
        paintControl.undoFunction();
    }
    /// <summary>
    /// Public entry point for resetting the image; this class's ResetButton only opens a dialog.
    /// </summary>
    public void ResetImageFromDialog()
    {
        paintControl.resetFunction();
    }
    /// <summary>
    /// The flags are set first because SetUpNavButtons and SetUpNavigation read them. Only the
    /// cetke holder is shown; the last colour is restored before the tool switches.
    /// </summary>
    private void BucketMode()
    {
        Debug.Log("BucketMode");

        BucketModeBool = true;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;

        SetUpNavButtons(true);

        SetUpNavigation(arrowCount);

        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(true);
        SetActiveButton(2);
        paintControl.SetColor(lastActiveColor);
        paintControl.bucketFunction();
    }
    /// <summary>
    /// Same steps as BucketMode, but shows HolderOlovke and switches to the brush tool.
    /// </summary>
    private void BrushMode()
    {
        Debug.Log("BrushMode");

        BucketModeBool = false;
        BrushModeBool = true;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;

        SetUpNavButtons(true);

        SetUpNavigation(arrowCount);

        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(true);
        HolderCetke.SetActive(false);
        SetActiveButton(3);
        paintControl.SetColor(lastActiveColor);
        paintControl.brushFunction();
    }
    /// <summary>
    /// Sets only EraseModeBool and leaves the earlier mode's flag on. SetAllPensToInActive
    /// therefore clears that mode's highlights, and the next item pick returns to that mode through
    /// CheckAndSetActiveMod. The holders are left as they were.
    /// </summary>
    private void EraseButton()
    {
        Debug.Log("EraseButton");

        EraseModeBool = true;

        SetAllPensToInActive();

        SetActiveButton(4);
        paintControl.eraseFunction();
    }
    /// <summary>
    /// Clears every flag, including erase. OnDisable then stores no mode, and a later ClickOnPen
    /// takes none of its mode branches.
    /// </summary>
    private void Share()
    {
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;
        paintControl.shareFunction();
    }
    /// <summary>
    /// For textureNum 14 or 15, the first call shows the matching text, records "animcija14" or
    /// "animcija15" and opens screen 6. Later calls, and all other pages, open screen 2.
    /// </summary>
    public void ContinueToShareScren()
    {
        if (ScreensControl.textureNum == 14)
        {
            if (!PlayerPrefs.HasKey("animcija" + 14.ToString()))
            {
                PlayerPrefs.SetString("animcija" + 14.ToString(), "sss");
                text14poz.SetActive(true);
                text15poz.SetActive(false);
                OpenAnimScreen();

            }
            else
            {
                ReturnToShareScreen();
            }
        }
        else if (ScreensControl.textureNum == 15)
        {
            if (!PlayerPrefs.HasKey("animcija" + 15.ToString()))
            {
                PlayerPrefs.SetString("animcija" + 15.ToString(), "sss");
                text14poz.SetActive(false);
                text15poz.SetActive(true);
                OpenAnimScreen();
            }
            else
            {
                ReturnToShareScreen();
            }
        }
        else
        {
            ReturnToShareScreen();
        }
    }
    public void OpenAnimScreen()
    {
        screenControl.EnableScreen(6);
    }
    public void ReturnToShareScreen()
    {
        screenControl.EnableScreen(2);
    }
    public void OpenRoomDecor()
    {
        // The static flag is set before the quit call, and it is set even when com is null.
        CommunicationColoringPages.RoomDecorIzBojanke = true;
        if (com != null)
        {
            com.QuitFromApp();
        }
    }
    /// <summary>
    /// Uses the partial dot row and the pattern page counter. No colour is passed to paintControl
    /// in this mode.
    /// </summary>
    private void Pattern()
    {
        Debug.Log("Pattern");
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = true;
        StickerModeBool = false;
        EraseModeBool = false;

        SetUpNavButtons(false);

        SetUpNavigation(arrowCountPat);

        HolderSticker.SetActive(false);
        HolderPattern.SetActive(true);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);
        SetActiveButton(7);
        paintControl.PatternFunction();
    }
    /// <summary>
    /// Same steps as BucketMode, but shows the spray holder and switches to the water tool.
    /// </summary>
    private void WaterColor()
    {
        Debug.Log("WaterColor");

        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = true;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;

        SetUpNavButtons(true);

        SetUpNavigation(arrowCount);

        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(true);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);
        SetActiveButton(6);
        paintControl.SetColor(lastActiveColor);
        paintControl.WaterFunction();
    }
    /// <summary>
    /// Uses the four-dot row and the sticker page counter, shows only the sticker holder and passes
    /// no colour.
    /// </summary>
    private void StickerMod()
    {
        Debug.Log("StickerMod");
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = true;
        EraseModeBool = false;

        SetUpNavButtons(false);

        SetUpNavigation(arrowCountSticker);

        HolderSticker.SetActive(true);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);

        SetActiveButton(8);

        paintControl.StickerFunction();

    }
    public void ClikcOnSticker()
    {
        StickerMod();
    }
    /// <summary>
    /// Unlike ClikcOnSticker, this also clears the sticker highlights after entering the mode.
    /// </summary>
    public void ActivateStickerOnClick()
    {
        StickerMod();
        SetAllPensToInActive();
    }
    public Color32 ReturnColor(int arg)
    {
        return penColors[arg];
    }
    private void SetUpPatternTexture(int arg)
    {
        // Loads the sprite at "ResourcesColoring/Paterni/" plus the pattern number and sets the
        // material's RepeatX/RepeatY from the tile tables at the same index.
        spritePattern.sprite = Resources.Load<Sprite>("ResourcesColoring/Paterni/" + arg);
        spritePatternMat.SetFloat("RepeatX", xTile[arg]);
        spritePatternMat.SetFloat("RepeatY", yTile[arg]);
    }
    private void SetActiveSticker(int arg)
    {
        // Each call creates a new sticker from the prefab, with its controls (child 1) shown.
        counterName++;

        GameObject newGo;
        newGo = (GameObject)Instantiate(Resources.Load("ResourcesColoring/Sticker"));

        newGo.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + arg);
        newGo.transform.GetChild(1).gameObject.SetActive(true);
        // Each new sticker sits counterName / 10 lower in z than the prefab's z; the fifth is 0.5
        // lower. This keeps every sticker on a separate z.
        float chaingXVal = counterName / 10;
        newGo.transform.position = new Vector3(0, 0, newGo.transform.position.z - chaingXVal);
        // Assigning parent this way keeps the world position set above.
        newGo.transform.parent = StickerContainer.transform;
        // counterName makes the sticker's name and its two control names unique to this instance.
        newGo.name = "Sticker" + counterName;
        newGo.transform.GetChild(1).GetChild(0).gameObject.name = "CloseButton" + counterName;
        newGo.transform.GetChild(1).GetChild(1).gameObject.name = "RotScaleButton" + counterName;
    }

    /// <summary>
    /// Reads the records stored under the page number as a string; page 14 uses key "14". Each
    /// record gives x, y and a sticker number in z. Restored stickers have their controls hidden,
    /// unlike newly picked ones. counterName keeps counting, so their names never clash with
    /// stickers made earlier.
    /// </summary>
    public void AddSavedStickers()
    {
        stickerArray2 = PlayerPrefsX.GetVector3Array(ScreensControl.textureNum.ToString());

        for (int i = 0; i < stickerArray2.Length; i++)
        {
            counterName++;

            GameObject newGo;
            float posX = stickerArray2[i].x;
            float posY = stickerArray2[i].y;
            float stickerId = stickerArray2[i].z;

            newGo = (GameObject)Instantiate(Resources.Load("ResourcesColoring/Sticker"));

            newGo.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + stickerId);
            newGo.transform.GetChild(1).gameObject.SetActive(false);

            float chaingXVal = counterName / 10;
            newGo.transform.position = new Vector3(posX, posY, newGo.transform.position.z - chaingXVal);
            newGo.transform.parent = StickerContainer.transform;
            newGo.name = "Sticker" + counterName;
            newGo.transform.GetChild(1).GetChild(0).gameObject.name = "CloseButton" + counterName;
            newGo.transform.GetChild(1).GetChild(1).gameObject.name = "RotScaleButton" + counterName;
        }
    }

    public void SetActiveButton(int arg)
    {
    }

    /// <summary>
    /// Tints the colour child of each pen, cetka and sprej with the pen's colour. Each sticker
    /// button gets the preview sprite that has its index.
    /// </summary>
    private void SetUpPenColor()
    {
        for (int i = 0; i < pens.Length; i++)
        {
            pens[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
            cetke[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
            sprejevi[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
        }
        for (int i = 0; i < stickers.Length; i++)
        {
            stickers[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + i);
        }
    }
    /// <summary>
    /// on 0 (press) stores the name and sets "buttonPressed"; any other value (release) clears it
    /// on the stored name. Objects are looked up by name, and a missing object or Animator is
    /// skipped.
    /// </summary>
    private void ButtonAnim(string arg, int on)
    {
        if (arg.Contains("Button"))
        {
            if (on == 0)
            {
                pom = arg;
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
                }
            }
            else
            {
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
                }
            }
        }
    }
    #endregion
    #region Ray Cast 2D
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts from the HUD camera through the touch point using 3D physics, so only objects with
        // 3D colliders within 30 units are hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        // Returns an empty string when nothing is hit. Callers' Contains checks on it are false,
        // so nothing is triggered.
        return string.Empty;
    }
    #endregion
}
