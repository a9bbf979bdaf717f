/*
 * End-of-minigame screen. Start shows the coin reward, adds it to the saved total, sets the shared
 * KontrolaEnergija flags, logs an event and then asks Komunikacija for ads. Update turns Escape
 * and button taps into actions. A tap is a press and a release: the press stores the name of the
 * hit object and animates it, and the release acts only when the same object is hit again.
 */
using UnityEngine;
using System.Collections;

public class KrajEkranRedHands : MonoBehaviour {
	
	public static int BrojSmrti = 1;

	public int kolikoNovcica = 50;

	public AudioSource KlikZvuk;
	private string rez;
	private string pom = string.Empty;

	public int KojaIgrica;

	public string reklameParametar;

	public GameObject loader;

	public TextMesh CoinsScoreTXT;
	// Use this for initialization
	void Start () 
	{
		CoinsScoreTXT.text = kolikoNovcica.ToString();

		// A missing key reads as 0, so the first reward of 50 saves 50; with 120 stored, 170 is
		// written back.
		int pomBrojacCoina = PlayerPrefs.GetInt("brojKoina");
		int novBrojac = pomBrojacCoina + kolikoNovcica;

		PlayerPrefs.SetInt("brojKoina",novBrojac);
		
		KontrolaEnergija.odigraoMiniIgricu = true;
		KontrolaEnergija.brojacPartijaMiniGames++ ;

		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre" + Application.loadedLevelName.ToString());

		StartCoroutine("PustiReklame");
			
	}

	IEnumerator PustiReklame()
	{
		yield return new  WaitForSeconds(0.01f);
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice");
	}

	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While the Chartboost flag is set, Escape dismisses that overlay instead of showing
			// the loader.
			if(!Komunikacija.Chartboost)	
				loader.SetActive(true);
			else
			{
		
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);


			if(rez != string.Empty)
			{
				AnimacijaDugmeta(rez,0);
				
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{			
			
			if(rez != string.Empty)
			{
				string rez1 = RaycastFunct(Input.mousePosition);
				// If the finger leaves the button before release the names differ and no action
				// runs, so the tap is cancelled.
				if(rez == rez1)
				{
					if(rez1 == "LeaderboardDugme")
					{
						KlikZvuk.Play();
					}
					
					else if(rez1 == "RestartDugme")
					{
						KlikZvuk.Play();
						// After the reload, kontrolerEkrana.Start sees this flag, clears it and
						// opens screen 1 instead of screen 3.
						kontrolerEkrana.Resteratovano = true;
						Application.LoadLevel(Application.loadedLevel);

					}
					
					else if(rez1 == "QuitDugme")
					{
						KlikZvuk.Play();
						loader.SetActive(true);
					}

					else if(rez1 == "DoubleCoinsDugme")
					{
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija") != null)
							GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
					}
				}
			}

			// The pressed look is cleared even for a cancelled tap, because AnimacijaDugmeta uses
			// the name stored at press time, not its argument.
			AnimacijaDugmeta(rez,1);
		}
	}
	
	
	/// <summary>
	/// When on is 0, the name is kept in pom and the object's Animator bool is set. Any other value
	/// clears the bool on the kept object. Objects that are missing or have no Animator are
	/// skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg ,int on)
	{
		
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);			
			}		
		}
		else 
		{
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);			
			}
		}
		
		
	}
	
	
	private string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray myRay = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		// Hits are searched up to 30 units along the ray; a miss returns the empty string, which
		// callers test for.
		if( Physics.Raycast( myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		else return string.Empty;
		
	}
}
