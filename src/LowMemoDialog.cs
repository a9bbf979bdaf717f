/*
 * Runs the low-memory dialog, clicked through a HUD camera. On enable it raises
 * DialogsControl.dialogActive, finds the coloring-pages hub and the sound object, and logs a
 * LowMemoryDialog event; disabling clears the flag. Escape sends SkloniChartboost to Komunikacija
 * when Komunikacija.Chartboost is set, and otherwise closes all dialogs. A press animates the hit
 * button until release, and ClickOn fires only when the release hits the same name. Ok and Close
 * both just close the dialogs.
 */
using UnityEngine;

public class LowMemoDialog : MonoBehaviour {
	public Camera HudCamera;
	private CommunicationColoringPages com;
	public DialogsControl dialogCon;
	private string rez2dKamera=string.Empty;
	private string pom=string.Empty;

	private SoundControl soundCtrl;

	//Dijalog za mnogo zauzele memorije PROBA
	void OnEnable () {
		DialogsControl.dialogActive = true;
		if (GameObject.Find ("CommunicationColoringPages") != null) 
			com = GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ();

		if(GameObject.Find ("Sounds")!=null)
			soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();

		if(com!=null)
			com.LogFlurryEvent ("LowMemoryDialog");
	}

	void OnDisable(){
		DialogsControl.dialogActive = false;
	}

	void Start () {
	}

	void Update(){

		if (Input.GetKeyUp ( KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				dialogCon.TurnOffAllDialogs ();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnim (rez2dKamera, 0);


		} else if (Input.GetMouseButtonUp (0)) {
			string strNew = RaycastFunct2DCamera (Input.mousePosition);
			// Comparing the two names means a drag from one button to another, or off every
			// button, cancels the click.
			if (rez2dKamera == strNew)
				ClickOn (strNew);
			ButtonAnim (rez2dKamera, 1);
		}
	}


	//Svi taseri u dijalogu
	void ClickOn(string boxName){
		// The click sound is skipped when no Sounds object was found at enable.
		if (boxName.Contains ("Button")) {
			if (soundCtrl != null)
				soundCtrl.PustiZvuk (0);
		}
		if(boxName.Contains("CloseButton")) {
			dialogCon.TurnOffAllDialogs ();
		}else if(boxName.Contains("OkButton")) {
			dialogCon.TurnOffAllDialogs ();
		}
	}

	//Animacija tastera
	void ButtonAnim(string arg,int on){
		if (on == 0) {
			pom = arg;
			if ((GameObject.Find (pom)!=null) && (GameObject.Find (pom).GetComponent<Animator> ()!=null))
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", true);
		} else {
			if ((GameObject.Find (pom)!=null) && (GameObject.Find (pom).GetComponent<Animator> ()!=null))
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", false);
		}
	}


	//Raycast
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) 
			return hit.transform.name;
		return string.Empty;
	}

}
