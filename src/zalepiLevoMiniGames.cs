/*
 * Works the same way for the left edge: screen x 0 through the HudKamera camera gives the world x,
 * and y and z stay unchanged.
 */
using UnityEngine;

public class zalepiLevoMiniGames : MonoBehaviour {

	private Camera GlavnaKamera;
	
	private float xPoz;

	// Use this for initialization
	void Start () {

		GlavnaKamera = GameObject.Find("HudKamera").GetComponent<Camera>();
		xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);

	}
	

}
