/*
 * Moves the object once at start so its x matches the right screen edge as seen by the camera on
 * HudKamera, keeping y and z.
 */
using UnityEngine;

public class zalepiDesnoMiniGames : MonoBehaviour {

	private Camera GlavnaKameran;

	private float xPoz;

	// Use this for initialization
	void Start () {


		GlavnaKameran = GameObject.Find("HudKamera").GetComponent<Camera>();
		
		xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x; // Screen.Width na desnoj strani
		
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);




	}
	

}
