/*
 * On each enable, snaps the object's x to the screen's left edge as given by GlavnaKamera, using
 * its own z as depth. It then records cetkica's world position in a static field.
 */
using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour 
{

	public Camera GlavnaKamera;
		
	float xPoz;

	/// <summary>
	/// Static, so every instance shares it and the most recently enabled one sets it; it is read
	/// after the snap, so it reflects any move cetkica made along with this object.
	/// </summary>
	public static Vector3 pocPozCetkice; 
	public Transform cetkica;
	
	void OnEnable()
	{
		xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z)).x;

		Debug.Log("***********************************");
        Debug.Log("xPoz je " + xPoz + " za objekat : " + gameObject.name);


		transform.position = new Vector3( xPoz, transform.position.y, transform.position.z  );

		pocPozCetkice = cetkica.position;
	}
}
