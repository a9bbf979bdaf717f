/*
 * Controls one Unity screen. On enable it places the 3D model and the main camera from a size
 * level stored in PlayerPrefs, resets props and picks an entry animation. Each frame, Update
 * raycasts pointer presses through HudCamera (buttons and props) and MainCamera (body colliders),
 * and on release dispatches to KlikNa2DObjekat or KlikNa3DObjekat. Press-and-hold gestures are
 * settled by short coroutines that compare the press position with a later pointer sample against
 * fractions of the screen size. Those coroutines set shared flags (mazisGa, uhvacenoPerce,
 * pratiIgracku) that the per-frame branches of Update read to run stroking, dragging the
 * perceZaGolickanje object or dragging MedaNaPodu. A selfie path streams a device camera into a
 * material, then reads a RenderTexture into a numbered PNG under persistentDataPath; a separate
 * coroutine polls Komunikacija to decide whether kovceg is shown.
 */
using System.Collections;
using UnityEngine;

public class DnevnaSoba : MonoBehaviour
{
    /// <summary>
    /// Receives SendMessage calls UpaliRukuMeda, UpaliRukuPerce and UpaliRukuPistolj when the
    /// matching interactions start; a receiver must exist on that object or Unity logs an error.
    /// </summary>
    public GameObject tutorijalDnevnaSoba;
    /// <summary>
    /// Position MedaNaPodu returns to after a drag ends; it is captured on the press that starts
    /// the drag, before the object begins following the pointer.
    /// </summary>
    public Vector3 pocetnaPozicijaMede;
    public static bool drziPerce = false;
    /// <summary>
    /// Sentinel far outside the scene. While x stays above 9999, the first GolickanjePercetomDugme
    /// click replaces it with the object's real position, and every later show resets the object
    /// there.
    /// </summary>
    private Vector3 pocetnaPozicijaPerceta = new Vector3(10000, 10000, 10000);
    public GameObject MedaNaPodu, SenkaMedaNaPodu;
    public GameObject perceZaGolickanje;
    private bool perceAktivno, uhvacenoPerce;
    /// <summary>
    /// Panda3DModel receives the world position, and Velicina3DModela the local scale and the
    /// rotation reset, from PodesiModel.
    /// </summary>
    public Transform Panda3DModel, Velicina3DModela;
    /// <summary>
    /// Anchors for pointer math: during a hold Update measures the pointer against pozicijaUsta,
    /// while dragging MedaNaPodu against pozicijaGrudi. PodesiModel moves both for each size level.
    /// </summary>
    public Transform pozicijaUsta, pozicijaGrudi;
    /// <summary>
    /// Animator whose BrojAnimacije integer and head-direction floats are written here directly,
    /// alongside the calls into animacije.
    /// </summary>
    public Animator avatarAnim;
    /// <summary>
    /// The sign of this transform's world x picks the right or left tail animation in
    /// KlikNa3DObjekat.
    /// </summary>
    public Transform KuceRep;
    /// <summary>
    /// HudCamera both raycasts and converts the pointer to world space for the 2D layer, and
    /// MainCamera raycasts the body colliders. HudCamera's object is switched off while the selfie
    /// camera streams.
    /// </summary>
    public Camera HudCamera, MainCamera;

    /// <summary>
    /// Its local scale is set from the screen aspect when TakeASelfieDugme is clicked.
    /// </summary>
    public GameObject priviewSelfieParrent;


    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaEnergija energije;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka zvuci;
    public ScreenShotKontroler slikaj;
    public EveryPlayKontrola everyPlay;
    public DugmiciSredina pozDugmica;
    public GameObject AktivnoDugmeZaSobu;
    /// <summary>
    /// drziPristisnuto is true from a press on the body or empty space until the release.
    /// PoceoStomak and pratiGlavom record which hold mode a coroutine began, so the release branch
    /// in Update can close that mode. OnemoguciKlik gates both press and release handling and is
    /// cleared on enable.
    /// </summary>
    private bool OnemoguciKlik, drziPristisnuto, PoceoStomak,
                        PoceoSwipePrazno, pratiGlavom;
    /// <summary>
    /// True while MedaNaPodu follows the pointer. Because it is static, every instance and any
    /// other class read the same value.
    /// </summary>
    public static bool pratiIgracku;
    /// <summary>
    /// Makes CekajNaTopPoziciji start only once per entry into the zone above the chest anchor;
    /// leaving the zone clears it.
    /// </summary>
    public static bool usaoUTopZonuZaSkakanje;
    /// <summary>
    /// True from PoceoStomakGolicanje until ZavrsiStomakGolicanje or PrekiniMazenjeZbogLevelUp, and
    /// enables the stroking branch of Update.
    /// </summary>
    public static bool mazisGa;
    /// <summary>
    /// Screen-pixel positions of the press and of a later sample; the swipe tests use only their
    /// difference.
    /// </summary>
    private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja;
    /// <summary>
    /// pom keeps the name of the last pressed HUD object so the release undoes the pressed
    /// animation on that same object. rez2dKamera and rez3dKamera keep the press-time hits, which
    /// the release compares with its own hits to confirm a click.
    /// </summary>
    private string pom = string.Empty, rez2dKamera, rez3dKamera;
    /// <summary>
    /// Screen size is cached once in Start, and every swipe threshold is a fraction of these
    /// values.
    /// </summary>
    private float Sirina, Visina;
    /// <summary>
    /// Set just before the dress-up screen is opened from here, and cleared on each enable.
    /// </summary>
    public static bool DressUpIzDnevne;
    public GameObject gitara, srce, srcePartikle, kovceg, notifDresUp, notifDecor;
    /// <summary>
    /// Looked up by object name once in Start. It stays null when no object named Komunikacija
    /// exists, and the kovceg click checks for that.
    /// </summary>
    private Komunikacija kom;
    public LevelKontroler levelKontroler;
    /// <summary>
    /// UkljuciAnimacijuKonzolaGames activates all of these together.
    /// </summary>
    public GameObject[] animacijeKonzola;

    //za animaciju Golickanja
    private float vreme;
    /// <summary>
    /// Previous pointer sample in world space; the gesture branches measure movement against it
    /// every 0.1 s. vreme holds the Time.time of the next allowed sample.
    /// </summary>
    private Vector3 prevPos = new Vector3(0, 0, 0);
    /// <summary>
    /// Count of consecutive moving samples. The entry animation starts on the sample that finds it
    /// above 1, which is the third moving sample in a row.
    /// </summary>
    private int brzagolic;
    /// <summary>
    /// True after the tickle entry animation has started, until the exit animation plays; the exit
    /// plays only when this is set.
    /// </summary>
    private bool aktivnaAnimGolicanjePercetom;
    /// <summary>
    /// Set only when IspitivanjeVertikalnogSvajpa returns true. It is true when the start y is
    /// greater than the end y; Unity screen y grows upward, so that is a downward pointer movement.
    /// </summary>
    private bool swipeNagore;
    /// <summary>
    /// True while ZaustaviAnimacijuGolickanjePercetom waits, so Update does not restart it on every
    /// still sample.
    /// </summary>
    private bool korutinaStartovana;

