/*
 * Hides its own GameObject vreme seconds (0.7 by default) after each time it is enabled.
 */
using System.Collections;
using UnityEngine;

public class UgasiSe : MonoBehaviour {

	public float vreme = 0.7f;

	private void OnEnable()
	{
		StartCoroutine ("Gasi");
	}

	IEnumerator Gasi()
	{
		yield return new WaitForSeconds (vreme);
		gameObject.SetActive (false);
	}

}
