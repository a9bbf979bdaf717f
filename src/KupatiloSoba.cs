/*
 * Runs one room of a pet scene. On enable it places the pet model and the main camera for the pet
 * size saved in PlayerPrefs, picks an opening animation and shows badges for new items. Each
 * frame, Update slides the door (vrata) between its start position and x 6.9. It routes mouse
 * presses and releases through a HUD-camera raycast first and a main-camera raycast second.
 * Presses on the pet start coroutines that wait 0.2–0.3 s and compare pointer travel with a fifth
 * of the screen width to tell a swipe from a hold. Shared flags such as pisaTrenutno, kakiTrenutno
 * and drziPristisnuto decide which clicks are allowed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KupatiloSoba : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public DugmiciSredina pozDugmica;                                                   			

	public GameObject AktivnoDugmeZaSobu;

	public Transform KuceRep;

	public Transform vrata;
	/// <summary>
	/// Object names hit at press time; the release handler compares them with the names under the
	/// pointer at release.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	bool PoceoSwipePrazno;
	/// <summary>
	/// While true, Update ignores both mouse presses and releases.
	/// </summary>
	bool OnemoguciKlik;
	bool drziPristisnuto;
	bool PoceoStomak;
	bool pisaTrenutno;
	bool kakiTrenutno;
	bool uhvacenaVrata;
	/// <summary>
	/// Door direction flags: Update moves the door only when exactly one is set, and clears each
	/// one when the door reaches that end.
	/// </summary>
	bool spustiZavesu;
	bool podigniZavesu;
	/// <summary>
	/// Pointer position at press; the other is sampled later, and the difference between them
	/// decides swipe versus hold.
	/// </summary>
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	Vector3 PozicijaKlika;
	Vector3 pocPozVrata;
	Vector3 krajnjaPozVrata;
	/// <summary>
	/// Screen width in pixels, read in Start; a fifth of it is the swipe threshold, e.g. 1080 / 5 =
	/// 216 px.
	/// </summary>
	float Sirina;
	
	public GameObject notifDresUp;
	public GameObject notifDecor;
	 
	float brzinaKretanja;
	bool prekoGranice;
	int brojac;
	bool pratiGlavom;
	
	public Animator avatarAnim;
	public Transform pozicijaUsta;
	public PozicijePandePoSobama pozPandePoSobama;
	float granica = 0.5f;
	/// <summary>
	/// Name of the HUD object pressed last, kept so the release resets the same button's animator.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// Static, so other screens can read it; it is cleared on every enable and set just before
	/// dress-up opens from this room.
	/// </summary>
	public static bool DressUpIzKupatilo = false;

	private void PodesiModelIKameru(){
		PodesiModel ();
		PodesiKameruZaSobu();
	}

	/// <summary>
	/// Reads VelicinaPande (default 1). Values 1–6 each pick a scale and mouth position, all
	/// sharing the same model position, and stages 4–6 share one mouth position. Any other value
	/// leaves position, scale and mouth unchanged.
	/// </summary>
	private void PodesiModel(){
		int b = PlayerPrefs.GetInt("VelicinaPande",1);
		if (b == 1) {//novorodjentce
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloSobaBaby;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaBaby;
		} else if (b == 2) {//bebica
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloSobaTodller;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaTodller;
		} else if (b == 3) {//decicica
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloSobaKid;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaKid;
		} else if (b == 4){//mladi
			Panda3DModel.position =  PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKupatiloSobaTeen;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaVeliki;
		} else if (b == 5){//studentic
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKupatiloSobaStudent;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaVeliki;
		} else if (b == 6){//odrasli
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKupatiloSobaAdult;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKupatiloSobaVeliki;
		}
		// The rotation reset runs for every stored value, including ones outside 1–6.
		Velicina3DModela.eulerAngles = Vector3.zero;
	}

	/// <summary>
	/// The camera uses the same constants for every pet size.
	/// </summary>
	private void PodesiKameruZaSobu(){
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKupatiloSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKupatiloSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKupatiloSobaMaliPas;
	}

	// Use this for initialization

	void OnEnable () {
		// Flags are reset on every enable so state from an earlier visit to the room cannot carry
		// over.
		DressUpIzKupatilo = false;
		pisaTrenutno = false;
		kakiTrenutno = false;
		spustiZavesu = false;
		podigniZavesu = false;
		
		//namestaj svetlo
		RenderSettings.ambientLight = Color.white;
		
		PodesiModelIKameru();
		
	
		vrata.position = pocPozVrata;
		// Far end of the door's slide; Update and the drag clamp both use x 6.9.
		krajnjaPozVrata = new Vector3 (6.9f, 0.0f, 0.0f);
	
		//inicijalizuj srednje dugme za sobu
		AktivnoDugmeZaSobu.SetActive(true);
		
		//proveri dali je preunapredjivanje
		if (!LevelUpEkran.posleLevelUp) {
			PustiAnimacijuAkojeEnergijaSobePuna();
		}
		else{
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim ();
		}
		
		
		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorKupatilo();
	
		// Both flags were just cleared, and Pisanje sets pisaTrenutno only after its first yield,
		// so here the test reduces to whether the key is missing.
		if (!PlayerPrefs.HasKey ("prviputkupatilo") && !pisaTrenutno && !kakiTrenutno) {
			PlayerPrefs.SetString ("prviputkupatilo", "ss");
		}
		
		// Started by name and delayed 0.05 s, so button layout runs on a later frame instead of
		// inside OnEnable.
		StartCoroutine ("PodesiDugmice");
	}

	IEnumerator PodesiDugmice(){
	
		yield return new WaitForSeconds (0.05f);
		
		pozDugmica.PodesiDugmice ();
	}

	void OnDisable () {

		pisaTrenutno = false;
		kakiTrenutno = false;
		// StopCoroutine by string stops only coroutines that were started with that string, as
		// Pisanje is in PisaIliKaki.
		StopCoroutine ("Kaki");
		StopCoroutine ("Pisanje");
		
		// Flushes PlayerPrefs to disk each time the room is left.
		PlayerPrefs.Save ();
		
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive (false);
		}
		
		if (vrata != null) {		
			vrata.position = pocPozVrata;
		}
	}

	// Use this for initialization
	void Start () {
		Sirina = Screen.width;
		pocPozVrata = vrata.position;
		
	}

	/// <summary>
	/// Checks run in priority order, and only the first match acts. Both potty flags go to
	/// PisaIliKaki, which chooses between them. For example, mozeDaKaki true and mozeDaPiski false
	/// raises the door. If no flag is set, full bathroom energy (100) plays "promenaSobe" and
	/// anything else plays the room's idle.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna(){
		if (KontrolaEnergija.mozeDaKaki) {
			PisaIliKaki();	
		} else if (KontrolaEnergija.mozeDaPiski) {
			PisaIliKaki();	
		} else if (KontrolaAnimacija.PromenioOutfit) {
			KontrolaAnimacija.PromenioOutfit = false;
			animacije.PromenioOutfitAnim();	
		} else if (KontrolaAnimacija.RadujeSeZbogPromeneDekora) {
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
			animacije.RadujeSeZbogPromeneDekoraAnim();
		} else if (energije.VratiEnergijuKupatilo() == 100) {//svojstvenu animaciju
			animacije.PustiIdle("promenaSobe");
		} else {
			animacije.PustiIdle("KupatiloSoba - Idle");
		}
		
	}

	/// <summary>
	/// Also called when a dragged door is released. It starts peeing only if allowed; otherwise it
	/// asks Update to slide the door back to its start.
	/// </summary>
	void PisaIliKaki(){
		if (KontrolaEnergija.mozeDaPiski) {
			StartCoroutine ("Pisanje");	
		} else {
			podigniZavesu = true;
		}
	}

	/// <summary>
	/// About 5.09 s in total: 0.05 s wait, then pee pose with the door moving to x 6.9, then 5.04 s
	/// later PodesiModel restores the normal pose and the door is raised.
	/// </summary>
	IEnumerator Pisanje () {
		Debug.Log ("********** Poceo PISANJE ************* ");
		yield return new WaitForSeconds (0.05f);
		//menja se scale i pozicija modela
		if (Application.loadedLevel == PozicijePandePoSobama.indeksGlavneSceneMali) {
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKupatiloPisa;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKupatiloPisa;
		} else {
			Panda3DModel.position =  PozicijePandePoSobama.PozVelikogPsaKupatiloPisa;
			Velicina3DModela.localScale =  PozicijePandePoSobama.ScaleVelikogPsaKupatiloPisa;
		}
		spustiZavesu = true;
		podigniZavesu = false;
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		animacije.Pisanje ();
		pisaTrenutno = true;
		kakiTrenutno = false;
		energije.Pishkio (true);
		yield return new WaitForSeconds (5.04f);
		PodesiModel();
 		spustiZavesu = false;
		podigniZavesu = true;
		pisaTrenutno = false; 
		kakiTrenutno = false; 
	
		animacije.OlaksaoSe ();
	}

	void Update () {
	
		// MoveTowards at 15 units per second, so the full 6.9-unit slide takes about 0.46 s. Sound
		// loop 9 is requested every frame while a flag is set.
		if (spustiZavesu && !podigniZavesu) {
			vrata.position = Vector3.MoveTowards(vrata.position,krajnjaPozVrata, Time.deltaTime * 15);
			zvuci.PustiLoop (9);
		} else if (!spustiZavesu && podigniZavesu) {
			vrata.position = Vector3.MoveTowards(vrata.position,pocPozVrata, Time.deltaTime * 15);	
			zvuci.PustiLoop (9);
		}
		// Within 0.01 of an end, that end's flag is cleared, which stops the movement branch above
		// on the next frame.
		if (Vector3.Distance (vrata.position, krajnjaPozVrata) < 0.01f) {
			spustiZavesu = false;
		} else if (Vector3.Distance (vrata.position, pocPozVrata) < 0.01f) {
			podigniZavesu = false;
		}
		
		// Dragging projects the pointer's x at depth 71.058 into world space and clamps it to
		// 0–6.9, with y and z fixed at 0. It runs after the slide code, so dragging wins within
		// the frame.
		if (uhvacenaVrata) {
			Vector3 pom = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,0,71.058f));
			float pomx = pom.x;
			Debug.Log ("vrata su uhvacena pozicija x pre clampa je " + pomx);
			pomx = Mathf.Clamp (pomx, 0.0f, 6.9f);
			Debug.Log ("vrata su uhvacena pozicija x je " + pomx);
			vrata.position = new Vector3(pomx,0,0);
		}
		
		
		// With an ad showing, Escape only asks the Komunikacija object to close it; otherwise,
		// unless a dialog is open, it only records exit state.
		if (Input.GetKeyUp(KeyCode.Escape)) {	
			
			if(Komunikacija.Chartboost)//ako je openovan chartboost ili promo neka se ugasi isti
			{
				if(GameObject.Find("Komunikacija")!= null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else{
				//ako je dialog aktivan nista ne radiiiii
				if (!KontrolaDijaloga.aktivanDijalog) {
					Debug.Log("ugasi igricu iz Kuhinje");
					
					energije.ZapamtiNaIzlazuIzIgre();//zapamtivanje GameDate koji je uzet kada je igrac usao u igrace
				}
			}
		}
		
		
		
		// A HUD hit takes priority; the main-camera name matters only when the HUD ray hits
		// nothing.
		if (Input.GetMouseButtonDown (0) && !OnemoguciKlik) {
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			Debug.Log ("---->GetMouseButtonDown");
			if (rez2dKamera == string.Empty) {
				Debug.Log ("---->rez2dKamera prazno");
				Debug.Log ("---->rez3dKamera = " + rez3dKamera);
				if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe) {
					
					StartCoroutine ("ProveriSwipeStomaka");
					drziPristisnuto = true;
				} else if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe) {
					
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				} else if (rez3dKamera == "Vrata" && !pisaTrenutno && !kakiTrenutno) {
					Debug.Log ("---->Vrata GetMouseButtonDown ");
					uhvacenaVrata = true;
				} else if (rez3dKamera == string.Empty || rez3dKamera == "Tepih") {
					if (!pisaTrenutno && !kakiTrenutno && !KontrolaEnergija.bolestanJe){
						
						StartCoroutine ("ProveriSwipePrazno");
						drziPristisnuto = true;}
				}
			} else  {
				//ovde ide animacija dugmeta zato sto je rez2dKamera nesto
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0) && !OnemoguciKlik) {
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera (Input.mousePosition);
		
			drziPristisnuto = false;
		
			// Uses the press-time HUD name, so a press that began on a button is handled as a
			// button release.
			if (rez2dKamera == string.Empty) {
				if (PoceoStomak && !KontrolaEnergija.bolestanJe) {
					
					ZavrsiStomakGolicanje ();
				} else if (uhvacenaVrata) {
					uhvacenaVrata = false;
					PisaIliKaki();
				} else if (PoceoSwipePrazno) {
				
					ZavrshiSwipePrazno ();
				} else if (pratiGlavom && !KontrolaEnergija.bolestanJe) {
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				
				} else if (rez3dKamera == rez3dKamera2) {
					KlikNa3DObjekat (rez3dKamera2);
				}
			} else {
				// A button fires only if the pointer is released over the same button and no potty
				// action is running.
				if (rez2dKamera == rez2dKamera2 && !pisaTrenutno && !kakiTrenutno) {
					KlikNa2DObjekat (rez2dKamera2);
				}
				//ovde ide animacija dugmeta zato sto je rez2dKamera nesto
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
		
		// While held, the head tracks the pointer. The offset from the mouth in HUD world units is
		// divided by 1.5, and the horizontal value is negated. For example, 3 units to the right
		// gives -2.
		if (drziPristisnuto && !KontrolaEnergija.bolestanJe) {
			Vector2 glava = new Vector2 (pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 mis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 misInkrement = new Vector2 (mis.x,mis.y);
			float x = misInkrement.x - glava.x;
			float y = misInkrement.y - glava.y;
			avatarAnim.SetFloat("PozicijaGlaveVodoravno", x / (-1.5f));
			avatarAnim.SetFloat("PozicijaGlaveUspravno", y / 1.5f);
		}
		
	}

	/// <summary>
	/// After 0.3 s, a big move counts as a swipe. If the press is still held, head-follow starts
	/// with BrojAnimacije 11 when any bad state is set and 71 otherwise.
	/// </summary>
	IEnumerator ProveriSwipePrazno(){
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
			ZavrshiSwipePrazno();	
		} else {
			if (drziPristisnuto) {
				pratiGlavom = true;
				animacije.ZaustaviCekanje (0);
				if (KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe ||
					KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe) {
					avatarAnim.SetInteger ("BrojAnimacije", 11);
				} else {
					avatarAnim.SetInteger ("BrojAnimacije", 71);
				}
				
				Debug.Log ("Drzi Pritisnuto na Prazno");
			}
		}
		Debug.Log ("ProveriSwipePrazno");
	}

	/// <summary>
	/// Only horizontal travel beyond a fifth of the width is classified. Start minus end being
	/// positive means a leftward swipe.
	/// </summary>
	void ZavrshiSwipePrazno () {
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f) {
				Debug.Log ("Swipe Prazno LEVO");
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f) {
				Debug.Log ("Swipe Prazno DESNO");
			} 
		}
		
	}

	/// <summary>
	/// A swipe over the stomach does nothing here; a press still held after 0.3 s starts tickling.
	/// </summary>
	IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		
		if (IspitivanjeSvajpa ()) {
		} else if (drziPristisnuto){
			PoceoStomakGolicanje();
		}
	}

	/// <summary>
	/// A horizontal swipe either way, or a tap released within 0.2 s, plays the head click. A
	/// vertical-only swipe does nothing, and a press still held starts tickling.
	/// </summary>
	IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds (0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		
		if (IspitivanjeSvajpa ()) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f) {
				Debug.Log ("Swipe SAMAR LEVO");
				animacije.KlikNaGlavu();
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f) {
				Debug.Log ("Swipe SAMAR DESNO");
				animacije.KlikNaGlavu();
			}
			
		} else if (!drziPristisnuto){
				animacije.KlikNaGlavu();
		} else if (drziPristisnuto) {
			PoceoStomakGolicanje();
		}
	}

	void PoceoStomakGolicanje(){
	}

	void ZavrsiStomakGolicanje(){
	}

	/// <summary>
	/// Tail and toilet clicks skip the zabranaKlika check. The tail side follows the sign of the
	/// tail's world x.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		if (imeObjekta == "RepKol" && !KontrolaEnergija.bolestanJe){
			if(KuceRep.position.x > 0){
				animacije.KlikNaRepDesno();
			}
			else{
				animacije.KlikNaRepLevo();
			}
				
		}else if (imeObjekta == "BoxColiderWcSolje") {
			zvuci.PustiZvuk(92);
		}else if(!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe){
			if (imeObjekta == "StomakKol") {
				if (!drziPristisnuto) {
						animacije.KlikNaStomak();
				}
			}else if (imeObjekta == "UvoLevoKol") {
				animacije.KlikNaLevoUvo();
			} else if (imeObjekta == "UvoDesnoKol") {
				animacije.KlikNaDesnoUvo();
			} else if (imeObjekta == "NogaDesnaKol") {
				if (!pisaTrenutno && !kakiTrenutno) {
					animacije.KlikNaDesnuNogu();
				} else if (kakiTrenutno && !pisaTrenutno) {
					StartCoroutine (DesnaNogaDokKaki ());
				}
			} else if (imeObjekta == "NogaLevaKol") {
				if (!pisaTrenutno && !kakiTrenutno) {
					animacije.KlikNaLevuNogu();
				} else if (kakiTrenutno && !pisaTrenutno) {
					StartCoroutine (LevaNogaDokKaki ());
				}
			}
			
			else if (imeObjekta == "Kapa_5_Propeler") {
				if (!pisaTrenutno && !kakiTrenutno) {
					animacije.PropelerKapaAnimacija();
				}
			} else if (imeObjekta == "XMasSolja") {
				if (!pisaTrenutno && !kakiTrenutno) {
					zvuci.PustiLoop (92);
				}
			} else if (imeObjekta == "UmivaoniciKolider" && !pisaTrenutno && !kakiTrenutno) {
				kontrolaProtokaKrozEkrane.PranjeZubaSoba ();
			} else if (imeObjekta == "TusKabinaKolider" && !pisaTrenutno && !kakiTrenutno) {
				kontrolaProtokaKrozEkrane.KupanjeSoba ();
			}

		}
	}
	
	/// <summary>
	/// The 0.3 s wait lets the leg reaction play before Kaki restarts.
	/// </summary>
	IEnumerator DesnaNogaDokKaki(){
		animacije.KlikNaDesnuNoguDokKaki();
		
		yield return new WaitForSeconds (0.3f);
		animacije.Kaki ();
	}
	
	IEnumerator LevaNogaDokKaki(){
		animacije.KlikNaLevuNoguDokKaki();
		
		yield return new WaitForSeconds (0.3f);
		animacije.Kaki ();
	}
	
	


	/// <summary>
	/// Every button plays sound 0 except the screenshot button, which plays 76. An unmatched name
	/// only plays the sound.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta != "ScreenshotDugme") {
			zvuci.PustiZvuk (0);
		} else {
			zvuci.PustiZvuk(76);
		}
		if (imeObjekta == "DnevnaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}else if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		} else if (imeObjekta == "LevelDugme") {
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		} else if (imeObjekta == "ScreenshotDugme") {
			Debug.Log ("klik na hud: ScreenshotDugme ");
			TakeScreenshot();
		} else if (imeObjekta == "SlikajSeDugme") {
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		} else if (imeObjekta == "CoinsHolderDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if (imeObjekta == "SettingsDugme") {
			kontrolaProtokaKrozEkrane.UpaliSettings();
		} else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		} else if (imeObjekta == "DressUpDugme") {
			// The flag is set before the screen switch so that the dress-up screen sees it.
			DressUpIzKupatilo = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if (imeObjekta == "DecorDugme") {
			kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
		} else if (imeObjekta == "WatchVideosDugme"){
			animacije.UgasiSlushanje();

		} else if (imeObjekta == "RecordVideosDugme") {
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		} else if (imeObjekta == "BuyShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		} else if (imeObjekta == "FreeShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if (imeObjekta == "DiscountDugme") {
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		} else if (imeObjekta == "TusAnimParrent") {
			kontrolaProtokaKrozEkrane.KupanjeSoba();
		}
		
		
	}

	void TakeScreenshot(){
		slikaj.Slikaj();
	}

	/// <summary>
	/// The badge writes the count into the TextMesh on child index 1. VratiNoveStvariDressUp is
	/// called twice, for the test and for the text.
	/// </summary>
	void PodesiNotifikacijeNovihStvariDressUp() {
		if (pozPandePoSobama.VratiNoveStvariDressUp() > 0) {
			notifDresUp.SetActive (true);
			notifDresUp.transform.GetChild (1).GetComponent<TextMesh> ().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
		} else {
			notifDresUp.SetActive (false);
		}
		
	}
	
	void PodesiNotifikacijeNovihStvariDecorKupatilo(){
		if (pozPandePoSobama.VratiNoveStvariDecorKupatilo() > 0) {
			notifDecor.SetActive (true);
			notifDecor.transform.GetChild (1).GetComponent<TextMesh> ().text = pozPandePoSobama.VratiNoveStvariDecorKupatilo().ToString();
		} else {
			notifDecor.SetActive (false);
		}
	}

	/// <summary>
	/// True if the pointer moved more than a fifth of the screen width along either axis; the
	/// vertical check also uses the width. With width 1000, the threshold is 200 px. A move of 250
	/// px left gives true, while 150 px right plus 150 px down gives false.
	/// </summary>
	bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f) {
			return true;
		}
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f) {
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5.0f) {
			return true;	
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5.0f) {
			return true;	
		}
		return false;
	}

	/// <summary>
	/// With on == 0, the name is stored in pom and the button is marked pressed. Any other value
	/// ignores arg and releases the stored button, so the button resets even if the pointer moved
	/// off it.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
					pom = arg;
					if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator> () != null) {
						GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
					}
	
				
		} else {
				if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator> () != null) {
						GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
					}

				 
				
			}
		}
	
		
		
	

	/// <summary>
	/// Casts from the HUD camera up to 30 units and returns the hit transform's name, or an empty
	/// string if nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach) {
		
		RaycastHit pogodjen;
		Ray raydber = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (raydber, out pogodjen, 30)) {
			
			return pogodjen.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Same lookup through the main camera, with no distance limit.
	/// </summary>
	string RaycastFunct3DCamera (Vector3 tach) {
		
		RaycastHit pogodjen;
		Ray raydber = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (raydber, out pogodjen)) {
			
			return pogodjen.transform.name;
		}
		return string.Empty;
	}

}
