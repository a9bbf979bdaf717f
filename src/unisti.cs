/*
 * After vreme seconds, removes its object: destroys it when UnistiUgasi is set, otherwise switches
 * it off and restarts the timer on each re-enable.
 */
using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour {
	public float vreme;
	public bool UnistiUgasi;

	// Use this for initialization
	void Start () {
		StartCoroutine("Unisti");
	}
	
	void OnEnable()
	{
		if(!UnistiUgasi)
			StartCoroutine("Unisti");
	}
	IEnumerator Unisti()
	{
		yield return new WaitForSeconds(vreme);
		if(UnistiUgasi)
			Destroy(gameObject);
		else
			gameObject.SetActive(false);
	}
}
