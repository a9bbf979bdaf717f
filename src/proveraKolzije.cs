/*
 * On each particle hit, spawns the splash prefab at the hitting object's x, this object's y and z
 * -0.2.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {
	public GameObject splash;
	Vector3 pozDole;
	void Start () {
	}

	void OnParticleCollision(GameObject other)
	{
		pozDole= new Vector3(other.transform.position.x,gameObject.transform.position.y,-0.2f);
		Instantiate(splash,pozDole,gameObject.transform.rotation);
	}

}
