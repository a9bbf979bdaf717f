/*
 * Runs the bedroom screen. OnEnable places the 3D model and main camera by the saved size level,
 * restores the sleep state that Awake read from PlayerPrefs into the static spavaAvatar, and loads
 * the potion counts. Each frame, Update raycasts the pointer through the HUD camera and the main
 * camera. HUD hits become button clicks on release, and scene hits become head swipes, ear or lamp
 * clicks, empty-space swipes or hold-to-follow. The lamp starts Zaspi, which dims the light, sets
 * spavaAvatar and saves "OstavljenDaSpava" as "da". The waking paths clear both.
 */
using UnityEngine;
using System.Collections;using System;

public class SpavacaSoba : MonoBehaviour {
	
	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
    public Transform Velicina3DModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
    public DugmiciSredina pozDugmica;
    [HideInInspector]
    private Komunikacija kom;
    public GameObject AktivnoDugmeZaSobu;
    public GameObject zvezdiceSpavanje;
	/// <summary>
	/// Names of the objects under the pointer at press time, kept until release. An empty string
	/// means no hit, which Update treats as the 3D scene or empty space.
	/// </summary>
	string rez2dKamera, rez3dKamera;	//za proveru raycast-a
	bool PoceoSwipePrazno;
	/// <summary>
	/// True while Zaspi runs, so presses on the head and scene releases are ignored until the sleep
	/// animation has started looping.
	/// </summary>
	bool OnemoguciKlik;
	/// <summary>
	/// Tracks whether the room is dimmed. KlikNaLampu branches on it to decide between switching
	/// the light off and switching it back on.
	/// </summary>
	bool UgasenoSvetlo;
	Vector3 PozicijaMisPocetna;	//za proveru swipe-a
	Vector3 PozicijaMisKrajnja;
	Vector3 PozicijaKlika;
	/// <summary>
	/// Screen width in pixels, cached in Start. A fifth of it is the swipe threshold, for example
	/// 200 pixels on a 1000-pixel-wide screen.
	/// </summary>
	float Sirina;
	/// <summary>
	/// True from a press on the head or on empty space until release. While it is set, Update
	/// steers the head toward the pointer.
	/// </summary>
	bool drziPristisnuto;
    public static bool FriziderIzSpavaceSobe = false;
    /// <summary>
    /// Static, so the sleep state survives this screen being disabled. Awake seeds it from the
    /// saved "OstavljenDaSpava" string.
    /// </summary>
    public static bool spavaAvatar = false;
    public TextMesh potionDugmeText;
    public static bool DressUpIzSpavace = false;
    public GameObject notifDresUp;
    public GameObject notifDecor;
    /// <summary>
    /// Set when a press on empty space is still held after the swipe check. The next release then
    /// plays the "PratioGlavom" idle instead of a click.
    /// </summary>
    bool pratiGlavom;
    public Animator avatarAnim;
    public Transform pozicijaUsta;
    /// <summary>
    /// Four counts stored under "kolicinaNamirnicaPotions". This class reads and changes only index
    /// 2.
    /// </summary>
    int[] kolicinaNamirnicaPotions = new int[4];
    /// <summary>
    /// Name of the last pressed button, so the release clears the same Animator's flag even if the
    /// pointer has moved off it.
    /// </summary>
    string pom = string.Empty;
    bool pauza = false;
    public PozicijePandePoSobama pozPandePoSobama;

    //POZICIJE PANDE I KAMERE
    void PodesiModelIKameru()
    {
        PodesiModel();
        PodesiKameruZaSobu();
    }