    //za animaciju Mazenja
    private bool aktivnaAnimMazenja, prekidAnimMazenja;

    /// <summary>
    /// Resized when TakeASelfieDugme is clicked, and read back into a PNG by UhvatiSelfieSliku.
    /// </summary>
    public RenderTexture rt;
    /// <summary>
    /// Receives the captured Texture2D as its mainTexture once a selfie is taken.
    /// </summary>
    public Material SlikanaSlika1;

    /// <summary>
    /// Set in Start; OnApplicationPause does nothing before this is true.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Only one of the two is shown, chosen by whether the IzborKovcega key exists. Which one is
    /// active also chooses the event name logged when KovcegCeoDugme is clicked.
    /// </summary>
    public GameObject kovceg1, kovceg2;
    //validne pozicije pande po sobama i AA desktop:
    public PozicijePandePoSobama pozPandePoSobama;

    //kamera---------------------------------------


    public GameObject KameraLoader;
    /// <summary>
    /// Shown by StartSelfieCam and hidden by StopSelfieCam.
    /// </summary>
    public GameObject selfieModeScreen;
    /// <summary>
    /// Activated when the selfie button collider is clicked, and deactivated again at the next
    /// StartSelfieCam.
    /// </summary>
    public GameObject selfieFlash;

    /// <summary>
    /// Hidden while the device camera starts, then re-shown with a rotation and scale fitted to the
    /// camera frame.
    /// </summary>
    public GameObject SlikaPrava;

    //-------------------------do kamere pocetak

    private string deviceName;
    /// <summary>
    /// A new instance is created on each StartCamera run; StopSelfieCam stops the current one.
    /// </summary>
    private WebCamTexture TeksturaKamera;
    /// <summary>
    /// Receives the live WebCamTexture as its mainTexture.
    /// </summary>
    public Material Slika;
    //----------
    private bool KameraAktivna; // indicates if the device camera is streaming to screen
    /// <summary>
    /// Index into WebCamTexture.devices: 1 when two or more devices exist, otherwise 0.
    /// </summary>
    private int red_brojKamere; // kamera koja ce da se koristi
    //------------------------------------do kamere kraj



    // Use this for initialization
    void Start()
    {
        // Read once, so a later resolution or orientation change leaves the swipe thresholds at
        // their start values.
        Sirina = Screen.width;
        Visina = Screen.height;
        mazisGa = false;

        pauza = true;

        // animacije receives a caller label string along with the idle request.
        animacije.PustiIdle("DnevnaSoba");
        // The object is optional; without it kom stays null and the calls that need it are
        // skipped.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    /// <summary>
    /// Called from OnEnable, so a size level saved to PlayerPrefs while the screen was hidden takes
    /// effect on the next enable.
    /// </summary>
    private void PodesiModelIKameru()
    {
        PodesiModel();
        PodesiKameruZaSobu();
    }

    private void PodesiModel()
    {
        // A missing key gives level 1. Levels 1 to 6 share one position and differ in scale and in
        // the anchor offsets; level 4, for example, uses ScaleVelikogPsaDnevnaSobaTeen together
        // with pozicijaUstaDnevnaSobaVeliki. Any other value leaves position, scale and anchors as
        // they were.
        int PozicionaScale = PlayerPrefs.GetInt("VelicinaPande", 1);

        if (PozicionaScale == 1)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDnevnaSobaBaby;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaBaby;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaBaby;
        }

        else if (PozicionaScale == 2)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDnevnaSobaTodller;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaTodller;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaTodller;
        }

