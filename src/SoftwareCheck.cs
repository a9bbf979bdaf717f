/*
 * Slides a dialog in as soon as the object is enabled and handles taps on its buttons through a
 * raycast from the HUD camera. A press stores the name of the hit object and sets that object's
 * Animator flag dugmePritisnuto. The release raycasts again, acts only if it hits the same name,
 * then clears the flag. Either known button lowers DijalogSpusten and, one second later, asks
 * kontrolaDijaloga to shut the dialogs. DugmeUpdateGame first sends RateUS to a Komunikacija
 * object if one exists.
 */
using UnityEngine;
using System.Collections;

public class SoftwareCheck : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;

	public Animator dijalogSlideAnim;
	public static bool proverioSad = false;
	public KontrolaDijaloga kontrolaDijaloga;

	void OnEnable() {
		ImaUpdate ();
	}

	void ImaUpdate ()
	{
		dijalogSlideAnim.SetBool ("DijalogSpusten", true);
	}

	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);

		}
		else if (Input.GetMouseButtonUp(0)) {
			string rez2dKameraZaIzlaz = RaycastFunct2DCamera (Input.mousePosition);
			// A drag that starts on one button and ends elsewhere gives different names, so no
			// click fires.
			if (rez2dKamera == rez2dKameraZaIzlaz) {
				KlikNa2DObjekat (rez2dKameraZaIzlaz);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "xDugmeUpdate") {
			dijalogSlideAnim.SetBool ("DijalogSpusten", false);
			StartCoroutine (UgasiDijalog ());
		} else if (imeObjekta == "DugmeUpdateGame") {
			if (GameObject.Find ("Komunikacija")) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "RateUS");
			}
			dijalogSlideAnim.SetBool("DijalogSpusten", false);
			StartCoroutine (UgasiDijalog ());
		}
	}

	IEnumerator UgasiDijalog() {
		yield return new WaitForSeconds (1f);
		kontrolaDijaloga.UgasiDijaloge ();
	}


	string pom = string.Empty;
	/// <summary>
	/// The press saves its name in pom, and the release ignores arg and clears the flag on pom.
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

		// The mouse point is shifted 4.71 along z, and hits count only within 30 units; a miss
		// returns an empty string.
		var ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return System.String.Empty;
	}

	string RaycastFunct3DCamera(Vector3 tach) {

		RaycastHit hit;

		var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return System.String.Empty;
	}

}
