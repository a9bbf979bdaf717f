/*
 * Drives the full-game purchase screen: while it is enabled, a timer cycles the avatar through
 * random outfit combinations, and taps on the close or buy buttons are routed to screen navigation
 * or an in-app purchase request. OnEnable starts the timer, the button blink and looping sound 26,
 * and OnDisable stops all three. Update turns raw pointer input into clicks by raycasting from the
 * HUD camera on press and release. A click counts only when both rays hit the same object.
 */
using System;
using UnityEngine;

public class BuyFullGameEkran : MonoBehaviour {

	public Animator avatarAnimator;
	private string imePromenljiveAnimatora = "BrojAnimacije";
	public GameObject[] OutFit;
	public GameObject[] Naocare;
	public GameObject[] Kape;
	public GameObject[] Kostimi;
	public GameObject kaubojKapa;
	public GameObject ZevsBrada;
	public GameObject[] BradeBrkovi;
	public Material skinMaterijal;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;
	private Komunikacija kom;
	public GameObject BuyDugme;
	public GameObject efekat;
	/// <summary>
	/// Step counter for MenjajStajlinege; it is not reset in OnEnable, so reopening the screen
	/// resumes the cycle where it stopped.
	/// </summary>
	private int brojac;

	void OnEnable () {

		efekat.SetActive (false);
		
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// Calls MenjajStajlinege by name, first after 0.5 s and then every 1.5 s, until OnDisable
		// cancels it.
		InvokeRepeating ("MenjajStajlinege", 0.5f, 1.5f);

		// Always loads skin texture 0 into the shared material, so the avatar shows that skin here
		// whatever was set before.
		skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/"+0.ToString()) as Texture2D;

		if(BuyDugme.GetComponent<Animator>() != null ){
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
		}
		
		kojiZvuk.PustiLoop(26); 

	}
	
	/// <summary>
	/// Picks the combination from brojac: 0–1 outfit plus glasses, 2–3 beard plus outfit, 4–5 beard
	/// plus hat, otherwise a costume. After the costume branch brojac is set to 0 and then
	/// incremented to 1, so the first pass takes 7 calls but later passes take 6. For example,
	/// calls 1 to 7 give two outfit-plus-glasses steps, while the cycle after that gives only one.
	/// </summary>
	private void MenjajStajlinege(){

		// The effect is switched off here and back on at the end, so it is toggled around every
		// change.
		efekat.SetActive(false);

		if(brojac < 2){
			UgasiSveOutFitove ();
			// Random.Range with int bounds excludes the upper bound, so i is always a valid index
			// into a non-empty array.
			int i = UnityEngine.Random.Range (0, this.OutFit.Length);
			for (int j = 0; j < this.OutFit.Length; j++) {
				this.OutFit [j].SetActive (false);
			}
			this.OutFit [i].SetActive (true);
			
			int k = UnityEngine.Random.Range (0, this.Naocare.Length);
			for (int l = 0; l < this.Naocare.Length; l++) {
				this.Naocare [l].SetActive (false);
			}
			this.Naocare [k].SetActive (true);
		}else if (brojac < 4){
			UgasiSveOutFitove ();
			
			int s = UnityEngine.Random.Range (0, this.BradeBrkovi.Length);
			for (int t = 0; t < this.BradeBrkovi.Length; t++) {
				this.BradeBrkovi [t].SetActive (false);
			}
			this.BradeBrkovi [s].SetActive (true);
			
			int u = UnityEngine.Random.Range (0, this.OutFit.Length);
			for (int v = 0; v < this.OutFit.Length; v++) {
				this.OutFit [v].SetActive (false);
			}
			this.OutFit [u].SetActive (true);
		}else if (brojac < 6){
			UgasiSveOutFitove ();
			
			int l = UnityEngine.Random.Range (0, this.BradeBrkovi.Length);
			for (int m = 0; m < this.BradeBrkovi.Length; m++) {
				this.BradeBrkovi [m].SetActive (false);
			}
			this.BradeBrkovi [l].SetActive (true);
			
			int n = UnityEngine.Random.Range (0, this.Kape.Length);
			for (int o = 0; o < this.Kape.Length; o++) {
				this.Kape [o].SetActive (false);
			}
			this.Kape [n].SetActive (true);
		}else{
			UgasiSveOutFitove ();
			// Costume index 0 also shows kaubojKapa and index 1 shows ZevsBrada. UgasiSveOutFitove
			// hid both just before this.
			int i = UnityEngine.Random.Range (0, this.Kostimi.Length);
			for (int j = 0; j < this.Kostimi.Length; j++) {
				this.Kostimi [j].SetActive (false);
			}
			this.Kostimi [i].SetActive (true);
			
			if (i == 0) {
				this.kaubojKapa.SetActive (true);
			} else if (i == 1) {
				this.ZevsBrada.SetActive (true);
			}

			brojac = 0;
		}

		brojac ++;
		efekat.SetActive(true);
	}

