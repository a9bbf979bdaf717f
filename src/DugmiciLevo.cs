/*
 * Snaps the object's x to the left screen edge as seen by HUDCamera, once at start, keeping its y
 * and z.
 */
using UnityEngine;




public class DugmiciLevo : MonoBehaviour {



	public Camera HUDCamera;



	// Use this for initialization

	void Start () {



		float xPoz = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;





		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);



	}

	



}
