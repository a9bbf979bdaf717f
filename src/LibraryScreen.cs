/*
 * Shows a scrolling library of coloring-page tiles, sets each tile's lock overlay from PlayerPrefs
 * and the Slike settings, and opens or unlocks a picture when its tile is tapped. OnEnable
 * restores the scroll position, refreshes the overlays and rebuilds listOFBoxes in the order given
 * by CommunicationColoringPages.imagesArrangeArray. Unity runs OnEnable before Start, so
 * SetUpPaintBoxes in Start lays out a list that is already filled, and SetUpTextures loads each
 * tile's picture. Update treats a press and release on the same raycast hit, with almost no
 * pointer movement, as a tap. StartPaintBox then unlocks the picture by coins, purchase or level
 * and opens screen 1; loadImage blocks further taps until AllowClick runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LibraryScreen : MonoBehaviour
{
    /// <summary>
    /// Indexed by picture number; SetUpTextures gives each material either the saved progress image
    /// or the bundled texture for that index.
    /// </summary>
    public Material[] PaintMat;
    /// <summary>
    /// Indexed by picture number, the same index as Slike and PaintMat. Children are used by
    /// position: 0 to 3 are overlays, 6 holds two TextMesh labels, and 7 is a marker toggled on
    /// enable and on each press.
    /// </summary>
    public GameObject[] boxElement;
    public Camera HudCamera;
    public Transform sliderHolder;
    private Vector3 pocetnaSlider;
    private float granicaDole;

    public ScrollRect rectScroll;
    public ScreensControl screenControl;
    CommunicationColoringPages com;
    public PaintControlLogic paintControl;
    SoundControl soundCtrl;
    public xmlParserColoringPages xml;

    private Vector3 pocetnaMis;
    private float vremeKlika;
    private float startXPoz1, startXPoz2, startYPoz;
	private float offsetY;
    private float offsetX;
	/// <summary>
	/// Boxes in display order, rebuilt by SetUpLockedImages and positioned by SetUpPaintBoxes.
	/// </summary>
	private List<GameObject> listOFBoxes = new List<GameObject>();
    private int numCrossOrig;
    private int numCross;

    private Vector3 startPos;
    private Vector3 endPos;
    /// <summary>
    /// Name of the object hit on press; the release hit must match it for a tap to count.
    /// </summary>
    private string rez2dKamera = string.Empty;
    public PodesavanjeSlika[] Slike;
    private float granicaGore = 30;

    /// <summary>
    /// Set true when a picture is opened so later releases cannot start a second one; cleared by
    /// AllowClick on enable and disable.
    /// </summary>
    private bool loadImage = false;
    /// <summary>
    /// Set only in Start, so OnApplicationPause re-lays the boxes only after the first layout has
    /// run.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// When the flag is set, it is cleared, the scroll jumps to a fixed position, and the stored
    /// box's marker is shown; otherwise the scroll starts at the top.
    /// </summary>
    private void OnEnable()
    {
        if (KontrolaProtokaKrozEkrane.paliBojankeIzDekora)
        {
            KontrolaProtokaKrozEkrane.paliBojankeIzDekora = false;
            CommunicationColoringPages.verScrollPoz = 1317.575f;
            // GetInt returns 0 when the key is missing, so box 0 gets the marker in that case.
            int rez = PlayerPrefs.GetInt("BrojBojankeIzDekora");
            boxElement[rez].transform.GetChild(7).gameObject.SetActive(true);
            
        }
        else
            CommunicationColoringPages.verScrollPoz = 0;

        // Assigns the array reference, so both static fields then point at the same array.
        CommunicationColoringPages.imagesArrangeArray = CommunicationColoringPages.OriginalImagesArrangeArray;

        AllowClick();

        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }

        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }

        if (com != null)
        {
            com.TurnOffBanner();
        }

        if (com != null)
            com.LogFlurryEvent("Ekran: Library");

        // Applies the scroll value chosen above to the scroll content.
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(0, CommunicationColoringPages.verScrollPoz, 0);

        // Must run before layout, because it also rebuilds listOFBoxes, which SetUpPaintBoxes
        // reads.
        SetUpLockedImages();
    }

    private void OnDisable()
    {
        AllowClick();

        // Saves the current scroll, but OnEnable in this class overwrites the value with 0 or the
        // fixed position before applying it.
        CommunicationColoringPages.verScrollPoz = rectScroll.content.GetComponent<RectTransform>().localPosition.y;
        Debug.Log("Skrol je: " + CommunicationColoringPages.verScrollPoz);
    }

    void Start()
    {
        pauza = true;
        SetUpTextures();

        SetUpPaintBoxes();
    }

    public enum KljuceviSlike
    {
        obicna,
        premium,
        otkljucavaSe
    }

    [Serializable]
    public class PodesavanjeSlika
    {
        public KljuceviSlike kljuc;
        public int otkljucavaNaNivou;
        public int cenaSlike;
    }

    /// <summary>
    /// Picks the overlays for each picture. A stored "unlocked" key wins over every kljuc. Coin
    /// pictures show child 2 and their price. Premium pictures show child 3 and text entry 61 until
    /// "KupioIgru" exists. Level pictures show child 1 and text entry 59 plus the level until that
    /// level is reached.
    /// </summary>
    void SetUpLockedImages()
    {
        listOFBoxes.Clear();

        for (int i = 0; i < Slike.Length; i++)
        {
            if (PlayerPrefs.HasKey("unlocked" + i.ToString()))
            {
                boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(1).gameObject.SetActive(false);                
                boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(3).gameObject.SetActive(false);                
                boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
            }
            else if (Slike[i].kljuc == KljuceviSlike.obicna)
            {
                boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(2).gameObject.SetActive(true);
                boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                // The label holder is moved to a slightly different x in each locked case.
                boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(0.913f, -0.793f, -1.330005f);
                boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = Slike[i].cenaSlike.ToString();
                boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = Slike[i].cenaSlike.ToString();
            }
            else if (Slike[i].kljuc == KljuceviSlike.premium)
            {
                if (!PlayerPrefs.HasKey("KupioIgru"))
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false); 
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(0.989f, -0.793f, -1.330005f);
                    boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);
                    boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);

                    // The label scale comes from the xml entry, so both TextMesh copies match the
                    // size set for that text.
                    float rez = xml.VratiMiVelicinu(61);
                    boxElement[i].transform.GetChild(6).GetChild(0).localScale = new Vector3(rez, rez, rez);
                    boxElement[i].transform.GetChild(6).GetChild(1).localScale = new Vector3(rez, rez, rez);
                }
                else
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
                }
            }
            else if (Slike[i].kljuc == KljuceviSlike.otkljucavaSe)
            {
                // Defaults to level 1 when no level is stored. For example, otkljucavaNaNivou 3 at
                // level 2 shows child 1 and the entry-59 text followed by " 3".
                int nivo = PlayerPrefs.GetInt("TrenutniLevel", 1);
                if (nivo >= Slike[i].otkljucavaNaNivou)
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
                }
                else
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(1f, -0.793f, -1.330005f);
                    boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[i].otkljucavaNaNivou.ToString();
                    boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[i].otkljucavaNaNivou.ToString();

                    float rez = xml.VratiMiVelicinu(59);
                    boxElement[i].transform.GetChild(6).GetChild(0).localScale = new Vector3(rez, rez, rez);
                    boxElement[i].transform.GetChild(6).GetChild(1).localScale = new Vector3(rez, rez, rez);
                }
            }
        }

        // Display order follows imagesArrangeArray. For example, a first entry of 3 puts
        // boxElement[3] first, so every entry must be a valid boxElement index.
        for (int i = 0; i < CommunicationColoringPages.imagesArrangeArray.Length; i++)
            listOFBoxes.Add(boxElement[CommunicationColoringPages.imagesArrangeArray[i]].gameObject);
    }

    /// <summary>
    /// Lays the boxes out in two columns: even indices at x -1.26 and odd at x 1.26, with row y =
    /// -2.56 - 2.68 × row. For example, i = 3 is row 1, right column, at y -5.24.
    /// </summary>
    private void SetUpPaintBoxes()
    {
        startXPoz1 = -1.26f;
        startXPoz2 = 1.26f;
        startYPoz = -2.56f;
		offsetY = 0f;

        for (int i = 0; i < listOFBoxes.Count; i++)
        {
            if (i % 2 == 0)
            {
                listOFBoxes[i].transform.localPosition = new Vector3(startXPoz1, startYPoz - offsetY, -1f);
            }
            else
            {
                listOFBoxes[i].transform.localPosition = new Vector3(startXPoz2, startYPoz - offsetY, -1f);
            }

            // The row offset grows only after the odd, right-hand box, so each pair shares one
            // row.
            if (i % 2 == 1)
            {
                offsetY += 2.68f;
            }
        }

        StartCoroutine("SliderSize");
    }

    /// <summary>
    /// After 0.1 s, resets the scroll content size and then sets its height to 115 per child of
    /// sliderHolder. For example, 20 children give 2300.
    /// </summary>
    IEnumerator SliderSize()
    {
        yield return new WaitForSeconds(0.1f);

        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        float sizeY = 0f;
        sizeY = 115 * sliderHolder.childCount;
        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, sizeY);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// For each material, a "progres" key plus an existing PNG in ProgressSticker loads the saved
    /// image. Without the key it loads the bundled library texture. With the key but no file, the
    /// material keeps its current texture.
    /// </summary>
    void SetUpTextures()
    {
        for (int i = 0; i < PaintMat.Length; i++)
        {
            if (PlayerPrefs.HasKey("progres" + i.ToString()))
            {
                Texture2D picture = new Texture2D(512, 512, TextureFormat.ARGB32, false);
                byte[] file;
                string filePath = Application.persistentDataPath + "/ProgressSticker/Photo" + i.ToString() + ".png";
                if (File.Exists(filePath))
                {
                    file = File.ReadAllBytes(filePath);
                    // LoadImage replaces the 512×512 placeholder with the PNG's own size and
                    // pixels.
                    picture.LoadImage(file);
                    PaintMat[i].mainTexture = picture;
                }
            }
            else
            {
                PaintMat[i].mainTexture = Resources.Load("ResourcesColoring/LibraryImages/" + i.ToString()) as Texture2D;
            }
        }
        
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Compares squared distance against 0.01, so points count as equal when less than 0.1 units
    /// apart.
    /// </summary>
    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.01f;
    }

    void Update()
    {
        // Escape dismisses the overlay named by Komunikacija's flag when it is set; otherwise it
        // quits, unless a dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (!DialogsControl.dialogActive)
                    if (com != null)
                        com.QuitFromApp();
            }

        }

        if (Input.GetMouseButtonDown(0) && !DialogsControl.dialogActive)
        {
            // Press position in world space, compared with the release position to tell a tap from
            // a scroll drag.
            startPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            ButtonAnim(rez2dKamera, 0);

            // Every press hides the marker on boxes 14 and 15 only.
            boxElement[14].transform.GetChild(7).gameObject.SetActive(false);
            boxElement[15].transform.GetChild(7).gameObject.SetActive(false);
        }
        else if (Input.GetMouseButtonUp(0) && !DialogsControl.dialogActive)
        {
            endPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            string rez = RaycastFunct2DCamera(Input.mousePosition);

            // A tap needs the same hit name on press and release and movement under 0.1 units. Two
            // misses both give an empty name, which matches no branch in ClickOn.
            if (rez2dKamera == rez && V3Equal(startPos, endPos) == true)
            {
                if (!loadImage)
                {
                    ClickOn(rez);
                }
            }

            // The release ends the animation of the object stored at press, wherever the pointer
            // is now.
            ButtonAnim(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Plays sound 0 for any name containing "Button", then dispatches on the name. Tile names
    /// contain "PaintsBoxes"; "CoinsHolderDugme" opens screen 5.
    /// </summary>
    void ClickOn(string boxName)
    {
        if (boxName.Contains("Button"))
        {
            if (soundCtrl != null)
                soundCtrl.PustiZvuk(0);
        }

        Debug.Log(boxName);

        if (boxName.Contains("PaintsBoxes"))
        {
            StartPaintBox(boxName);
        }
        else if (boxName == "BackButton")
        {
            if (com != null)
                com.QuitFromApp();
        }
        else if (boxName == "CoinsHolderDugme")
        {
            screenControl.EnableScreen(5);
        }
    }

    void StartPaintBox(string arg)
    {
        // "PaintsBoxes" is 11 characters, so the rest of the name is the picture number. For
        // example, "PaintsBoxes7" gives 7. Int32.Parse throws if that remainder is not a number.
        int numberOfTexture = System.Int32.Parse(arg.Substring(11));
		Debug.Log("Library Otvara sliku: " + numberOfTexture);
        // The static textureNum is set before any unlock key is built from it or screen 1 is
        // opened.
        ScreensControl.textureNum = numberOfTexture;

        // A picture that is already unlocked opens directly, with no cost or check.
        if (PlayerPrefs.HasKey("unlocked" + ScreensControl.textureNum.ToString()))
        {
            if (soundCtrl != null)
                soundCtrl.PustiZvuk(6);

            loadImage = true;
            screenControl.EnableScreen(1);
            paintControl.SetUpPaintPlane("library");
        }
        else if (Slike[numberOfTexture].kljuc == KljuceviSlike.obicna)
        {
            // BuyWithCoins decides whether the price is paid; on failure the player is sent to
            // screen 5 instead.
            if (screenControl.BuyWithCoins(Slike[numberOfTexture].cenaSlike))
            {
                // The stored key makes later taps and SetUpLockedImages treat this picture as
                // unlocked.
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");

                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(6);

                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");

                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(5);

                screenControl.EnableScreen(5);
                Debug.Log("Nema Para Pali Mu Shop");
            }
        }
        else if (Slike[numberOfTexture].kljuc == KljuceviSlike.premium)
        {
            // Premium pictures are recorded as unlocked the first time they are tapped after
            // "KupioIgru" exists.
            if (PlayerPrefs.HasKey("KupioIgru"))
            {
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");

                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(6);

                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");

                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(5);

                screenControl.EnableScreen(5);
                Debug.Log("Nije Premium Igra Pali Mu Shop");
            }
        }
        else if (Slike[numberOfTexture].kljuc == KljuceviSlike.otkljucavaSe)
        {
            // Uses the same level rule as SetUpLockedImages. When the level is too low, only sound
            // 5 plays and no screen opens.
            int nivo = PlayerPrefs.GetInt("TrenutniLevel", 1);
            if (nivo >= Slike[numberOfTexture].otkljucavaNaNivou)
            {
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");

                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(6);

                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");

                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                    soundCtrl.PustiZvuk(5);

                Debug.Log("Nisi na nivou br: " + Slike[numberOfTexture].otkljucavaNaNivou + " Tr.Nivo: " + nivo);
            }
        }
    }

    /// <summary>
    /// Returns false only when Unity reports NotReachable; any other reachability counts as online.
    /// </summary>
    public static bool InternetStatus()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    public void AllowClick()
    {
        loadImage = false;
    }

    public GameObject[] buttons;

    public GameObject[] lines;

    public Color32[] lineColors;

    /// <summary>
    /// Resets every button to show child 0 at z 1, tints all lines with lineColors[arg], then
    /// brings the chosen button's children to z -1 and shows child 1. arg must be a valid index in
    /// both buttons and lineColors.
    /// </summary>
    void SetActiveButton(int arg)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].transform.GetChild(0).gameObject.SetActive(true);
            buttons[i].transform.GetChild(1).gameObject.SetActive(false);

            buttons[i].transform.GetChild(0).localPosition = new Vector3(0f, 0.028f, 1);
            buttons[i].transform.GetChild(1).localPosition = new Vector3(0f, -0.021f, 1);
        }

        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].GetComponent<SpriteRenderer>().color = lineColors[arg];
        }

        buttons[arg].transform.GetChild(0).localPosition = new Vector3(0f, 0.028f, -1);
        buttons[arg].transform.GetChild(1).localPosition = new Vector3(0f, -0.021f, -1);
        buttons[arg].transform.GetChild(0).gameObject.SetActive(false);
        buttons[arg].transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// On resume (arg false), re-lays the boxes; pausing does nothing.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg)///Kada Se Gasi    
            {                
            }

            if (!arg)///Kada Se Pali
            {
                SetUpPaintBoxes();
            }
        }
    }

    /// <summary>
    /// Holds the name pressed on the down event so the release can find the same object again.
    /// </summary>
    private string pom = string.Empty;
    private void ButtonAnim(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if(GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
        }
    }

    /// <summary>
    /// Casts a 3D physics ray from HudCamera through the screen point, shifted 4.71 along z, for up
    /// to 30 units. Returns the hit transform's name, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else return string.Empty;
    }
}
