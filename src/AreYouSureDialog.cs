/*
 * Runs a yes/no confirmation dialog that is clicked through a HUD camera. While enabled, it hides
 * the main camera object and raises the shared DialogsControl.dialogActive flag, and disabling
 * restores both. Escape sends SkloniChartboost to the Komunikacija object when
 * Komunikacija.Chartboost is set, and otherwise closes all dialogs. Mouse presses are raycast to a
 * collider name, and the pressed button stays animated until release. ClickOn fires only when the
 * release hits the same name: Yes closes the dialogs and asks paintScreen to reset the image,
 * while No and Close only close them.
 */
using UnityEngine;

public class AreYouSureDialog : MonoBehaviour {
	public Camera HudCamera;
	private CommunicationColoringPages com;
	public DialogsControl dialogCon;
	public PaintScreen paintScreen;
	public GameObject mainCam;
	private string rez2dKamera=string.Empty;
	private string pom=string.Empty;
	private SoundControl soundCtrl;



	void OnEnable () {
		mainCam.SetActive (false);
		DialogsControl.dialogActive = true;
		if (GameObject.Find ("CommunicationColoringPages") != null) 
			com = GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ();

		if(GameObject.Find ("Sounds")!=null)
			soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
	}

	void OnDisable(){
		mainCam.SetActive (true);
		DialogsControl.dialogActive = false;
	}

	void Start () {
	}

	//pritisak tipki back ako je chartboost ne prikazuje se opet dialog
	void Update(){
		if (Input.GetKeyUp ( KeyCode.Escape)) {//Hendlovanje hendver dugmeta
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				dialogCon.TurnOffAllDialogs ();
			}
		}



		// A press stores the collider name under the pointer, so the release can compare against
		// it and clear the same button's animation.
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnim (rez2dKamera, 0);


		} else if (Input.GetMouseButtonUp (0)) {
			string strNew = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == strNew)
				ClickOn (strNew);
			ButtonAnim (rez2dKamera, 1);
		}
	}

	//Svi tasteri u dijalogu
	void ClickOn(string boxName){
		if (boxName.Contains ("Button"))
			soundCtrl.PustiZvuk (0);
		if(boxName.Contains("CloseButton")) {
			dialogCon.TurnOffAllDialogs ();
		}else if(boxName.Contains("YesButton")) {
			dialogCon.TurnOffAllDialogs ();
			paintScreen.ResetImageFromDialog ();
		}else if(boxName.Contains("NoButton")) {
			dialogCon.TurnOffAllDialogs ();
		}
	}


	//Animacija tastera
	void ButtonAnim(string arg,int on){
		if (on == 0) {
			// pom keeps the pressed name, so the release resets the animator of the button that
			// was pressed even if the pointer has moved off it.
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
