/*
 * On each enable, moves the object's x to the world x of the screen's left edge, logs it, and
 * keeps y and z. The object's own z is the depth passed to ScreenToWorldPoint.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour 
{

	public Camera GlavnaKamera;
		
	float xPoz;
	
	void OnEnable()
	{
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z)).x;

        Debug.Log("***********************************");
        Debug.Log("xPoz je " + xPoz + " za objekat : " + gameObject.name);

        transform.position = new Vector3( xPoz, transform.position.y, transform.position.z  );
	}

}
