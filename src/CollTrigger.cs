/*
 * Counts passes: an accepted trigger entry messages "Kontrola", hides Dete, and blocks further
 * entries for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class CollTrigger : MonoBehaviour {

	public GameObject Dete;





	void OnTriggerEnter(Collider col){

		if (moze) {

			moze = false;

			Debug.Log ("PROSAO JE: " + col.name);

			GameObject.Find ("Kontrola").SendMessage ("PovecajBroj");

			StartCoroutine ("Cekaj");


			Dete.SetActive (false);



		}


	}




	private bool moze = true;





	/// <summary>
	/// Reopens counting after 1.5 seconds.
	/// </summary>
	IEnumerator Cekaj(){


		yield return new WaitForSeconds (1.5f);

		moze = true;


	}



}
