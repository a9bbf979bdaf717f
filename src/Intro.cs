/*
 * Plays an opening sequence and lets a mouse release move on only after a fixed delay. Start plays
 * the intro clip and starts two coroutines that run side by side. One schedules the pacifier and
 * puppy sounds. The other sets mozeKlik after 10 seconds, and Update checks it before storing 11
 * in MedjuScenaLoader.sceneForLoadMedjuscena and loading scene index 12.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour
{	bool mozeKlik;
	public AudioSource intro;
	public AudioSource pacifier;
	public AudioSource puppy;
	float razmak=0.8f;
	void Start()
	{	mozeKlik=false;
		StartCoroutine("UcitajTutorijal");

		intro.Play();
		StartCoroutine("Cuclaj");
	}
	
	/// <summary>
	/// Plays the pacifier clip twelve times, the first at 0.2 s and then one every razmak (0.8 s).
	/// The last falls at 0.2 + 11 × 0.8 = 9.0 s and the puppy clip at 10.8 s.
	/// </summary>
	IEnumerator Cuclaj()
	{	yield return new WaitForSeconds(0.2f);
		
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
		yield return new WaitForSeconds(razmak);
		pacifier.Play();
	
		yield return new WaitForSeconds(1.8f);
		puppy.Play();
		
	}

	IEnumerator UcitajTutorijal()
	{	yield return new WaitForSeconds(10f);
		Debug.Log("Moze Da Klikne");
		mozeKlik=true;
	}
    void Update()
    {
       	 if(Input.GetMouseButtonUp(0) && mozeKlik){
       	 	Debug.Log("Ucitaj Tutorijal");
 	     MedjuScenaLoader.sceneForLoadMedjuscena = 11;                                                                                                                
		 Application.LoadLevelAsync(12);
     }
    }
}
