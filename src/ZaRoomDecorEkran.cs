/*
 * Handles taps on the room-decor screen. A HUD-camera raycast names the object under the pointer
 * at press and at release; a matching pair calls ClickOn, where a name containing
 * "CeloDugmeButton" opens room decor and one containing "tapToContinue" returns to the share
 * screen through PaintScreen. Pressed objects get the buttonPressed animator flag.
 */
using System;





using UnityEngine;






public class ZaRoomDecorEkran : MonoBehaviour
{
	
	
	public Camera HudCamera;
	
	private string rez2dKamera = string.Empty;
	
	
	
	
		
	private SoundControl soundCtrl;

	private CommunicationColoringPages com;

	public PaintScreen paintScreen;







	/// <summary>
	/// Looks up the sound and communication objects by name each time the screen is enabled; either
	/// keeps its previous value when not found.
	/// </summary>
	void OnEnable ()
	{
		
		
		
		if (GameObject.Find ("CommunicationColoringPages") != null) {
			com = GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ();
		}
		



		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}
		
		
		
	}
	
	
	
	
	
	void OnDisable ()
	{
		
		
		
		
		
	}






	void Start ()
	{
		
	
		
	}
	
	
	
	



	private string pom = string.Empty;





	void Update ()
	{
		
		
		
		




		
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			
			
		}
		
		
		
		
		
		if (Input.GetMouseButtonDown (0)) {
			
			
			
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
			
			




			ButtonAnim (rez2dKamera, 0);
			
			
			
			
			return;
			
			
			
		}






		
		
		if (Input.GetMouseButtonUp (0)) {
			
			string rez2dkameraUpe = RaycastFunct2DCamera (Input.mousePosition);
			
			
			// There is no duration limit: any press and release on the same name counts, including
			// two misses with empty names.
			if (	(rez2dKamera == rez2dkameraUpe)     ) {
				
				ClickOn (rez2dkameraUpe);
				
				

				
			}


			ButtonAnim (rez2dKamera, 1);

			
			
			
			
			return;
			
			
		}



		
	}

	
	
	
	/// <summary>
	/// Matches by substring, so the sound plays for any name containing "Button", and the
	/// "CeloDugmeButton" check runs before "tapToContinue".
	/// </summary>
	private void ClickOn (string boxName)
	{



		if (boxName.Contains("Button") && soundCtrl != null) {
			soundCtrl.PustiZvuk (0);
		}





		if (boxName.Contains("CeloDugmeButton")) {
			paintScreen.OpenRoomDecor ();
		}

		else if (		(boxName.Contains("tapToContinue"))) {
			paintScreen.ReturnToShareScreen ();
		}



	}


	
	
	void ButtonAnim (string arg, int on)
	{

		if (on == 0) {

			pom = arg;


			
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", true);
				
				
			}
			
			
			
		} else {

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", false);
				
				
			}
			
		

		}


	}	
	
	
	/// <summary>
	/// Returns the hit transform's name within 30 units, or empty.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach) {
		
		
		
		RaycastHit hit;
		
		
		
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		
		
		if (Physics.Raycast (ray, out hit, 30f)) {
			
			
			
			return hit.transform.name;
			
			
		}
		
		
		
		
		
		return string.Empty;
		
		
	}







	
	
	
	
	
}