        else if (PozicionaScale == 3)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaDnevnaSobaKid;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaKid;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaKid;
        }
        else if (PozicionaScale == 4)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaDnevnaSobaTeen;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaVeliki;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaTeen;
        }
        else if (PozicionaScale == 5)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaDnevnaSobaStudent;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaVelikiStudent;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaStudent;
        }
        else if (PozicionaScale == 6)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaDnevnaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaDnevnaSobaAdult;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaDnevnaSobaVelikiAdult;
            pozicijaGrudi.localPosition = PozicijePandePoSobama.pozicijaGrudiDnevnaSobaAdult;
        }
        // Runs for every level, including unknown ones, so the model always starts unrotated on
        // this screen.
        Velicina3DModela.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Uses Camera.main rather than the MainCamera field. Position, field of view and rotation are
    /// the same for every size level.
    /// </summary>
    private void PodesiKameruZaSobu()
    {
        Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereDnevnaSobaMaliPas;
        Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereDnevnaSobaMaliPas;
        Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereDnevnaSobaMaliPas;
    }

    private void OnEnable()
    {
        // Refreshes the level text first, before the other UI below is updated.
        levelKontroler.OsveziTekstULevelInfoDelu();

        // Makes sure streaming is off and HudCamera is back on before any HUD setup, in case the
        // screen was left during selfie mode.
        StopSelfieCam();
        // Clears the drag flags and shows MedaNaPodu and its shadow, because SacekajPaUgasiIgracku
        // hides the object after a catch.
        pratiIgracku = false;
        usaoUTopZonuZaSkakanje = false;
        MedaNaPodu.SetActive(true);
        SenkaMedaNaPodu.SetActive(true);

        // Hides the perceZaGolickanje object and resets tickle counters; if a tickle animation was
        // active, it also plays the exit animation.
        UgasiPerceZaGolickanje();
        gitara.SetActive(false);
        srce.SetActive(false);
        DressUpIzDnevne = false;
        OnemoguciKlik = false;
        RenderSettings.ambientLight = Color.white;
        PodesiModelIKameru();
        AktivnoDugmeZaSobu.SetActive(true);

        // LevelUpEkran.posleLevelUp is a one-shot flag, cleared here, so the level-up animation
        // replaces the usual entry animation exactly once.
        if (!LevelUpEkran.posleLevelUp)
        {
            PustiAnimacijuAkojeEnergijaSobePuna();
        }
        else
        {
            LevelUpEkran.posleLevelUp = false;
            animacije.LevelUpAnim();
        }

        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorDnevna();
        ProveriTrening();
        // Started by name, so it runs 0.05 s after enable rather than inside OnEnable itself.
        StartCoroutine("PodesiDugmice");

        // Runs once the ZavrsioTeretanu key exists while minigamesposletut is still absent.
        // minigamesposletut is not written here, so this repeats on every enable while it stays
        // absent.
        if (!PlayerPrefs.HasKey("minigamesposletut") && PlayerPrefs.HasKey("ZavrsioTeretanu"))
        {
            animacije.UgasiSlushanje();
            kontrolaProtokaKrozEkrane.UpaliBubble(10);
            UkljuciAnimacijuKonzolaGames();
        }

        // Without the ZavrsioTeretanu key the kovceg visibility is left as it already was.
        if (PlayerPrefs.HasKey("ZavrsioTeretanu"))
        {
            ProveriVideoZaKovceg();
        }

        StopCoroutine("UpaliMeduNaStartnojPozicijiSaDelayom");
        tutorijalDnevnaSoba.SendMessage("UpaliRukuMeda");
    }

    void UkljuciAnimacijuKonzolaGames()
    {
        for (int i = 0; i < animacijeKonzola.Length; i++)
        {
            animacijeKonzola[i].SetActive(true);
        }
    }

    IEnumerator PodesiDugmice()
    {
        // Waits 0.05 s, after which pozDugmica lays out the buttons.
        yield return new WaitForSeconds(0.05f);
        pozDugmica.PodesiDugmice();
    }

    private void OnDisable()
    {
        // Stops a pending share so the share screen is not opened after this screen has been left.
        StopCoroutine("UpaliShare");

        // A drag cut short by disabling would otherwise leave MedaNaPodu at the pointer with its
        // shadow hidden; this restores both.
        if (pratiIgracku)
        {
            pratiIgracku = false;
            MedaNaPodu.transform.position = pocetnaPozicijaMede;
            SenkaMedaNaPodu.SetActive(true);
        }
        // Unity's overloaded null check also covers a destroyed object, which matters during scene
        // teardown.
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
            {
                AktivnoDugmeZaSobu.SetActive(false);
            }
        }
        StopSelfieCam();
    }

    private void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        //Ako je trenutna energija u sobi 100 onda
        //da pustis novu animaciju. Ako nije 100 onda
        //da pustis Idle

        if (KontrolaAnimacija.PromenioOutfit)
        {
            KontrolaAnimacija.PromenioOutfit = false;
            animacije.PromenioOutfitAnim();
        }
        else if (KontrolaAnimacija.RadujeSeZbogPromeneDekora)
        {
            KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
            animacije.RadujeSeZbogPromeneDekoraAnim();
        }
        else if (energije.VratiEnergijuDnevna() == 100)
        {
            animacije.PustiIdle("promenaSobe");
        }
        else
        {
            animacije.PustiIdle("DnevnaSoba - Idle");
        }
    }

    private void UpaliPerceZaGolickanje()
    {
        // Assumes pocetnaPozicijaPerceta has already been captured; KlikNa2DObjekat does that just
        // before calling here.
        perceZaGolickanje.transform.position = pocetnaPozicijaPerceta;
        perceZaGolickanje.SetActive(true);
        perceAktivno = true;
    }

    private void UgasiPerceZaGolickanje()
    {
        perceZaGolickanje.SetActive(false);
        perceAktivno = false;
        uhvacenoPerce = false;
        vreme = 0;
        Vector3 prevPos = new Vector3(0, 0, 0);
        brzagolic = 0;

        // The exit animation plays only when the entry animation had started, so hiding an unused
        // object stays silent.
        if (aktivnaAnimGolicanjePercetom)
        {
            animacije.PustiOdlazakIzGolicanja();
        }

        aktivnaAnimGolicanjePercetom = false;

    }

    void PustiFunnyHeadPunchAnim()
    {
        animacije.FunnyHeadPunch();

    }

    // Update is called once per frame
    private void Update()
    {
        // The back key is handled before any pointer input in the same frame.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }

            // While this flag is set, Escape is ignored entirely, even though the earlier steps
            // have already run.
            if (SkriptaZAStanjeTakeASelfie.zabraniEscapeDoDrugogDelaAnima)
            {
                return;
            }

            // In selfie mode Escape leaves selfie mode and stops the camera instead of reaching
            // the exit path.
            if (SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie)
            {
                animacije.VratiSeIzSelfieModa();
                StopSelfieCam();
            }
            else if (!KontrolaDijaloga.aktivanDijalog)
            {
                Debug.Log("ugasi igricu iz Dnevne Sobe");
                // Only saves state through ZapamtiNaIzlazuIzIgre; nothing in this method ends the
                // app.
                energije.ZapamtiNaIzlazuIzIgre();
            }
        }
        // Checked before OnemoguciKlik and before the normal press path. The early return means a
        // press on this MainCamera collider is handled by nothing else in that frame.
        if (Input.GetMouseButtonDown(0) && RaycastFunct3DCamera(Input.mousePosition).Equals("Pistolj_sa_kontrolama"))
        {
            Debug.Log("-------------> Opali pistolj");
            animacije.OpaliPistolj();
            return;
        }
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            animacije.UgasiSlushanje();
            // Both raycast results are kept so the release can confirm it hit the same object.
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // A press anywhere except the tickle button or the object itself hides
            // perceZaGolickanje, which ends a tickle session.
            if (rez2dKamera != "GolickanjePercetomDugme" && rez2dKamera != "PerceZaGolickanje")
            {
                UgasiPerceZaGolickanje();
            }

            // An empty HUD hit hands the press to the body layer. Holds start only when not
            // bolestanJe, and each coroutine later decides between swipe, tap and hold; a press on
            // StomakKol, for example, is decided 0.3 s later.
            if (rez2dKamera == string.Empty)
            {
                Debug.Log(rez3dKamera);
                if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeStomaka");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
                {
                    Debug.Log("Poziva ProveriSwipeGlave");
                    StartCoroutine("ProveriSwipeGlave");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipePrazno");
                    drziPristisnuto = true;
                }
            }
            else if (rez2dKamera == "MedaNaPodu")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.StopCoroutine("Cekaj");
                    zvuci.PustiZvuk(96);
                    pratiIgracku = true;

                    avatarAnim.SetInteger("BrojAnimacije", 51);

                    pocetnaPozicijaMede = MedaNaPodu.transform.position;
                    SenkaMedaNaPodu.SetActive(false);
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }
            }
            else if (rez2dKamera == "PerceZaGolickanje" && !KontrolaEnergija.bolestanJe)
            {
                uhvacenoPerce = true;
            }

            else
            {
                // Any other HUD hit, including unknown names, gets its pressed-state animation,
                // which the release undoes through pom.
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            string rez3 = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;

            // A body-layer press, or any press in selfie mode, first closes whichever hold mode
            // began. Otherwise it counts as a click only when press and release hit the same
            // collider; pressing UvoLevoKol and releasing over empty space gives "UvoLevoKol"
            // versus an empty name, so no click.
            if (rez2dKamera == string.Empty || SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie)
            {
                if (PoceoStomak)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrsiSwipePrazno();
                }
                else if (pratiGlavom && !KontrolaEnergija.bolestanJe)
                {
                    pratiGlavom = false;
                    animacije.PustiIdle("PratioGlavom");
                }
                else if (rez3dKamera == rez3)
                {
                    KlikNa3DObjekat(rez3);
                }
            }
            else
            {
                // HUD clicks need the same object at press and release, so a user can slide off a
                // button to cancel it.
                if (rez2dKamera == rez2d)
                {
                    KlikNa2DObjekat(rez2d);
                }

                // Ending a drag here returns MedaNaPodu to its start position; a catch near the
                // chest is handled in Update instead.
                if (pratiIgracku && !KontrolaEnergija.bolestanJe)
                {
                    pratiIgracku = false;
                    animacije.PustiIdle("PratioIgracku");
                    ZavrsioPracenjeIgracke();
                }
                else if (uhvacenoPerce)
                {
                    UgasiPerceZaGolickanje();
                }
                // Undoes the pressed animation for the name stored at press time; the name passed
                // here is not used for it.
                AnimacijaDugmeta(rez2dKamera, 1);
            }

        }

        // While holding, head direction follows the pointer relative to pozicijaUsta. A pointer 3
        // world units right and 1.5 above the anchor sets PozicijaGlaveVodoravno to -2 and
        // PozicijaGlaveUspravno to 1.
        if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
        {
            Vector2 objekatPoz = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 mouseP = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            Vector2 misPoz = new Vector2(mouseP.x, mouseP.y);

            float razlikaSaPocetkom = misPoz.x - objekatPoz.x;
            float razlikaSaKrajemY = misPoz.y - objekatPoz.y;
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", razlikaSaPocetkom / (-1.5f));
            avatarAnim.SetFloat("PozicijaGlaveUspravno", razlikaSaKrajemY / 1.5f);
        }

        //-------------golicanje percetom----------------

        if (uhvacenoPerce)
        {
            Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
            // The object trails the pointer by -0.1 in x and +0.1 in y and keeps its original
            // depth.
            perceZaGolickanje.transform.position = new Vector3(pozicijaMisa.x - 0.1f, pozicijaMisa.y + 0.1f, pocetnaPozicijaPerceta.z);


            // Samples at most every 0.1 s, since vreme moves forward only when a sample inside the
            // window is taken.
            if (vreme < Time.time)
            {
                // A sample counts only inside a world window: x strictly between 99 and 102, y
                // above -4 and below the mouth anchor plus 1.7.
                if (pozicijaMisa.x > 99 && pozicijaMisa.x < 102 && pozicijaMisa.y > -4)
                {
                    if (pozicijaMisa.y < pozicijaUsta.position.y + 1.7f)
                    {
                        vreme = Time.time + 0.1f;

                        // Movement above 0.1 world units since the last sample counts as moving.
                        // Three moving samples in a row, for instance at 0.0, 0.1 and 0.2 s, take
                        // brzagolic from 0 to 2 and start the entry animation on the third; later
                        // moving samples cancel a pending stop.
                        if (Vector3.Magnitude(pozicijaMisa - prevPos) > 0.1f)
                        {
                            if (brzagolic > 1)
                            {
                                if (!aktivnaAnimGolicanjePercetom)
                                {
                                    aktivnaAnimGolicanjePercetom = true;
                                    PokreniUlaznuAnimacijuGolickanje();

                                }
                                else
                                {
                                    //ovde se gasi svaku sekundu ako je aktivna korutina i ne puste animacija se ne izgasi nikad! jel jel jel!
                                    korutinaStartovana = false;
                                    StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");
                                }
                            }
                            brzagolic++;
                        }
                        else
                        {


                            // A still sample resets the counter and starts the 0.8 s stop once;
                            // korutinaStartovana keeps it from restarting. Three new moving
                            // samples within those 0.8 s cancel it.
                            if (!korutinaStartovana)
                            {
                                brzagolic = 0;
                                StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
                            }
                        }
                        prevPos = pozicijaMisa;
                    }
                    else
                    {
                        // Leaving the window vertically counts like a still sample and starts the
                        // pending stop.
                        if (!korutinaStartovana)
                        {
                            brzagolic = 0;
                            StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
                        }
                    }
                }
                else
                {
                    // Leaving the window horizontally or below -4 is handled the same way.
                    if (!korutinaStartovana)
                    {
                        brzagolic = 0;
                        StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
                    }
                }
            }

        }

        //--------------------------------------------------
        else if (mazisGa)
        {
            // Same sampling scheme as the tickle branch, but with a window that starts at x 98 and
            // a movement threshold of only 0.01, and it uses ZaustaviAnimacijuGolickanje.
            Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));


            if (vreme < Time.time)
            {
                if (pozicijaMisa.x > 98 && pozicijaMisa.x < 102 && pozicijaMisa.y > -4)
                {
                    if (pozicijaMisa.y < pozicijaUsta.position.y + 1.7f)
                    {
                        vreme = Time.time + 0.1f;

                        if (Vector3.Magnitude(pozicijaMisa - prevPos) > 0.01f)
                        {
                            if (brzagolic > 1)
                            {
                                if (!aktivnaAnimMazenja)
                                {
                                    aktivnaAnimMazenja = true;
                                    PokreniUlaznuAnimacijuMazenje();

                                }
                                else
                                {
                                    //ovde se gasi svaku sekundu ako je aktivna korutina i ne puste animacija se ne izgasi nikad! jel jel jel!
                                    prekidAnimMazenja = false;
                                    StopCoroutine("ZaustaviAnimacijuGolickanje");
                                }
                            }
                            brzagolic++;
                        }
                        else
                        {
                            if (!prekidAnimMazenja)
                            {
                                brzagolic = 0;
                                StartCoroutine("ZaustaviAnimacijuGolickanje");
                            }
                        }
                        prevPos = pozicijaMisa;
                    }
                    else
                    {
                        if (!prekidAnimMazenja)
                        {
                            brzagolic = 0;
                            StartCoroutine("ZaustaviAnimacijuGolickanje");
                        }
                    }
                }
                else
                {
                    if (!prekidAnimMazenja)
                    {
                        brzagolic = 0;
                        StartCoroutine("ZaustaviAnimacijuGolickanje");
                    }
                }
            }
        }

        //--------------------------Kad je aktivna igracka da prati glavu

        else if (pratiIgracku)
        {

            // While dragging, head direction is measured from pozicijaGrudi instead of the mouth
            // anchor, with the same -1.5 and 1.5 divisors.
            Vector2 objekatPoz = new Vector2(pozicijaGrudi.position.x, pozicijaGrudi.position.y);
            Vector3 mouseP = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            Vector2 misPoz = new Vector2(mouseP.x, mouseP.y);

            float razlikaSaPocetkom = misPoz.x - objekatPoz.x;
            float razlikaSaKrajemY = misPoz.y - objekatPoz.y;
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", razlikaSaPocetkom / (-1.5f));
            avatarAnim.SetFloat("PozicijaGlaveUspravno", razlikaSaKrajemY / 1.5f);

            Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
            // MedaNaPodu trails the pointer by -0.2 in x and -0.5 in y and keeps its start depth.
            MedaNaPodu.transform.position = new Vector3(pozicijaMisa.x - 0.2f, pozicijaMisa.y - 0.5f, pocetnaPozicijaMede.z);



            //ovde treba da wice kada je igracka na odredjenoj poziciji iznad glave da skocui


            if (System.Math.Abs(razlikaSaPocetkom) < 0.5f && razlikaSaKrajemY > 2.5f)
            {
                if (!usaoUTopZonuZaSkakanje)
                {
                    usaoUTopZonuZaSkakanje = true;
                    StartCoroutine("CekajNaTopPoziciji");
                }
            }
            else
            {
                usaoUTopZonuZaSkakanje = false;
                StopCoroutine("CekajNaTopPoziciji");
            }

            // Within 0.35 of the chest anchor on both axes, the catch starts.
            // SacekajPaUgasiIgracku clears pratiIgracku at once, so this branch does not start it
            // again on later frames.
            if (System.Math.Abs(razlikaSaPocetkom) < 0.35f && System.Math.Abs(razlikaSaKrajemY) < 0.35f)
            {
                StartCoroutine("SacekajPaUgasiIgracku");
            }
        }
    }

    IEnumerator SacekajPaUgasiIgracku()
    {
        // Clearing the flag first stops Update from moving the object during the 0.3 s wait.
        zvuci.PustiZvuk(96);
        pratiIgracku = false;

        // The object snaps to 0.2 left of and 1 below the chest anchor while the catch animation
        // plays.
        MedaNaPodu.transform.position = new Vector3(pozicijaGrudi.position.x - 0.2f, pozicijaGrudi.position.y - 1f, pocetnaPozicijaMede.z);

        animacije.UhvatiMeduKadaSePriblizi();
        yield return new WaitForSeconds(0.3f);
        ZavrsioPracenjeIgracke();
        // Hidden after the catch; OnEnable or UpaliMeduNaStartnojPozicijiSaDelayom shows it again.
        MedaNaPodu.SetActive(false);
    }

    IEnumerator CekajNaTopPoziciji()
    {
        // Stopped by name from Update and ZavrsioPracenjeIgracke when the pointer leaves the zone
        // or the drag ends.
        yield return new WaitForSeconds(1.2f);
        animacije.SkaciNaTopPoziciji();
    }

    private void ZavrsioPracenjeIgracke()
    {
        // Stops a pending top-zone action so it cannot fire after the drag has ended.
        StopCoroutine("CekajNaTopPoziciji");
        MedaNaPodu.transform.position = pocetnaPozicijaMede;
        SenkaMedaNaPodu.SetActive(true);
    }

    public IEnumerator UpaliMeduNaStartnojPozicijiSaDelayom()
    {
        // Shows MedaNaPodu again at its start position after 2 s; OnEnable cancels it by name.
        yield return new WaitForSeconds(2f);
        MedaNaPodu.transform.position = pocetnaPozicijaMede;
        MedaNaPodu.SetActive(true);
        SenkaMedaNaPodu.SetActive(true);
    }

    private void UpaliMeduNaStartnojPoziciji()
    {
        StartCoroutine("UpaliMeduNaStartnojPozicijiSaDelayom");
    }

    private void ZavrsiSwipePrazno()
    {
        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;
        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
            }
        }
    }

    private void PokreniUlaznuAnimacijuGolickanje()
    {
        // Clears a pending stop before the entry animation, so a stop started moments earlier
        // cannot play the exit right after it.
        korutinaStartovana = false;
        StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");
        animacije.PustiDolazakGolicanje();
    }

    private IEnumerator ZaustaviAnimacijuGolickanjePercetom()
    {

        korutinaStartovana = true;
        // If no moving sample cancels it within 0.8 s, the tickle session ends.
        yield return new WaitForSeconds(0.8f);

        if (aktivnaAnimGolicanjePercetom)
        {
            animacije.PustiOdlazakIzGolicanja();
        }
        aktivnaAnimGolicanjePercetom = false;
        korutinaStartovana = false;



        // Sound 52 is stopped whether or not an exit animation played.
        zvuci.ZaustaviJedanZvuk(52);

    }

    IEnumerator ProveriSwipePrazno()
    {
        // Decides once, 0.3 s after a press on empty space.
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;
        // A vertical move beyond a tenth of Visina wins first; on a 1920-pixel-high screen that is
        // more than 192 px. swipeNagore picks animation 53 or 52.
        if (IspitivanjeVertikalnogSvajpa())
        {
            if (swipeNagore == true)
            {
                animacije.ZaustaviCekanje(0);
                animacije.UgasiSlushanje();
                animacije.PustiAnimacijuBre(53);
            }
            else
            {
                animacije.ZaustaviCekanje(0);
                animacije.UgasiSlushanje();
                animacije.PustiAnimacijuBre(52);
            }
            yield break;
        }
        else if (IspitivanjeSvajpa())
        {
            ZavrsiSwipePrazno();
        }
        else if (drziPristisnuto)
        {
            animacije.ZaustaviCekanje(0);
            pratiGlavom = true;
            if (KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe ||
                KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe)
            {
                avatarAnim.SetInteger("BrojAnimacije", 11);
            }
            else
            {
                avatarAnim.SetInteger("BrojAnimacije", 71);
            }
            Debug.Log("Drzi Pritisnuto na Prazno");
        }

        else
        {
            // A press released within 0.3 s without a swipe plays a sound instead.
            UpaliZvuk();
        }
        Debug.Log("ProveriSwipePrazno");
    }

    IEnumerator ProveriSwipeStomaka()
    {
        // This first sample at 0.1 s only feeds the log output; the decision uses the second
        // sample at 0.3 s.
        yield return new WaitForSeconds(0.1f);
        PozicijaMisKrajnja = Input.mousePosition;

        var yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
        var yAbsDiffrence = Mathf.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
        var xDiffrence = Mathf.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);


        Debug.Log("Screen height  ----> " + Visina);
        Debug.Log("Screen width  ----> " + Sirina);
        Debug.Log("Difference x ----> " + xDiffrence);
        Debug.Log("Difference y ----> " + yDiffrence);

        yield return new WaitForSeconds(0.2f);

        PozicijaMisKrajnja = Input.mousePosition;
        // A swipe does nothing here. A hold that lasts 0.3 s starts stroking unless umoranJe is
        // set. A short tap leaves the click to the release path, where KlikNaStomak plays.
        if (IspitivanjeSvajpa())
        {
        }
        else if (drziPristisnuto && !KontrolaEnergija.umoranJe)
        {
            PoceoStomakGolicanje();
        }
    }

    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.1f);
        // Decides once, 0.1 s after a press on the head, so head gestures are judged faster than
        // belly gestures.
        PozicijaMisKrajnja = Input.mousePosition;


        var yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
        var yAbsDiffrence = Mathf.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
        var xDiffrence = Mathf.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

        PozicijaMisKrajnja = Input.mousePosition;

        // A horizontal move beyond a fifth of Sirina either way plays KlikNaGlavu. A move that
        // passes only the vertical part of IspitivanjeSvajpa matches neither branch and does
        // nothing.
        if (IspitivanjeSvajpa())
        {
            Debug.Log("Ispitivanje swipe-a");
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe SAMAR LEVO");
                animacije.KlikNaGlavu();
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                Debug.Log("Swipe SAMAR DESNO");
                animacije.KlikNaGlavu();
            }
        }
        else if (!drziPristisnuto)
        {
            Debug.Log("Udarac u Glavu");
            animacije.KlikNaGlavu();
            StopCoroutine("ProveriSwipeGlave");
        }
        else
        {
            Debug.Log("Prolazi ovdeeee");
            // A held head press starts the same stroking mode as the belly.
            if (drziPristisnuto && !KontrolaEnergija.umoranJe)
            {
                PoceoStomakGolicanje();
            }
        }
    }

    IEnumerator ZaustaviAnimacijuGolickanje()
    {
        // Blocks Update from starting this again while it waits 0.8 s.
        prekidAnimMazenja = true;
        yield return new WaitForSeconds(0.8f);
        // KrajAnimacijaMazenje runs only if the stroking entry animation had started.
        if (aktivnaAnimMazenja)
        {
            KrajAnimacijaMazenje();
        }
        aktivnaAnimMazenja = false;
        prekidAnimMazenja = false;
    }

    private void PokreniUlaznuAnimacijuMazenje()
    {
        animacije.PoceoGolicanje();
    }

    private void KrajAnimacijaMazenje()
    {
        animacije.PrekidGolicanja();
    }

    private void PoceoStomakGolicanje()
    {
        // mazisGa turns on the stroking branch of Update, and PoceoStomak makes the next release
        // call ZavrsiStomakGolicanje.
        mazisGa = true;
        Debug.Log("Poceo stomak ili glava mazenje");
        PoceoStomak = true;
        animacije.ResetujVremePocetakMazenja();
    }

    private void ZavrsiStomakGolicanje()
    {
        aktivnaAnimMazenja = false;
        energije.PrestaniSrce();
        // Resetting vreme lets the next stroking session sample right away.
        vreme = 0;
        mazisGa = false;
        Debug.Log("Zavrshio stomak ili glava mazenje");
        PoceoStomak = false;
        animacije.ZavrshioGolicanje();
    }

    /// <summary>
    /// Ends stroking without waiting for a release. Unlike ZavrsiStomakGolicanje, it does not call
    /// PrestaniSrce and leaves aktivnaAnimMazenja and vreme unchanged.
    /// </summary>
    public void PrekiniMazenjeZbogLevelUp()
    {
        mazisGa = false;
        Debug.Log("Zavrshio stomak PREDE zbog level up");
        PoceoStomak = false;
        animacije.PrekiniMazenjeZbogLevelUp();
    }

    IEnumerator uhvatiSlikuSelfieNaKlikDugmeta()
    {
        // The 0.2 s delay lets selfieFlash show before the capture.
        yield return new WaitForSeconds(0.2f);
        UhvatiSelfieSliku();
        // ShareSlikeEkran.posleSelfija is set right after the capture returns, before the share
        // coroutine it starts has run.
        ShareSlikeEkran.posleSelfija = true;

        if (GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().UhvatiSelfi();
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("KlikNaSelfieDugme");
        }
    }

    private void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);

        // In selfie mode only the selfie camera button collider acts; every other name is logged
        // and ignored.
        if (SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie)
        {
            if (imeObjekta.Equals("SelfieCameraButtonCollider"))
            {
                selfieFlash.SetActive(true);
                zvuci.PustiZvuk(76);
                StartCoroutine("uhvatiSlikuSelfieNaKlikDugmeta");
            }

            Debug.Log("Upaljen selfie mod");
            return;
        }
        else
        {
            // KontrolaAnimacija.zabranaKlika blocks every body and prop click below.
            if (!KontrolaAnimacija.zabranaKlika)
            {
                if (imeObjekta == "RepKol" && !KontrolaEnergija.bolestanJe)
                {
                    // A tail x of exactly 0 counts as left.
                    if (KuceRep.position.x > 0)
                    {
                        animacije.KlikNaRepDesno();
                    }
                    else
                    {
                        animacije.KlikNaRepLevo();
                    }
                }
                else if (imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe)
                {
                    // Suppressed while a hold is active, so ending a belly hold does not also play
                    // the tap animation.
                    if (!drziPristisnuto)
                    {
                        animacije.KlikNaStomak();
                    }
                }
                else if (imeObjekta == "UvoLevoKol" && !KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaLevoUvo();
                }
                else if (imeObjekta == "UvoDesnoKol" && !KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaDesnoUvo();
                }
                else if (imeObjekta == "NogaDesnaKol" && !KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaDesnuNogu();
                }
                else if (imeObjekta == "NogaLevaKol" && !KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaLevuNogu();
                }
                else if (imeObjekta == "Kapa_5_Propeler" && !KontrolaEnergija.bolestanJe)
                {
                    animacije.PropelerKapaAnimacija();
                }


                else if (imeObjekta.Contains("GameKonzola"))
                {
                    zvuci.PustiZvuk(0);
                    kontrolaProtokaKrozEkrane.UpaliMiniGames();
                }

                else if (imeObjekta.Contains("Platno"))
                {
                    zvuci.PustiZvuk(0);

                    if (KontrolaEnergija.bolestanJe)
                    {
                        kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                    }
                    else if (KontrolaEnergija.umoranJe)
                    {
                        kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                    }
                    else
                    {
                        Debug.Log("Ucitaj bojanke!!!!!!");
                        kontrolaProtokaKrozEkrane.UpaliBojanke();
                    }
                }

            }
        }
    }

    public void UhvatiSelfieSliku()
    {
        Debug.Log("UhvatiSelfieSliku");

        Debug.Log("Uhvati selfie sliku");

        // Leaves selfie mode and stops the camera before reading rt.
        animacije.VratiSeIzSelfieModa();
        StopSelfieCam();

        // ReadPixels reads from RenderTexture.active, so rt is made active first and the active
        // target is cleared afterwards.
        RenderTexture.active = rt;
        Texture2D texForSS = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);

        texForSS.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        texForSS.Apply(false);

        RenderTexture.active = null;

        byte[] bytes = texForSS.EncodeToPNG();

        // The file number continues from the counter stored in PlayerPrefs. A missing key starts
        // from 0, so the first candidate is 1.
        int brojka = 0;


        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");

        }
        else
        {
            brojka = 0;
        }

        brojka++;

        SlikanaSlika1.mainTexture = texForSS;

        // Skips numbers whose file already exists. With a stored 4 and an existing Photo05.png,
        // this writes Photo06.png and stores 6. The digit string is appended after a literal 0, so
        // 12 gives Photo012.png.
        while (System.IO.File.Exists(Application.persistentDataPath +
                                     "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png"))
        {

            brojka++;
        }

        PlayerPrefs.SetInt("brojka", brojka);

        string nedj = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + brojka.ToString() + ".png";
        Debug.Log(nedj + " Brojka: " + brojka);

        // File.WriteAllBytes does not create directories, so the subfolder must already exist
        // under persistentDataPath, or this throws.
        System.IO.File.WriteAllBytes(nedj,
                                     bytes);

        // Started by name with the path as argument, so OnDisable can stop it by that name.
        StartCoroutine("UpaliShare", nedj);
    }

    IEnumerator UpaliShare(string putanja)
    {
        // After 2 s the share screen opens only if the file is found, and OsveziGaleriju receives
        // the path.
        yield return new WaitForSeconds(2f);


        if (System.IO.File.Exists(putanja))
        {
            slikaj.PodesiScaleSlike();
            kontrolaProtokaKrozEkrane.UpaliShare();
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanja);
            }
        }
        else
        {
            Debug.Log("--->Problem taking picture");
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // In selfie mode every HUD click is ignored, so even the room buttons do nothing.
        if (SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie)
        {
            return;
        }

        // Two passes: the first picks the click sound per name, where MedaNaPodu stays silent and
        // any other name plays sound 0; the second runs the action.
        if (imeObjekta == "GolickanjePercetomDugme")
        {
            zvuci.PustiZvuk(51);
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            zvuci.PustiZvuk(76);
        }
        else if (imeObjekta == "MedaNaPodu")
        {

        }
        else
        {
            zvuci.PustiZvuk(0);
        }


        if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
        }

        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSettings();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliMiniGames();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            // Set just before the screen switch, so the dress-up screen can read where it was
            // opened from.
            DressUpIzDnevne = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            animacije.UgasiSlushanje();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }
        else if (imeObjekta == "BuyShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "TakeASelfieDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                animacije.UgasiSlushanje();
                // rt is 1024 high with a width that follows the screen aspect. A 1080×1920 screen
                // gives (int)(1080 / 1920 × 1024) = 576. Create applies the new size.
                rt.height = 1024;
                rt.width = (int)(Screen.width * 1f / Screen.height * 1024f);
                rt.height = 1024;
                rt.width = (int)(Screen.width * 1f / Screen.height * 1024f);
                rt.Create();
                Debug.Log("setuje velicinu rt");

                int scaleUAplikaciji = 1;
                // The preview parent is 0.9 high and 0.9 × aspect wide, so 1080×1920 gives a scale
                // of 0.50625 by 0.9.
                float odnosEkrana = (float)(Screen.width * 1f / Screen.height);

                float pomScaleY = scaleUAplikaciji * 0.9f;
                float pomX = pomScaleY * odnosEkrana;

                priviewSelfieParrent.transform.localScale = new Vector3(pomX, pomScaleY, 1);

                animacije.TakeASelfie();
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        else if (imeObjekta == "KlavirSobaDugme")
        {
            animacije.UgasiSlushanje();
        }
        else if (imeObjekta == "GolickanjePercetomDugme")
        {
            animacije.UgasiSlushanje();
            animacije.PustiIdle("klik na dugme");
            // Captures the object's scene position on the first click, before the object is first
            // shown.
            if (pocetnaPozicijaPerceta.x > 9999)
            {
                pocetnaPozicijaPerceta = perceZaGolickanje.transform.position;
            }

            // The same button toggles the object: it shows it, or hides it and ends any tickle
            // session.
            if (!perceAktivno)
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    UpaliPerceZaGolickanje();
                    tutorijalDnevnaSoba.SendMessage("UpaliRukuPerce");
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }
            }
            else
            {
                UgasiPerceZaGolickanje();
            }
        }
        else if (imeObjekta == "FunnyHeadPunchDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                animacije.UgasiSlushanje();
                tutorijalDnevnaSoba.SendMessage("UpaliRukuPistolj");
                PustiFunnyHeadPunchAnim();
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        else if (imeObjekta == "Lajanje")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                animacije.UgasiSlushanje();
                animacije.Lajanje();
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        else if (imeObjekta == "KovcegCeoDugme")
        {
            animacije.PustiIdle("everyPlayRecord");

            // When neither kovceg1 nor kovceg2 is active, nothing is logged, but the dialog still
            // opens.
            if (kovceg1.activeInHierarchy)
            {
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("KlikNaKovceg");
                }
            }
            else if (kovceg2.activeInHierarchy)
            {
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("KlikNaPoklon");
                }
            }

            kontrolaProtokaKrozEkrane.UpaliWatchVideoDijalog();
        }
        else if (imeObjekta == "DiscountDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
        }
    }

    private void UpaliZvuk()
    {
        int pom = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);

        // Also blocks the listening state through animacije after playing sound 14.
        zvuci.PustiZvuk(14);

        animacije.BlokirajSlusanjeZbogZvuka();

        animacije.UgasiSlushanje();
    }

    private void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    void OnApplicationPause(bool arg)
    {
        // Ignored until Start has run. Only the resume case (arg false) acts, and it rechecks
        // kovceg visibility.
        if (pauza)
        {
            if (arg)
            {

            }
            if (!arg)
            {
                if (PlayerPrefs.HasKey("ZavrsioTeretanu"))
                {
                    ProveriVideoZaKovceg();
                }
            }
        }
    }

    private void ProveriVideoZaKovceg()
    {
        int brOdg = PlayerPrefs.GetInt("brojOdgledanihVidea", 0);
        Debug.Log("******** Broj odgledanih videa po sesiji: " + brOdg);
        // Fewer than two stored views start the polling; otherwise kovceg is hidden right away.
        if (brOdg < 2)
        {
            StartCoroutine("ProveriZaKovceg");
        }
        else
        {
            kovceg.SetActive(false);
        }
    }

    IEnumerator ProveriZaKovceg()
    {
        // Three rounds, each asking Komunikacija and then reading the static
        // Komunikacija.imaVideoReklame 1 s later. The checks fall at about 2, 5 and 8 s. If the
        // object is missing, the flag is read anyway.
        yield return new WaitForSeconds(1f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else
            {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }

        // A later round can show or hide kovceg again, so the last answer received decides.
        yield return new WaitForSeconds(2f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else
            {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }

        yield return new WaitForSeconds(2f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
        }
        yield return new WaitForSeconds(1f);
        if (Komunikacija.imaVideoReklame)
        {
            kovceg.SetActive(true);
            if (PlayerPrefs.HasKey("IzborKovcega"))
            {
                kovceg1.SetActive(true);
                kovceg2.SetActive(false);
            }
            else
            {
                kovceg1.SetActive(false);
                kovceg2.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }
    }

    public void ProveriBrojPrikazanihKovcega()
    {
        int brOdg = PlayerPrefs.GetInt("brojOdgledanihVidea", 0);

        // For integers, above 1 is the complement of the below-2 test in ProveriVideoZaKovceg, so
        // polling stops at exactly the count where it would not have started.
        if (brOdg > 1)
        {
            StopCoroutine("ProveriZaKovceg");
            kovceg.SetActive(false);
        }

    }

    public void PodesiNotifikacijeNovihStvariDressUp()
    {
        // Child index 1 must carry a TextMesh. The count method is called twice, once to test and
        // once to display.
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0)
        {
            notifDresUp.SetActive(true);
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text =
        pozPandePoSobama.VratiNoveStvariDressUp().ToString();
        }
        else
        {
            notifDresUp.SetActive(false);
        }
    }

    private void PodesiNotifikacijeNovihStvariDecorDnevna()
    {
        // Same layout rule as the dress-up badge: the number goes into the TextMesh on child 1.
        if (pozPandePoSobama.VratiNoveStvariDecorDnevna() > 0)
        {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text =
        pozPandePoSobama.VratiNoveStvariDecorDnevna().ToString();
        }
        else
        {
            notifDecor.SetActive(false);
        }
    }

    private void ProveriTrening()
    {
    }

    //-------------------------------------------------------
    //-----------------update za swipe and drag --------------

    private bool IspitivanjeSvajpa()
    {
        // Both axes use a fifth of Sirina, with strict comparisons. On a 1080-pixel-wide screen a
        // move of more than 216 px in x or y counts, and exactly 216 does not.
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
            return true;
        }
        if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            return true;
        }
        return false;

    }

    private bool IspitivanjeVertikalnogSvajpa()
    {
        // Uses a tenth of Visina, so on portrait screens it triggers on shorter moves than
        // IspitivanjeSvajpa.
        if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina / 10)
        {
            swipeNagore = true;
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Visina / 10)
        {
            swipeNagore = false;
            return true;
        }
        return false;
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Remembers the name, so the release clears the pressed state on the same object even
            // if the pointer has moved.
            pom = arg;
            // GameObject.Find only finds active objects. An object deactivated between press and
            // release keeps its pressed state.
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        // Both raycasts are capped at 30 units and return the hit transform's name. Every handler
        // in this file matches on those names, so renaming an object in the scene breaks its
        // handler.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (4.71f));
        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * (4.71f));
        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;

        return string.Empty;
    }

    //--------------------------------------Kamera-------

    private void InitializeFronOrBackCam()
    {
        WebCamDevice[] devices = WebCamTexture.devices;


        // With zero or one device the index is 0, otherwise 1.
        if (devices.Length < 2)
        {
            red_brojKamere = 0;
        }
        else
        {
            red_brojKamere = 1;
        }
    }

    public void StartSelfieCam()
    {
        selfieFlash.SetActive(false);

        // Shows the loader and selfie screen and hides HudCamera before the device is opened;
        // StartCamera hides the loader again.
        KameraLoader.SetActive(true);
        selfieModeScreen.SetActive(true);
        HudCamera.gameObject.SetActive(false);
        InitializeFronOrBackCam();
        StartCoroutine("StartCamera");
    }

    public void StopSelfieCam()
    {
        // A TeksturaKamera that was never created is skipped, so this can run from OnEnable and
        // OnDisable at any time.
        if (TeksturaKamera != null)
        {
            TeksturaKamera.Stop();

        }
        KameraAktivna = false;
        if (selfieModeScreen != null)
        {
            selfieModeScreen.SetActive(false);

        }
        HudCamera.gameObject.SetActive(true);
        // Stops a camera start that is still pending, so it cannot turn streaming back on after
        // the stop.
        StopCoroutine("StartCamera");
    }

    /// <summary>
    /// Runs after StartSelfieCam hides the HUD camera. Any exception while opening the device is
    /// logged and ends the coroutine.
    /// </summary>
    IEnumerator StartCamera()
    {

        // Frees unused assets and waits 0.2 s before the camera texture is allocated.
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(0.2f);

        SlikaPrava.SetActive(false);

        WebCamDevice[] devices = WebCamTexture.devices;

        try
        {


            Debug.Log("****************************************");
            if (WebCamTexture.devices != null)
            {
                // With no devices, indexing here throws; the catch hides the loader and ends the
                // coroutine.
                deviceName = devices[red_brojKamere].name;

            }

            TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);

            Debug.Log("****************333333********************");
            TeksturaKamera.Play();

            Debug.Log("****************5555555********************");
            KameraAktivna = true;
            Slika.mainTexture = TeksturaKamera;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
            KameraLoader.SetActive(false);
            yield break;
        }

        // Waits until the camera reports a real frame size; before the first frame arrives a
        // WebCamTexture commonly reports a tiny placeholder size, so ratios computed earlier would
        // be wrong.
        while (TeksturaKamera.height < 50)
        {
            Debug.Log("****************7777777********************");
            yield return null;
            yield return null;
        }

        bool rotiranaSlika = false;
        float odnosKamere;

        // At 90 or 270 degrees width and height swap on screen, so odnosKamere is displayed height
        // over width in both cases. For example, 1280×720 at 90 degrees gives 1.778.
        if ((TeksturaKamera.videoRotationAngle == 90) || (TeksturaKamera.videoRotationAngle == 270))
        {
            rotiranaSlika = true;
            odnosKamere = ((float)TeksturaKamera.width / TeksturaKamera.height);
        }
        else
        {
            rotiranaSlika = false;
            odnosKamere = ((float)TeksturaKamera.height / TeksturaKamera.width);
        }

        // Screen aspect as height over width; 1080×1920 gives 1.778.
        float odnosEkrana = ((float)Screen.height / Screen.width);

        Debug.Log(" odnosEkrana " + odnosEkrana);
        Debug.Log(" odnosKamere " + odnosKamere);

        float pomY, pomX;

        // When the screen is taller than the frame, y is fixed at 10 and x follows the frame
        // aspect. Unrotated 1280×720 on 1080×1920 gives 1.778 > 0.5625, so pomY is 10 and pomX is
        // 10 × 720 / 1280 = 5.625.
        if (odnosEkrana > odnosKamere)
        {
            Debug.Log(" odnosEkrana>odnosKamere YFIX");
            pomY = 10;
            if (rotiranaSlika)
            {
                pomX = pomY * TeksturaKamera.width / TeksturaKamera.height; Debug.Log("Rotirana slika " + pomX);
            }
            else
            {
                pomX = pomY * TeksturaKamera.height / TeksturaKamera.width; Debug.Log("Nije Rotirana slika " + pomX);
            }
        }
        else
        {
            Debug.Log(" odnosEkrana<odnosKamere XFIX");
            // Otherwise x is fixed at 10 × screen height / width, and y follows the frame aspect.
            pomX = 10f * Screen.height / Screen.width;

            if (rotiranaSlika)
            {
                pomY = pomX * (TeksturaKamera.height) / TeksturaKamera.width; Debug.Log("Rotirana slika " + pomY);
            }
            else
            {
                pomY = pomX * (TeksturaKamera.width) / TeksturaKamera.height; Debug.Log("NIJE Rotirana slika " + pomY);
            }
        }
        SlikaPrava.SetActive(true);
        KameraLoader.SetActive(false); Debug.Log(TeksturaKamera.videoRotationAngle);

        // Rear and front devices get the same rotation; only the sign pattern of the scale
        // differs, by device side and by rotation.
        if (devices[red_brojKamere].isFrontFacing == false)
        {
            SlikaPrava.transform.localRotation = Quaternion.Euler(SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);

            if (rotiranaSlika)
            {
                SlikaPrava.transform.localScale = new Vector3(pomX, pomY, 1);
            }
            else
            {
                SlikaPrava.transform.localScale = new Vector3(-pomX, -pomY, 1);
            }
            Debug.Log("Zadnja Kamera " + pomX + " " + (-pomY));

            Debug.Log("SlikaPrava " + SlikaPrava.transform.localScale);
        }
        else
        {
            Debug.Log("Prednja Kamera");
            SlikaPrava.transform.localRotation = Quaternion.Euler(SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);

            if (rotiranaSlika)
            {
                SlikaPrava.transform.localScale = new Vector3(pomX, -pomY, 1);
            }
            else
            {
                SlikaPrava.transform.localScale = new Vector3(-pomX, pomY, 1);
            }

            Debug.Log("Prednja Kamera " + pomX + " " + pomY);
            Debug.Log("SlikaPrava " + SlikaPrava.transform.localScale);

        }
    }

}
