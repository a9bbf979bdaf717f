/*
 * Lets the player name the pet. On enable it hides the animation controller and opens the
 * on-screen keyboard filled with the name saved under imePande. Each frame it copies the keyboard
 * text into the label and PlayerPrefs. It handles HUD clicks whose press and release hit the same
 * object. Leaving by Escape, the x button or OK opens RewardDijalog the first time, as marked by
 * the PrikazaoReward key, and the loader after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using ExtensionMethods;
using ArabicSupport;

using UnityEngine.UI;

public class NameYourPat : MonoBehaviour
{

	public Camera HudCamera;
	private string rez2dKamera;

	public GameObject kontrolaAnimacije;
	/// <summary>
	/// Created by UpaliTastaturu on enable and by the edit button; Update checks for null before
	/// reading it.
	/// </summary>
	private TouchScreenKeyboard keyboard;
	public TextMesh imeSlonaTXT;
	string imeSlona = "Charlie";

	public KontrolaZvuka zvuk;

	Komunikacija kom;
	public GameObject loader, RewardDijalog;

	void OnEnable ()
	{
		// In test mode the key is deleted, so the reward dialog shows again on each enable.
		if(Komunikacija.test) PlayerPrefs.DeleteKey("PrikazaoReward");


			kontrolaAnimacije.SetActive (false);
			UpaliTastaturu ();

	}

	void UpaliTastaturu ()
	{
		//pokaze keyboard i stavlja ime slona iz playerPrefsa
		imeSlona = PlayerPrefs.GetString ("imePande", "Charlie");
		imeSlonaTXT.text = imeSlona.ToString();

		// Hides the platform's text field above the keyboard; the TextMesh label shows the typed
		// name instead.
		TouchScreenKeyboard.hideInput = true;
		keyboard = TouchScreenKeyboard.Open (imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);
		if (keyboard.active == false) {			
			Debug.Log ("aktivira keyboardddddddddddd");
			keyboard.active = true;
			
			
		}
	}

	public void UgasiTastaturu ()
	{
		keyboard.active = false;
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (keyboard != null) {
				if (keyboard.active == true) {
					UgasiTastaturu ();
				}
			}

		
			// Same first-time check as the x button, but without the click sound or delay.
			if(!PlayerPrefs.HasKey("PrikazaoReward")){

				PlayerPrefs.SetString("PrikazaoReward","sadsa");

				//the reward screen has not been shown yet, so show it
				RewardDijalog.SetActive(true);
				this.gameObject.SetActive(false);
			}
			else{
				loader.SetActive(true);
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
		} else if (Input.GetMouseButtonUp (0)) {
			string SadzajKlika = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == SadzajKlika) {
				KlikNa2DObjekat(SadzajKlika);
			}
			
		}
		// Skipped on platforms without a touch keyboard, where the saved name stays unchanged.
		if (TouchScreenKeyboard.isSupported) {
			if (keyboard != null) {

				// Names of 1 to 13 characters are shown and saved. Longer text is cut to its first
				// 13 characters before saving; for example, a 20-character entry saves characters
				// 0 to 12. Empty text shows and saves Charlie.
				if (keyboard.text.Length < 14 && keyboard.text.Length > 0) {

					imeSlonaTXT.text = keyboard.text;
					imeSlona = keyboard.text.ToString ();
					PlayerPrefs.SetString ("imePande", imeSlona);
				} else if (keyboard.text.Length > 0) {
					imeSlona = keyboard.text.ToString ().Substring (0, 13);
					PlayerPrefs.SetString ("imePande", imeSlona);
				} else if (keyboard.text.Length <= 0) {
					imeSlonaTXT.text ="Charlie";

					PlayerPrefs.SetString ("imePande", "Charlie");
				}
			}
		}
	}


	void KlikNa2DObjekat (string imeObjekta)
	{
		zvuk.PustiZvuk (0);
		// Started by name; the coroutine acts 0.1 s after the click sound starts.
		StartCoroutine ("SacekajZbogZvukaDugmeta", imeObjekta);
	}

	IEnumerator SacekajZbogZvukaDugmeta (string imeObjekta)
	{
		yield return new WaitForSeconds (0.1f);
		if (imeObjekta == "xDugme") {
			if(!PlayerPrefs.HasKey("PrikazaoReward")){
				//the reward screen has not been shown yet, so show it
				PlayerPrefs.SetString("PrikazaoReward","sadsa");
				this.gameObject.SetActive(false);
				RewardDijalog.SetActive(true);
			}
			else{
				loader.SetActive(true);

			}

		} else if (imeObjekta == "OkDugme") {
			// OK closes the keyboard first; otherwise it leaves the same way as the x button.
			UgasiTastaturu ();
			if(!PlayerPrefs.HasKey("PrikazaoReward")){
				//the reward screen has not been shown yet, so show it
				PlayerPrefs.SetString("PrikazaoReward","sadsa");
				this.gameObject.SetActive(false);
				RewardDijalog.SetActive(true);
			}
			else{
				loader.SetActive(true);
				
			}
		}  else if (imeObjekta == "EditDugme") {
			// Reopening reloads the saved name into the keyboard and label.
			if (TouchScreenKeyboard.isSupported) {
				UpaliTastaturu ();
				
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera's ray through
	/// the pointer, or string.Empty on a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){ 
		
		RaycastHit hit2;
		Ray ray2 = this.HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray2, out hit2, 30)) {
			return hit2.transform.name;
		} else {
			return string.Empty;
		}
	}



}
