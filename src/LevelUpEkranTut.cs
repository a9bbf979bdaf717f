/*
 * Each time it is enabled, this level-up screen hides the bedroom and shared room objects, adds
 * 100 to the stored coin count and plays two sounds 3.2 s apart. Clicks are accepted only after 4
 * s. A click then logs a tutorial-completion event and activates the loader object.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour
{
	bool mozeKlik;
	public GameObject spavacaSoba;
	public GameObject zajednickoZaSobe;
	public GameObject lodaer;

	Komunikacija kom;
	public KontrolaZvuka kojiZvuk;
	
	void OnEnable()
	{
	
		spavacaSoba.SetActive(false);
		zajednickoZaSobe.SetActive(false);
		
		int koinicija = PlayerPrefs.GetInt("brojKoina");
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first award stores 100; a stored
		// 250 becomes 350.
		int dodaj = koinicija + 100;
		PlayerPrefs.SetInt("brojKoina", dodaj);
		
		if (kom == null && GameObject.Find("Komunikacija") != null) kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		
		StartCoroutine("PustiZvuk");
		mozeKlik = false;
		// Clicks stay blocked until OmoguciKlik runs 4 s later, just after the second sound has
		// started at about 3.3 s.
		Invoke("OmoguciKlik", 4f);	
	}
	
	IEnumerator PustiZvuk()
	{
		yield return new WaitForSeconds(0.1f);
		kojiZvuk.PustiZvuk(41);
		yield return new WaitForSeconds(3.2f);
		kojiZvuk.PustiZvuk(37);
	}
	
	void OmoguciKlik()
	{
		Debug.Log("sad moze");
		mozeKlik = true;
	}
	void Update()
	{
		if (Input.GetMouseButtonUp(0) && mozeKlik)
		{
			kojiZvuk.PustiZvuk(0);
			
				if (kom != null) kom.LogujFlurryDogadjaj("Tutorijal: ZavrsioTutorijal");
				
			lodaer.SetActive(true);
		}
	}
}
