/*
 * On each enable, moves the object's x to the world x of the screen's left edge, logs it, and
 * keeps y and z. The depth passed is the object's z minus the camera's z.
 */
using UnityEngine;

public class zalepiLevo1 : MonoBehaviour 
{

	public Camera GlavnaKamera;
		
	float xPoz;
	
	void OnEnable()
	{
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z - GlavnaKamera.transform.position.z)).x;

        Debug.Log("***********************************");
        Debug.Log("xPoz je " + xPoz + " za objekat : " + gameObject.name);

        transform.position = new Vector3( xPoz, transform.position.y, transform.position.z  );
	}

}