	private void Update () {

		// Back key priority: first the Komunikacija flag, which asks that object to run
		// SkloniChartboost; then the return-to-shop flag; then the living-room decor flag.
		// Otherwise it goes to the previous room. Each origin flag is cleared before navigating,
		// so it does not redirect a later visit.
		if (Input.GetKeyUp (KeyCode.Escape)) {

			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else if(ShopZaCoinsEkran.buyFullGameIzShopa){
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				this.kontrolaProtoka.UpaliShopZaCoins ();
			} else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne){
				DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
				Debug.Log("Upali DecorDnevna iz BuyFullGame");
				this.kontrolaProtoka.UpaliDecorSobuDnevnu ();
			}else{
				this.kontrolaProtoka.UpaliPrethodnuSobu();
			}

		}

		// Press stores the hit object's name. Release fires a click only if the ray hits the same
		// name again, so dragging off a button cancels it.
		if (Input.GetMouseButtonDown (0)) {
			this.rez2dKamera = this.RaycastFunct2DCamera (Input.mousePosition);
			this.AnimacijaDugmeta (this.rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string text = this.RaycastFunct2DCamera (Input.mousePosition);
			if (this.rez2dKamera == text) {
				this.KlikNa2DObjekat (text);
			}
			// The release animation uses the pressed name, not the release hit, so the pressed
			// button always pops back up.
			this.AnimacijaDugmeta (this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat (string imeObjekta) {

		kojiZvuk.PustiZvuk(0);

		// The close button returns to whichever screen opened this one, checking the shop, decor
		// and dress-up flags in that order. If none is set, kojaSoba 3 leads to the previous room
		// and any other value to the living room.
		if (imeObjekta == "xDugmeBuyFullGame") {

			if(ShopZaCoinsEkran.buyFullGameIzShopa){
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			} else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne){
				DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}else if(DressUpSoba.buyFullGameIzDressUp){
				DressUpSoba.buyFullGameIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu();
			}else if(KontrolaProtokaKrozEkrane.kojaSoba == 3){
				kontrolaProtoka.UpaliPrethodnuSobu();
			}else{
				kontrolaProtoka.UpaliSobuDnevnu();
			}
				
		} else if (imeObjekta == "BuyFullGameDugme") {
			
			// The purchase id depends on the static prikaziSpecial flag. Nothing is requested when
			// no Komunikacija object was found in OnEnable.
			if(Komunikacija.prikaziSpecial){
				if (this.kom != null) {
					this.kom.InAppKupovina ("InAppSpecialOffer");
				}

			}else{
				
				if (this.kom != null) {
					this.kom.InAppKupovina ("InAppFullGame");
				}
			}
		}
	}

	/// <summary>
	/// Hides every accessory group plus the two costume extras, so each step starts from a bare
	/// avatar.
	/// </summary>
	private void UgasiSveOutFitove () {
		for (int i = 0; i < this.OutFit.Length; i++) {
			this.OutFit [i].SetActive (false);
		}

		for (int j = 0; j < this.Naocare.Length; j++) {
			this.Naocare [j].SetActive (false);
		}

		for (int l = 0; l < this.Kape.Length; l++) {
			this.Kape [l].SetActive (false);
		}

		for (int m = 0; m < this.BradeBrkovi.Length; m++) {
			this.BradeBrkovi [m].SetActive (false);
		}

		for (int n = 0; n < this.Kostimi.Length; n++) {
			this.Kostimi [n].SetActive (false);
		}

		this.kaubojKapa.SetActive (false);
		this.ZevsBrada.SetActive (false);
	}

	private void OnDisable () {

		CancelInvoke("MenjajStajlinege");
		kojiZvuk.ZaustaviJedanZvuk(26); 
		efekat.SetActive (false);
	}

	/// <summary>
	/// on 0 means press and anything else means release. pom keeps the pressed name between the two
	/// calls. For the buy button the blink is stopped while it is held and restarted on release.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on) {
		if (on == 0) {
			this.pom = arg;

			if(pom == "BuyFullGameDugme" && GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null){
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("treperiDugme",false);
			}

			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {

			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}

			if(pom == "BuyFullGameDugme" && GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null){
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("treperiDugme",true);
			}
		}
	}
	
	/// <summary>
	/// Casts up to 30 units from the HUD camera through the pointer position and returns the hit
	/// object's name, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out raycastHit, 30f)) {
			return raycastHit.transform.name;
		}
		return string.Empty;
	}
}
