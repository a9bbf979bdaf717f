/*
 * Runs a tutorial bedroom scene. On enable it places the pet model and the main camera from fixed
 * values in PozicijePandePoSobama, resets both flags and shows the room button. Each tap is
 * raycast through the HUD camera and the main camera; a HUD hit takes priority, and a click counts
 * only if press and release hit the same name. A first lamp tap runs Zaspi, which dims ambient
 * light, locks clicks and plays the sleep animations and energy. A later tap restores the light
 * and opens the naming panel one second after.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSobaTut : MonoBehaviour {

	public KontrolaAnimacijaTut animacije;

	public Transform Panda3DModel;
	public Transform Velicina3DModela;

	public Camera HudCamera;
	public Camera MainCamera;

	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;
	public GameObject zvezdiceSpavanje;


	private string rez2dKamera, rez3dKamera;

	/// <summary>
	/// OnemoguciKlik refuses lamp and 3D clicks while Zaspi runs; UgasenoSvetlo picks which branch
	/// a lamp click takes.
	/// </summary>
	private bool OnemoguciKlik;
	private bool UgasenoSvetlo;
	private float Sirina;

	public GameObject[] bubbles;


	void PodesiModelIKameru() {
		PodesiModel ();
		PodesiKameruZaSobu ();
	}
	void PodesiModel() {
		Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaSpavacaSoba;
		Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaSpavacaSobaBaby;
		Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotacijaMalogPsaSpavacaSoba;
	}

	void PodesiKameruZaSobu() {
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereSpavacaSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereSpavacaSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereSpavacaSobaMaliPas;
	}

	void OnEnable() {
		PodesiModelIKameru ();
		OnemoguciKlik = false;
		UgasenoSvetlo = false;
		AktivnoDugmeZaSobu.SetActive (true);
	}

	/// <summary>
	/// Stopping by name halts Zaspi because KlikNaLampu starts it with the string form of
	/// StartCoroutine.
	/// </summary>
	void OnDisable() {
		RenderSettings.ambientLight = Color.white;
		StopCoroutine ("Zaspi");
		StopCoroutine ("ZaspiSam");
		if (AktivnoDugmeZaSobu != null) {
			if (AktivnoDugmeZaSobu.activeInHierarchy) {
				AktivnoDugmeZaSobu.SetActive (false);
			}
		}
	}

	void Awake() {
	}

	void Start() {
		Sirina = Screen.width;
	}

	void Update() {

		// Escape first dismisses Chartboost if that flag is set; otherwise it skips the tutorial
		// unless a dialog is open.
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				if (!KontrolaDijaloga.aktivanDijalog) {
					Debug.Log ("ugasi igricu iz Kuhinje");
					kontrolaProtokaKrozEkrane.PreskociTutorijal ();
				}
			}
		}
	
		if (Input.GetMouseButtonDown(0)) {
			StopCoroutine ("ZaspiSam");
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if (rez2dKamera != System.String.Empty) {
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0)) {
			string rez2dKameraZaIzlaz = RaycastFunct2DCamera (Input.mousePosition);
			string rezZB = RaycastFunct3DCamera (Input.mousePosition);

			// An empty HUD result on press means the tap missed every button, so the two
			// main-camera names are compared instead.
			if (rez2dKamera == System.String.Empty) {
				if (!OnemoguciKlik) {
					if (rez3dKamera == rezZB) {
						KlikNa3DObjekat (rezZB);
					}
				}
			} else {
				if (rez2dKamera == rez2dKameraZaIzlaz) {
					KlikNa2DObjekat (rez2dKameraZaIzlaz);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}


	void KlikNa3DObjekat(string imeObjekta) {

	}

	void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "LampaCol") {
			if (!OnemoguciKlik) {
				if (!KontrolaAnimacija.zabranaKlika) {
					Debug.Log ("Kliknuo na lampu");
					KlikNaLampu ();
				}
			}
		} else if (imeObjekta == "SkipDugme") {
			zvuci.PustiZvuk (0);
			kontrolaProtokaKrozEkrane.PreskociTutorijal ();
		}
	}

	void KlikNaLampu() {
		// Lamp clicks are refused while OnemoguciKlik is set, so this else branch is reached only
		// after Zaspi clears it, about 8.6 s (4.166 + 4.44) after the first tap.
		if (!UgasenoSvetlo) {
			zvuci.PustiZvuk (16);
			StartCoroutine("Zaspi");
			bubbles [0].SetActive (false);
			bubbles [1].SetActive (false);
		} else {
			zvuci.PustiZvuk (17);
			animacije.PustiIdle ("sadsa");
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			StopCoroutine ("Zaspi");
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			bubbles [0].SetActive (false);
			bubbles [1].SetActive (false);
			StartCoroutine (NameYourPet());
			
		}
	}

	public GameObject upaliNameYourPat;
	IEnumerator NameYourPet(){
		yield return new WaitForSeconds (1f);
		upaliNameYourPat.SetActive (true);
	}

	/// <summary>
	/// Timeline after the tap: the sleep loop and energy start at 4.166 s. At 8.606 s the bubbles
	/// swap and clicks unlock. Idle resumes at 10.606 s.
	/// </summary>
	IEnumerator Zaspi() {
		RenderSettings.ambientLight = Color.gray;
		UgasenoSvetlo = true;
		OnemoguciKlik = true;
		animacije.PripremaSpavanja ();
		yield return new WaitForSeconds (4.166f);
		animacije.SpavaLoop ();
		energije.SpavaTut ();
		yield return new WaitForSeconds (4.44f);
		animacije.NaspavaoSe ();
		bubbles [0].SetActive (false);
		bubbles [1].SetActive (true);
		OnemoguciKlik = false;
		yield return new WaitForSeconds(2f);
		animacije.PustiIdle ("sadsa");
	}

	string pom = string.Empty;
	/// <summary>
	/// pom carries the pressed name from press to release, so the release clears the same Animator.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}

		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach) {

		RaycastHit hit;
		
		// The mouse point is shifted 4.71 along z, and hits count only within 30 units. A miss
		// returns an empty string, which Update reads as no HUD button.
		var ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return System.String.Empty;
	}

	string RaycastFunct3DCamera(Vector3 tach) {
		
		RaycastHit hit;
		
		var ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return System.String.Empty;
	}


}
