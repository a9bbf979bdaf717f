/*
 * Runs the kitchen room screen. On enable it places and scales the 3D model from the saved
 * "VelicinaPande" value, sets the main camera, picks a greeting or idle animation and refreshes
 * the new-item badges. On each press, Update raycasts the pointer through both the HUD camera and
 * the main camera. A HUD hit whose name contains "Hrana" starts a drag: the item follows the
 * pointer and drives the avatar's head parameters, and on release the item is eaten if it is close
 * to pozicijaUsta, otherwise it goes back. Other releases are dispatched by hit name to screen
 * switches, plate arrows or head and ear animations. Press and release share the stored hit names,
 * the Poceo flags and the start pointer position, so what happens on release depends on what the
 * press stored.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class KuhinjaSoba : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Camera HudCamera;
	public Camera MainCamera;
	public GameObject efekatHrana;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaHraneNova kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public DugmiciSredina pozDugmica;
	public Animator[] tanjiriAnim;
	public GameObject AktivnoDugmeZaSobu;
	
	/// <summary>
	/// Names hit on the last press, or empty when the ray hit nothing; release compares them with
	/// fresh raycasts so a click counts only when press and release land on the same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	/// <summary>
	/// Static so other screens can read it; reset on every enable and set true only just before the
	/// dress-up screen is opened from here.
	/// </summary>
	public static bool DressUpIzKuhinje = false;
	/// <summary>
	/// Set on press and cleared by the release handler each one selects.
	/// </summary>
	private bool PoceoSwipe, PoceoSwipePrazno, PoceoGlava;
	private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja;
	/// <summary>
	/// Screen width in pixels, read once in Start; every swipe test needs movement beyond Sirina/5,
	/// e.g. 216 pixels on a 1080-wide screen, on either axis.
	/// </summary>
	private float  Sirina;
	private float granica=1.00f;
	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	/// <summary>
	/// Distance in the HUD camera's x,y plane from the dragged item to the mouth, refreshed on
	/// every dragged frame and read on release.
	/// </summary>
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	/// <summary>
	/// Holds the button name from the press so the release clears the pressed flag on that same
	/// button even if the pointer has moved off it.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// Keeps the refusal reaction to once per drag; cleared at the end of ZavrshioJeHranu.
	/// </summary>
	private bool neceDaJede;
	private bool prekoGranice;
	private float brzinaKretanja;
	public GameObject friziderDugme;
	public GameObject notifDresUp;
	public GameObject notifDecor;
	private Komunikacija kom;
	public PozicijePandePoSobama velicinaPande;

	private void PodesiModelIKameru(){
		
		PodesiModel();		
		PodesiKameruZaSobu();		
	}
	
	private void PodesiModel(){
		// Defaults to 1 when nothing is saved. Values 1 to 3 share the small-model position and 4
		// to 6 the large one, each with its own scale and mouth offset; any other value leaves
		// position, scale and mouth untouched.
		int velicina = PlayerPrefs.GetInt("VelicinaPande",1);
		
		if(velicina == 1){
			//Mali model baby
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKuhinjaSobaBaby;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaBaby;
			
		}else if(velicina == 2){
			//Mali model toddler
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKuhinjaSobaTodller;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaTodller;
			
		}else if(velicina == 3){
			//Mali model kid
			Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaKuhinjaSobaKid;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaKid;

		}else if(velicina == 4){
			//Veliki model teen
			Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKuhinjaSobaTeeen;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaVeliki;
			
		}else if(velicina == 5){
			//Veliki model student
			Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKuhinjaSobaStudent;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaVelikiStudent;

		}else if(velicina == 6){
			//Veliki model adult
			Panda3DModel.position = PozicijePandePoSobama.PozVelikogPsaKuhinjaSoba;
			Velicina3DModela.localScale = PozicijePandePoSobama.ScaleVelikogPsaKuhinjaSobaAdult;
			pozicijaUsta.localPosition = PozicijePandePoSobama.pozicijaUstaKuhinjaSobaVelikiAdult;
		}
		
		// Rotation is cleared for every size value, including ones outside 1 to 6.
		Velicina3DModela.eulerAngles = Vector3.zero;
	}
	
	private void PodesiKameruZaSobu(){
		// Uses Camera.main rather than the MainCamera field, with the same settings for every
		// model size.
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKuhinjaSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKuhinjaSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKuhinjaSobaMaliPas;
	}
	
	
	void OnEnable () {
		
		DressUpIzKuhinje = false;
		// The ambient light is set to white on every enable.
		RenderSettings.ambientLight = Color.white;
		PodesiModelIKameru();
		AktivnoDugmeZaSobu.SetActive(true);
		
		//da li se vracamo sa levelupa
		if(!LevelUpEkran.posleLevelUp){
			PustiAnimacijuAkojeEnergijaSobePuna();
		}else{
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim();
		}
		
		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorKuhinja();

		// Only the presence of the key is checked. On the first visit a marker is stored and the
		// fridge button starts blinking until PotionsDugme is clicked.
		if(!PlayerPrefs.HasKey("prviputkuhinja")){
			PlayerPrefs.SetString("prviputkuhinja","sss");
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", true);
		}
		
		// Started by name; the 0.05 s wait makes pozDugmica lay out the buttons shortly after
		// enable instead of in the same frame.
		StartCoroutine ("PodesiDugmice");
		
		// kom stays null when no "Komunikacija" object exists, and every event log below checks
		// for that.
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}

	private IEnumerator PodesiDugmice(){
		yield return new WaitForSeconds(0.05f);
		pozDugmica.PodesiDugmice();
	}

	void OnDisable(){
		// Writes pending PlayerPrefs changes, such as the first-visit marker and a size set by a
		// potion, to disk.
		PlayerPrefs.Save();
		
		// If the screen turns off mid-drag, the item is returned to where it was picked up.
		if(poceoHrana){
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
		
	if(AktivnoDugmeZaSobu != null)
		{
			if(AktivnoDugmeZaSobu.activeInHierarchy)
				{
					AktivnoDugmeZaSobu.SetActive(false);
		}
		}
	
}
	
	void Start () {
		// Captured once, so a later change in resolution is not reflected in swipe thresholds.
		Sirina = Screen.width;
	}

	/// <summary>
	/// Priority is the outfit flag, then the decor flag, then kitchen energy; each static flag is
	/// cleared as it is used so its reaction plays only once.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna (){
		
		if(KontrolaAnimacija.PromenioOutfit){
			KontrolaAnimacija.PromenioOutfit = false;
			animacije.PromenioOutfitAnim();
		}else if(KontrolaAnimacija.RadujeSeZbogPromeneDekora){
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
			animacije.RadujeSeZbogPromeneDekoraAnim();

		}else{
			// Only a value of exactly 100 picks "promenaSobe"; any other value plays the kitchen
			// idle.
			if(energije.VratiEnergijuKuhinja() == 100){
				animacije.PustiIdle("promenaSobe");			
			}else{
				animacije.PustiIdle("KuhinjaSoba - Idle");
			}
		}
	}

	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			// When Komunikacija's static flag is set, Escape is passed to the Komunikacija object
			// as a message; otherwise, with no dialog open, energies are saved for leaving the
			// game.
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				if(!KontrolaDijaloga.aktivanDijalog){
					Debug.Log("ugasi igricu iz Kuhinje");
					energije.ZapamtiNaIzlazuIzIgre();
				}
			}
		}
		
		// On press: stop the listening animation, store the start position, raycast both cameras
		// and mark the hit HUD button as pressed.
		if(Input.GetMouseButtonDown(0)){

			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera,0);

			// A 3D gesture starts only when the HUD ray hit nothing and bolestanJe is off. With a
			// HUD hit, a name containing "Hrana" begins a food drag.
			if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe){

				if(rez3dKamera == "GlavaKol"){
					PoceoGlava = true;
					
				}else if(rez3dKamera == "GlavaKol"){
					PoceoSwipe = true;
				
				}else if(rez3dKamera == string.Empty){
					PoceoSwipePrazno = true;
				}
				
			}else if(rez2dKamera.Contains("Hrana")){
				
				// Looked up by name, so the object found is whichever active object
				// GameObject.Find returns for that name.
				hranaJedna = GameObject.Find(rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				poceoHrana = true;
				
				PoceoJeHranu();
			}
		}
		
		// While dragging, the item sits at depth 10 in front of the HUD camera under the pointer,
		// and head parameters follow the x and y offset from the mouth.
		if(poceoHrana){
			Vector3 prethodna = hranaJedna.position;
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,10f));
			
			Vector2 tackaUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			
			Vector3 noviVector = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 tackaMaus = new Vector2(noviVector.x, noviVector.y);
						
			float razdaljinaX = tackaMaus.x - tackaUsta.x;
			float razdaljinaY = tackaMaus.y - tackaUsta.y;
			razdaljinaOdUsta = Vector2.Distance(tackaUsta, tackaMaus);
			
			

			// Checked in order: bathroom energy at or below 5 refuses non-potion food and shows
			// bubble 2, illness refuses it, hunger or a potion lets the head follow. Each refusal
			// fires once per drag through neceDaJede.
			if(energije.VratiEnergijuKupatilo() <= 5 && !neceDaJede && !hranaJedna.name.Contains("HranaPotions")){
				kontrolaProtokaKrozEkrane.UpaliBubble(2);
				neceDaJede = true;
				animacije.NeceViseDajede();
				
			}else if(KontrolaEnergija.bolestanJe && !neceDaJede && !hranaJedna.name.Contains("HranaPotions")){
				neceDaJede = true;
				animacije.NeceViseDajede();
				
			}else if(energije.VratiEnergijuKuhinja() < 100 || hranaJedna.name.Contains("HranaPotions")){
					
					// The offset is scaled by 1.5 and the horizontal sign is flipped; e.g. 0.75
					// right and 0.75 up gives -0.5 and 0.5.
					avatarAnim.SetFloat("PozicijaGlaveVodoravno",razdaljinaX/ - 1.5f);
					avatarAnim.SetFloat("PozicijaGlaveUspravno",(razdaljinaY/1.5f));
		
			}else{
				
				// When the model is full and the item is not a potion, a near-level pointer
				// (within 0.5 vertically) sets the horizontal value to 2/razdaljinaX, e.g. 0.5 to
				// the right gives 4; otherwise the raw offsets are used.
				if(razdaljinaY > -0.5f && razdaljinaY < 0.5f){
					avatarAnim.SetFloat("PozicijaGlaveVodoravno",2/razdaljinaX);
					avatarAnim.SetFloat("PozicijaGlaveUspravno",(razdaljinaY));
				}else{
					avatarAnim.SetFloat("PozicijaGlaveVodoravno",(razdaljinaX));
					avatarAnim.SetFloat("PozicijaGlaveUspravno",(razdaljinaY));
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			PozicijaMisKrajnja = Input.mousePosition;
			
			string rez2dKamKraj = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamKraj = RaycastFunct3DCamera(Input.mousePosition);

			// A food drag takes precedence. Next, 3D gestures run when the press hit no HUD
			// object; otherwise a HUD click counts only if the same name was hit on press and
			// release.
			if(poceoHrana){
				ZavrshioJeHranu();
				poceoHrana = false;
			}else if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe){
				
				if(PoceoSwipe){
					ZavrshiSwipe();
				}else if(PoceoSwipePrazno){
					ZavrshiSwipePrazno();
				}else if(PoceoGlava){
					Glava();
				}else if(rez3dKamera == rez3dKamKraj){
					KlikNa3DObjekat(rez3dKamKraj);
				}
			}else if(rez2dKamera == rez2dKamKraj){
				KlikNa2DObjekat(rez2dKamKraj);
			}

			// Clears the pressed flag on the button name stored at press time.
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}

	private void ZavrshiSwipePrazno(){
		PoceoSwipePrazno = false;
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeSvajpa()){  //ispitivanji svajp
			
			// A positive difference means the pointer moved left; this branch only logs.
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5.0f){
				Debug.Log("Swipe Prazno LEVO");
			}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5.0f){
				Debug.Log("Swipe Prazno DESNO");
			}
			
		}
		
	}

	private void PoceoJeHranu(){
		animacije.ZaustaviCekanje(0);
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		
		// A hungry model or a potion gets animation 37; a full model gets sound 35 and animation
		// 39.
		if(energije.VratiEnergijuKuhinja() < 100 || hranaJedna.name.Contains("HranaPotions")){
			avatarAnim.SetInteger("BrojAnimacije",37);
		}else{
			zvuci.PustiZvuk(35);	
			avatarAnim.SetInteger("BrojAnimacije",39);
		}
		
		Debug.Log("PoceoJeHranu "+ GameObject.Find(rez2dKamera).gameObject.name);
		pocetnaPozHrana = hranaJedna.position;
	}
	
	private void ZavrshioJeHranu(){
		
		Debug.Log ("razdaljina je: "+razdaljinaOdUsta);
		
		//Ako je dovoljno blizu usti
		if(razdaljinaOdUsta< 0.85f){
			// Potions are consumed regardless of energy or illness, with no particle effect and no
			// drop in other energies.
			if(hranaJedna.name.Contains("HranaPotions")){
				PojeoHranuSaImenom(hranaJedna.name);
				hranaJedna.position = pocetnaPozHrana;
				
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
				
				// The item is put back at its start before it is hidden, so its slot is reset when
				// kontrolaHrane handles the eaten name.
				hranaJedna.gameObject.SetActive(false);
				kontrolaHrane.PojeoHranu(hranaJedna.name);
				
			}else if(energije.VratiEnergijuKuhinja() < 100 && energije.VratiEnergijuKupatilo() > 5 && !KontrolaEnergija.bolestanJe){
				
				PojeoHranuSaImenom(hranaJedna.name);
				hranaJedna.position = pocetnaPozHrana;
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
				
				efekatHrana.SetActive(true);
				efekatHrana.transform.position = pocetnaPozHrana;
				zvuci.PustiZvuk(34);
				
				hranaJedna.gameObject.SetActive(false);
				kontrolaHrane.PojeoHranu(hranaJedna.name);
				energije.SmanjiEnergijuKupatilo(2);
				energije.SmanjiEnergijuCistoceZuba(3);
				energije.SmanjiEnergijuCistoce(1);
			}else if(energije.VratiEnergijuKupatilo() < 5 && !KontrolaEnergija.bolestanJe){
				Debug.Log("NECE DA JEDE PISKI MU SE");
				kontrolaProtokaKrozEkrane.UgasiSveBubblove();
				animacije.PustiIdle("hrana");
				
				hranaJedna.position = pocetnaPozHrana;			
			}else{
				Debug.Log("nije gladan");
				hranaJedna.position = pocetnaPozHrana;
				animacije.PustiIdle("hrana");
			}
		}else{
			animacije.PustiIdle("hrana");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
		
		// Reset here so the next drag can show a refusal again.
		neceDaJede = false;
	}

	private void PojeoHranuSaImenom(string ime){
		
		//PESMICA ZA HRANU
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")){
			zvuci.PustiZvuk(31);
			
		}else if(ime.Contains("HranaPotions0")){
			zvuci.PustiZvuk(80);
		}else if(ime.Contains("HranaPotions1")){
			zvuci.PustiZvuk(89);
		}else if(ime.Contains("HranaPotions2")){
			zvuci.PustiZvuk(78);
		}else if(ime.Contains("HranaPotions3")){
			zvuci.PustiZvuk(79);
		}
		
		
		Debug.Log("PojeoHranuSaImenom "+ime);
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")){
	
			energije.DodajEnergijuKuhinja(10);

		}else if(ime == "HranaPotions2"){
			
			energije.PopioPotionEnergijaSpavanje();
			
			if(kom != null){
				kom.LogujFlurryDogadjaj("PopioEnergyPotionKuhinja");
			}
			
		}else if(ime == "HranaPotions1"){
			
			energije.PopioPotionHungry();
			if(kom != null){
				kom.LogujFlurryDogadjaj("PopioHungryPotionKuhinja");
			}
		}else if(ime == "HranaPotions0"){
			
			energije.PopioPotionHealth();
			if(kom != null){
				kom.LogujFlurryDogadjaj("PopioHealthPotionKuhinja");
			}
			
		}else if(ime == "HranaPotions3"){
			
			energije.PopioPotionSize();
			SmanjiPanduPotion();
			if(kom != null){
				kom.LogujFlurryDogadjaj("PopioSizePotionKuhinja");
			}

		}
		
		// Achievement counters update only when Komunikacija.ImaNet is set and a
		// "brojacAchivement" object exists.
		if(Komunikacija.ImaNet){
			
		if(ime == "HranaFast3"){//hot dog
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eat10HotDogs();
				}
				
			}else if(ime == "HranaFast2"){//french fries
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating10FrenchFries();
				}
			}else if(ime == "HranaFruits1"){
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Bananas();
				}
				
			}else if(ime == "HranaSweet0"){//ice-cream
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20IceCream();
				}

			}else if(ime == "HranaMeals1"){
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Chickens();
				}
			}else if(ime == "HranaMeals4"){//fish
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Fish();
				}
				
			}else if(ime == "HranaVeggies1"){//baked potato
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Potatos();
				}
				
			}else if(ime == "HranaDrinks1"){//juce
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Juices();
				}

			}else if(ime == "HranaDrinks6"){//milk
				if(GameObject.Find("brojacAchivement") != null){
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Eating20Milks();
				}
				
			}

		}
	}

	
/// <summary>
/// Stores size 1 at once, then reloads the matching scene 2.3 s later through the coroutine.
/// </summary>
private void SmanjiPanduPotion(){
		PlayerPrefs.SetInt("VelicinaPande",1);
		StartCoroutine("UcitajScenuZaMalogNakonPotiona");
	}
	
	private IEnumerator UcitajScenuZaMalogNakonPotiona(){
		yield return new WaitForSeconds(2.3f);
		PozicijePandePoSobama.UcitajScenuZaMaLogIliVelikogModelaPoPotrebi();
	}
	
	
	
	/// <summary>
	/// Hat and ears are matched by exact name; fridge and cabinet names are matched by substring
	/// and only log.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta){
		Debug.Log("Kuhinja Soba klika na : "+imeObjekta);
		
		if(imeObjekta == "Kapa_5_Propeler"){
			animacije.PropelerKapaAnimacija();
			
		}else if(imeObjekta == "UvoLevoKol"){
			animacije.KlikNaLevoUvo();
			
		}else if(imeObjekta == "UvoDesnoKol"){
			animacije.KlikNaDesnoUvo();
			
		}else if(imeObjekta.Contains("Frizider")){
			Debug.Log("Pusti neki zvuk za frizider");		
			
		}else if(imeObjekta.Contains("Komoda")){
			Debug.Log("Pusti neki zvuk za komodicu");	
		}	
	}
	
	private void KlikNa2DObjekat(string imeObjekta){

		// Arrows play 22, the screenshot button 76 and every other released HUD name 0, even names
		// with no action below.
		if(imeObjekta != "ScreenshotDugme" && !imeObjekta.Contains("Strelica")){
			zvuci.PustiZvuk(0);
		}else if(imeObjekta.Contains("Strelica")){
			zvuci.PustiZvuk(22);
		}else{
			zvuci.PustiZvuk(76);
		}
		
		if(imeObjekta == "DnevnaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}else if(imeObjekta == "KupatiloSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}else if(imeObjekta == "SpavacaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}else if(imeObjekta == "LevelDugme"){
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		}else if(imeObjekta == "ScreenshotDugme"){
			TakeScreenshot();
		}else if(imeObjekta == "SlikajSeDugme"){
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		}else if(imeObjekta == "CoinsHolderDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}else if(imeObjekta == "SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings();
		}else if(imeObjekta == "DressUpDugme"){
			// Set before the dress-up screen is opened so it can tell it was reached from the
			// kitchen.
			DressUpIzKuhinje = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		}else if(imeObjekta == "DecorDugme"){
			kontrolaProtokaKrozEkrane.UpaliDecorSobuKuhinju();
		}else if(imeObjekta == "WatchVideosDugme"){
			animacije.UgasiSlushanje();
		}else if(imeObjekta == "BuyShopDugme"){
			Debug.Log("klik na hud: BuyShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		}else if(imeObjekta == "FreeShopDugme"){
			Debug.Log("klik na hud: FreeShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}else if(imeObjekta == "RecordVideosDugme"){
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		}else if(imeObjekta == "PotionsDugme"){
			// Stops the blinking started on the first visit.
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", false);
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}else if(imeObjekta == "StrelicaLevoDugme"){
			PomeriLevo();
		}else if(imeObjekta == "StrelicaDesnoDugme"){
			PomeriDesno();
		}else if(imeObjekta == "DiscountDugme"){
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}
		
	}
	
	private void PomeriLevo(){
		// Every plate animator gets the same trigger before the food controller moves its items
		// the same way.
		for(int i = 0; i < tanjiriAnim.Length; i++){
			tanjiriAnim[i].SetTrigger("idiLevo");
		}
		kontrolaHrane.StrelicaLevo();
	}
	
	private void PomeriDesno(){
		for(int i = 0; i < tanjiriAnim.Length; i++){
			tanjiriAnim[i].SetTrigger("idiDesno");
		}
		kontrolaHrane.StrelicaDesno();
	}
	
	
	
	private void TakeScreenshot(){
		slikaj.Slikaj();
	}
	
	
	/// <summary>
	/// PozicijaMisKrajnja must already hold the release position. A horizontal swipe or a tap
	/// triggers the head animation; a swipe that is only vertical does nothing.
	/// </summary>
	public void Glava() {
		
		//if swipe
		if(IspitivanjeSvajpa()){
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5.0f){
				animacije.KlikNaGlavu();
			}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5.0f){
				animacije.KlikNaGlavu();
			}
		}else{
			
			//if not swipe
			animacije.KlikNaGlavu();
			
		}
		PoceoGlava = false;
	}
	
		
	/// <summary>
	/// Horizontal movement is checked before vertical, and both use the Sirina/5 threshold; only a
	/// horizontal swipe that started on "GlavaKol" animates.
	/// </summary>
	public void ZavrshiSwipe(){
		PozicijaMisKrajnja = Input.mousePosition;
		
		PoceoSwipe = false;
		
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5.0f){
			if(rez3dKamera == "GlavaKol"){
				animacije.KlikNaGlavu();
			}else{
				Debug.Log ("Animacija:SwipeLevo");
			}
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5.0f){
			if(rez3dKamera == "GlavaKol"){
				animacije.KlikNaGlavu();
			}else{
				
				Debug.Log ("Animacija:SwipeDesno");
				
			}
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5.0f){
			Debug.Log ("SWIPE DOLE");
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5.0f){
			Debug.Log ("SWIPE GORE");
		}
		
	}



	private void PodesiNotifikacijeNovihStvariDressUp(){
		// Shows the count of new items in the TextMesh on child index 1 of the badge, so the badge
		// needs at least two children; a count of zero hides it.
		if(velicinaPande.VratiNoveStvariDressUp() > 0){
			notifDresUp.SetActive(true);
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = velicinaPande.VratiNoveStvariDressUp().ToString();
		}else{
			notifDresUp.SetActive(false);
		}
	}

	private void PodesiNotifikacijeNovihStvariDecorKuhinja(){
		if(velicinaPande.VratiNoveStvariDecorKuhinja() > 0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = velicinaPande.VratiNoveStvariDecorKuhinja().ToString();
		}else{
			notifDecor.SetActive(false);
		}
	}
	
	
	
	
	/// <summary>
	/// Passing 0 stores arg and sets "dugmePritisnuto" to true; any other value clears it on the
	/// stored name, ignoring arg, only if the object and its Animator are found.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if(on == 0){
			//privremeni string da bi se resetovao animator na ovom dugmetu
			pom = arg;
			
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}else{
			
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray cameraRay;
		
		// The ray reaches at most 30 units, and the hit transform's name is returned because all
		// dispatch in this class compares names.
		cameraRay = HudCamera.ScreenPointToRay(tach+ Vector3.forward*4.71f);
		if(Physics.Raycast(cameraRay, out hit, 30.0f)){
			return hit.transform.name;			
		}else{
			return string.Empty;			
		}
	}
	
	private string RaycastFunct3DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		// Same as the HUD version but cast from MainCamera, so it finds scene objects such as head
		// and ear colliders.
		Ray cameraRay = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(cameraRay, out hit, 30.0f)){
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
	
	/// <summary>
	/// True when the pointer moved beyond Sirina/5 on either axis; the vertical test also uses the
	/// width, so on a 1080-wide screen 217 pixels up counts.
	/// </summary>
	private bool IspitivanjeSvajpa(){
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5.0f){
			return true;
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5.0f){
			return true;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5.0f){
			return true;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5.0f){
			return true;
		}
		return false;
	}

}
