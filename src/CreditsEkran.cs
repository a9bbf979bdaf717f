/*
 * Runs the credits screen: the back key or the close button returns to the legal and support
 * screen. Clicks come from HUD-camera raycasts on pointer press and release, and fire only when
 * both hit the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsEkran : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private string pom = string.Empty;

	private void Start ()
	{

	}

	private void Update ()
	{

		// If the Komunikacija flag is set, back asks that object to run SkloniChartboost instead
		// of leaving the screen.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				this.kontrolaProtoka.UpaliLeagalandSupport ();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			this.rez2dKamera = this.RaycastFunct2DCamera (Input.mousePosition);
			this.AnimacijaDugmeta (this.rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string text = this.RaycastFunct2DCamera (Input.mousePosition);
			// A click fires only when release and press hit the same object name.
			if (this.rez2dKamera == text) {
				this.KlikNa2DObjekat (text);
			}
			this.AnimacijaDugmeta (this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat (string imeObjekta)
	{
		// Only the close button is handled. Any other hit name is ignored, and no sound plays for
		// it.
		if (imeObjekta == "xDugmeCredits") {
			kojiZvuk.PustiZvuk(0);
			this.kontrolaProtoka.UpaliLeagalandSupport ();
		} 
	}

	/// <summary>
	/// on 0 stores the pressed name in pom and shows the pressed state. Release clears the state on
	/// that same stored object.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on) {
		if (on == 0) {
			this.pom = arg;
			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {
			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera ray, or an empty
	/// string on a miss.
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
