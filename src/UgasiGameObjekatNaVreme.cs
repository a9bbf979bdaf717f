/*
 * Shows a timed bubble: enabling sets the shared KontrolaProtokaKrozEkrane.aktivanBubble flag, and
 * after vreme seconds the object turns itself off; disabling early also clears the flag.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour
{
	public float vreme=1;
	void OnEnable()
	{
		KontrolaProtokaKrozEkrane.aktivanBubble = true;
		StartCoroutine ("Ugasi");
	}

	IEnumerator Ugasi()
	{
		yield return new WaitForSeconds (vreme);
		KontrolaProtokaKrozEkrane.aktivanBubble = false;
		gameObject.SetActive (false);

	}
	void OnDisable()
	{
		KontrolaProtokaKrozEkrane.aktivanBubble = false;
	}
}