    /// <summary>
    /// Reads "VelicinaPande" (default 1). Levels 1-3 use the small-dog position and levels 4-6 the
    /// large one. A stored value outside 1-6 leaves position, scale and mouth offset unchanged, but
    /// the rotation is still applied.
    /// </summary>
    void PodesiModel()
    {
        if (PlayerPrefs.GetInt("VelicinaPande", 1) == 1)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaSpavacaSobaBaby;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaBaby;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 2)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaSpavacaSobaTodller;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaTodller;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 3)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaSpavacaSobaKid;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 4)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaSpavacaSobaTeen;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 5)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaSpavacaSobaStudent;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 6)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaSpavacaSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaSpavacaSobaAdult;
            pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaSpavacaSobaKid;
        }
        Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotacijaMalogPsaSpavacaSoba;
    }

    /// <summary>
    /// Uses Camera.main rather than the MainCamera field, so whichever camera is tagged main is
    /// moved.
    /// </summary>
    void PodesiKameruZaSobu()
    {
        Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereSpavacaSobaMaliPas;
        Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereSpavacaSobaMaliPas;
        Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereSpavacaSobaMaliPas;
    }

    /// <summary>
    /// The model is placed before ProveriSpavanje picks an animation, and the counts are loaded
    /// before PodesiBrojPotiona sets the button text.
    /// </summary>
    void OnEnable() {
        PodesiModelIKameru();
        DressUpIzSpavace = false;
        OnemoguciKlik = false;
		UgasenoSvetlo = false;
        AktivnoDugmeZaSobu.SetActive(true);
		ProveriSpavanje();
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        PodesiBrojPotiona();
        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorSpavaca();
        // Records the first bedroom visit made while the avatar is tired; the key is written only
        // once.
        if (!PlayerPrefs.HasKey("prviputspavaca") && KontrolaEnergija.umoranJe)
            PlayerPrefs.SetString("prviputspavaca", "sss");
        // Started by name. Button positions are applied 0.05 s later rather than in this frame.
        StartCoroutine("PodesiDugmice");
    }

    IEnumerator PodesiDugmice()
    {
        yield return new WaitForSeconds(0.05f);
        pozDugmica.PodesiDugmice();
    }

    /// <summary>
    /// Restores full light and stops both sleep coroutines, so a pending SpavaLoop or
    /// self-switch-off cannot fire after leaving. spavaAvatar and the saved string are kept, so a
    /// sleeping avatar is still asleep on return.
    /// </summary>
    void OnDisable(){
        RenderSettings.ambientLight = Color.white;
        zvezdiceSpavanje.SetActive(false);
        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        PlayerPrefs.Save();
        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
	}

	/// <summary>
	/// Runs before the first OnEnable, so ProveriSpavanje sees the saved state. Any value other
	/// than "da", including a missing key, means awake.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
			spavaAvatar = true;
		} else
			spavaAvatar = false;
	}

    void Start()
    {
        // Cached once, so a later resolution change is not reflected in the swipe threshold.
        Sirina = Screen.width;
        pauza = true;
	}

	/// <summary>
	/// A sleeping avatar gets dim light and stars. If energy has reached 100 it wakes with
	/// NaspavaoSe, otherwise it keeps looping. An awake avatar with no pending level-up gets full
	/// light and an idle. Otherwise the level-up flag is consumed and its animation is played.
	/// </summary>
	void ProveriSpavanje(){
		if (spavaAvatar == true) {
			if (energije.VratiEnergijuSpavaca () >= 100) {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;
				UgasenoSvetlo = true;
				animacije.NaspavaoSe (); 
			} else {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				animacije.SpavaLoop ();
			}
			zvezdiceSpavanje.SetActive (true);
		} else if (!LevelUpEkran.posleLevelUp) {
			zvezdiceSpavanje.SetActive (false);
			RenderSettings.ambientLight = Color.white;
			PustiAnimacijuAkojeEnergijaSobePuna ();
		} else {
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim ();
		}
	}

	void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		// Only exactly 100 plays "promenaSobe". Any other value plays the room idle and shows
		// bubble 1 when pishkiMuSe is set.
		if (energije.VratiEnergijuSpavaca () == 100)
			animacije.PustiIdle ("promenaSobe");
		else{
			animacije.PustiIdle ("SpavacaSoba - Idle");
			if(KontrolaEnergija.pishkiMuSe)
				kontrolaProtokaKrozEkrane.UpaliBubble (1);
		}
	}

	public void PodesiPosleVidea(){
		PodesiBrojPotiona ();
	}

	/// <summary>
	/// Re-reads the counts from PlayerPrefs so that changes saved before PodesiPosleVidea is called
	/// are shown, then writes the same array back.
	/// </summary>
	void PodesiBrojPotiona(){
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        potionDugmeText.text = kolicinaNamirnicaPotions [2].ToString();
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	void Update() {
		// Back key: closes the Chartboost overlay when it is flagged. Otherwise, if no dialog is
		// open, energy is stored through ZapamtiNaIzlazuIzIgre.
		if (Input.GetKeyUp (KeyCode.Escape)) { 
			// ako je back button
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else if (!KontrolaDijaloga.aktivanDijalog) {
				Debug.Log("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre ();
			}
		}

        if (Input.GetMouseButtonDown(0))
        {
            // Any press cancels a pending ZaspiSam. A HUD hit takes priority over whatever the
            // main camera hits.
            StopCoroutine("ZaspiSam");
			animacije.UgasiSlushanje ();
			PozicijaMisPocetna = Input.mousePosition;	//POCETNA pozicija MIS pre proveravanja Swipe-a
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			if (rez2dKamera == string.Empty){		//ako je NE 2D kamera
				// The head reacts only when clicks are not blocked and the avatar is not sick.
				// Empty space also requires not sick.
				if (rez3dKamera == "GlavaKol" && !OnemoguciKlik && !KontrolaEnergija.bolestanJe) {		//na telo
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				} else if (rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe) {		//prazno
					StartCoroutine ("ProveriSwipePrazno");
					drziPristisnuto = true;
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp(0)){
			PozicijaMisKrajnja = Input.mousePosition;    // Za proveru Swipe-a da se zavrsi
			string rez2dKameraMisDiglao = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraMisDiglao = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;
			// A press that began in the scene ends as a swipe, the end of head-follow, or a click
			// only when press and release hit the same collider. A HUD press clicks only if it is
			// released on the same button.
			if (rez2dKamera == string.Empty && !OnemoguciKlik) {
				if (PoceoSwipePrazno) {
					ZavrshiSwipePrazno ();
				} else if (pratiGlavom && !KontrolaEnergija.bolestanJe) {
					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");
				} else if (rez3dKamera == rez3dKameraMisDiglao) {
					KlikNa3DObjekat (rez3dKameraMisDiglao);
				}
			} else {
				if (rez2dKamera == rez2dKameraMisDiglao) {
					KlikNa2DObjekat (rez2dKameraMisDiglao);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
		// Head-follow takes the offset from the mouth point to the pointer in HUD world units,
		// divides it by 1.5 and negates x. For example, a pointer 3 right and 1.5 up gives -2 and
		// 1.
		if (drziPristisnuto && !KontrolaEnergija.bolestanJe) {
			Vector2 velicinaCela = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y); 
			Vector3 rez = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 velicinaKlika = new Vector2 (rez.x, rez.y);
			float XDuzinaOdKuda = velicinaKlika.x - velicinaCela.x;
			float YDuzinaOdKuda = velicinaKlika.y - velicinaCela.y;
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", XDuzinaOdKuda / -1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", YDuzinaOdKuda / 1.5f);
		}
	}

	/// <summary>
	/// After 0.3 s a movement past the threshold counts as a swipe. Otherwise, if the press is
	/// still held, head-follow starts with BrojAnimacije 11 when any need flag is set, or 71 when
	/// none is.
	/// </summary>
	IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.30f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {				// UDESNO/ULEVO ILI OSTALO
			ZavrshiSwipePrazno ();
		} else if (drziPristisnuto) {
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);
			if (KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe)
				avatarAnim.SetInteger ("BrojAnimacije", 11);
			else
				avatarAnim.SetInteger ("BrojAnimacije", 71);
			Debug.Log ("Drzi Pritisnuto na Prazno");
		}

		Debug.Log ("ProveriSwipePrazno");
	}

	/// <summary>
	/// Only horizontal swipes wake the avatar. A vertical one passes IspitivanjeSvajpa but matches
	/// neither branch. For example, start x 800 and end x 500 on a 1000-wide screen gives 300 &gt;
	/// 200, a left swipe.
	/// </summary>
	void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {				// UDESNO/ULEVO ILI OSTALO
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				Debug.Log ("Swipe Prazno LEVO");
				ProbudiPandu ();
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) { //desno
				Debug.Log ("Swipe Prazno DESNO");
				ProbudiPandu ();
			}
		}
	}

	/// <summary>
	/// After 0.2 s, a horizontal swipe either way, or a tap already released, acts on the head. A
	/// sleeping avatar plays the interruption and returns to SpavaLoop 3 s later; an awake one gets
	/// KlikNaGlavu. A press still held without movement does nothing here.
	/// </summary>
	IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds (0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {				// UDESNO/ULEVO ILI OSTALO
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				Debug.Log ("Swipe SAMAR LEVO");
				if (spavaAvatar) {
					animacije.PrekidSpavanja ();
					yield return new WaitForSeconds (3f);
					animacije.SpavaLoop ();
				} else
					animacije.KlikNaGlavu ();
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) { //desno
				Debug.Log ("Swipe SAMAR DESNO");
				if (spavaAvatar) {
					animacije.PrekidSpavanja ();
					yield return new WaitForSeconds (3f);
					animacije.SpavaLoop ();
				} else
					animacije.KlikNaGlavu ();
			}
		}else if(!drziPristisnuto){
			if (spavaAvatar) {
				animacije.PrekidSpavanja ();
				yield return new WaitForSeconds (3f);
				animacije.SpavaLoop ();
			} else
				animacije.KlikNaGlavu ();
		}
	}

	/// <summary>
	/// Ears respond only while the avatar is awake. The propeller hat and lamp respond either way.
	/// Everything is blocked by zabranaKlika or sickness.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		if (KontrolaAnimacija.zabranaKlika == false && !KontrolaEnergija.bolestanJe ) {
			if (imeObjekta == "UvoLevoKol" && spavaAvatar == false) {
				animacije.KlikNaLevoUvo ();
			} else if (imeObjekta == "UvoDesnoKol" && spavaAvatar == false) {
				animacije.KlikNaDesnoUvo ();
			} else if (imeObjekta == "Kapa_5_Propeler") {
				animacije.PropelerKapaAnimacija ();
			} else if (imeObjekta == "LampaCol" && KontrolaAnimacija.zabranaKlika == false) {
				Debug.Log ("Kliknuo na lampu");
				KlikNaLampu ();
			}
		}
	}

	/// <summary>
	/// Room-change and DressUp buttons wake the avatar first, so the saved state is awake when
	/// leaving. The other buttons leave sleep untouched.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "KuhinjaSobaDugme") {
			zvuci.PustiZvuk (0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju ();
		} else if (imeObjekta == "KupatiloSobaDugme") {
			zvuci.PustiZvuk (0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo ();
		} else if (imeObjekta == "DnevnaSobaDugme") {
			zvuci.PustiZvuk (0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu ();
		} else if (imeObjekta == "LevelDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliLevelInfo ();
		} else if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvuk (76);
			    TakeScreenshot ();
		} else if (imeObjekta == "SlikajSeDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu ();
		} else if (imeObjekta == "CoinsHolderDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		} else if (imeObjekta == "SettingsDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliSettings ();
		} else if (imeObjekta == "MiniGamesDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames ();
		} else if (imeObjekta == "DressUpDugme") {
			zvuci.PustiZvuk (0);
			ProbudiPandu ();
			DressUpIzSpavace = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu ();
		} else if (imeObjekta == "DecorDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliDecorSobuSpavacu ();
		} else if (imeObjekta == "WatchVideosDugme") {
			zvuci.PustiZvuk (0);
			animacije.PustiIdle ("everyPlayRecord");
			animacije.UgasiSlushanje ();
		} else if (imeObjekta == "RecordVideosDugme") {
			zvuci.PustiZvuk (0);
			everyPlay.SnimanjeDugme ();
		} else if (imeObjekta == "BuyShopDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame ();
		} else if (imeObjekta == "FreeShopDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		} else if (imeObjekta == "DiscountDugme") {
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer ();
		} else if (imeObjekta == "PotionsDugme") {
            // Drinking decrements slot 2 and saves at once. With none left it opens the fridge
            // instead, setting FriziderIzSpavaceSobe first.
            if (kolicinaNamirnicaPotions [2] > 0) {
                if (GameObject.Find("Komunikacija") != null)
                {
                    kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
                }
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("PopioPotionEnergyIzSpavaceSobe");
                }
				zvuci.PustiZvuk (78);
				Debug.Log ("popij");
				kolicinaNamirnicaPotions [2]--;
                PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				energije.PopioPotionEnergijaSpavanje ();
			} else {
				zvuci.PustiZvuk (0);
				FriziderIzSpavaceSobe = true;
				kontrolaProtokaKrozEkrane.UpaliFrizider ();
			}
			// Runs on both branches, so the button text matches the stored count.
			PodesiBrojPotiona ();
		}
	}

    void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    /// <summary>
    /// Clears only the flag and the saved string. Light and animation are left as they are.
    /// </summary>
    void ProbudiPandu()
	{ 
		spavaAvatar = false;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
	}

	/// <summary>
	/// Fewer than 10 energy plays NijeSeNaspavao, otherwise NaspavaoSe. UgasenoSvetlo is set true,
	/// so the next lamp click turns the light on.
	/// </summary>
	public void ProbudiAvataraKadaSeNaspava(){
		StopCoroutine ("Zaspi");
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		if (energije.VratiEnergijuSpavaca () < 10)
			animacije.NijeSeNaspavao ();
		else
			animacije.NaspavaoSe ();
	}

	/// <summary>
	/// With the light on: dirty teeth only plays an animation; energy under 100 with no toilet need
	/// starts Zaspi and ads; anything else just dims the room. With the light off: the light comes
	/// on and a sleeping avatar wakes with the under-10 energy rule.
	/// </summary>
	void KlikNaLampu()
	{
		if (UgasenoSvetlo == false) {
			if (KontrolaEnergija.prljaviZubi) {
				animacije.PustiExtendedPrljaviZubiAnim ();
				return;
			}
			if (energije.VratiEnergijuSpavaca () < 100 && !KontrolaEnergija.pishkiMuSe) {
				StartCoroutine ("Zaspi");
				PozoviReklame ();
			} else {
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				if(KontrolaEnergija.pishkiMuSe && !KontrolaProtokaKrozEkrane.aktivanBubble)
					kontrolaProtokaKrozEkrane.UpaliBubble (1);
			}
			zvuci.PustiZvuk (16);
		} else {
			zvuci.PustiZvuk (17);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			zvezdiceSpavanje.SetActive (false);
			if (spavaAvatar == true) { 
				StopCoroutine ("Zaspi");
				spavaAvatar = false;
				if (energije.VratiEnergijuSpavaca () < 10)
					animacije.NijeSeNaspavao ();
				else
					animacije.NaspavaoSe ();
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
			}
		}
	}

	/// <summary>
	/// Saves "da" before the delay, so leaving mid-sequence still restores sleep. Clicks stay
	/// blocked for the 4.1666665 s of PripremaSpavanja.
	/// </summary>
	IEnumerator Zaspi() {
		RenderSettings.ambientLight = Color.gray;
		zvezdiceSpavanje.SetActive (true);
		UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		animacije.PripremaSpavanja ();  
		yield return new WaitForSeconds(4.1666665f);
		animacije.SpavaLoop ();
		OnemoguciKlik = false;
	}

	/// <summary>
	/// Waits 2 s, has the avatar switch off the light itself, waits 2 s more, then starts Zaspi.
	/// Any press in Update cancels it, and so does OnDisable.
	/// </summary>
	IEnumerator ZaspiSam() {
		yield return new WaitForSeconds(2f);
		OnemoguciKlik = true;
		animacije.SamGasiSvetlo ();
		yield return new WaitForSeconds(2f);
		StartCoroutine ("Zaspi");
	}

	/// <summary>
	/// Sends "Reklame" with the argument "Spavanje" to the object named Komunikacija. Nothing
	/// happens when that object is absent.
	/// </summary>
	void PozoviReklame()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame","Spavanje");
		}
	}
		
	void OnApplicationPause(bool arg) {
	}

    /// <summary>
    /// Child 1 of the badge holds the TextMesh with the count. The badge is shown only when the
    /// count is above zero.
    /// </summary>
    void PodesiNotifikacijeNovihStvariDressUp()
    {
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0)
        {
            notifDresUp.SetActive (true);
			notifDresUp.transform.GetChild (1).GetComponent<TextMesh> ().text = pozPandePoSobama.VratiNoveStvariDressUp ().ToString();
        }
        else
        {
            notifDresUp.SetActive(false);
        }
    }

    void PodesiNotifikacijeNovihStvariDecorSpavaca()
    {
        if (pozPandePoSobama.VratiNoveStvariDecorSpavaca() > 0)
        {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorSpavaca().ToString();
        }
        else
        {
            notifDecor.SetActive(false);
        }
    }

    /// <summary>
    /// Movement past a fifth of the screen width on either axis counts as a swipe. The vertical
    /// checks also use the width, not the height.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        { //desno
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A value of 0 stores the name and sets "dugmePritisnuto". Any other value clears it on the
    /// stored name, not the argument.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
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

    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the hit transform's name, or empty when
    /// nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;   
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same as the HUD cast but through the main camera, so it finds colliders in the 3D room.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;   
		}
		return string.Empty;
	}
}
