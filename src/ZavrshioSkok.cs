/*
 * Hop tells the object named Kontrola to run KrajJedne.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

	public void Hop () {

		GameObject.Find ("Kontrola").SendMessage ("KrajJedne");
	
	}

}
