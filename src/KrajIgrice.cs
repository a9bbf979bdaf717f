/*
 * Drives a mini-game end screen. On start it stops the background audio, records that a mini-game
 * was played, logs the event and requests an ad every second time. It then either offers the
 * double-coins purchase or, if that was bought, plays a count-up that doubles the coins shown.
 * Update handles Escape and button taps; a tap acts only if press and release hit the same
 * collider, and the name of the pressed object is kept between the two frames.
 */
using UnityEngine;
using System.Collections;

public class KrajIgrice : MonoBehaviour {
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	string pom = string.Empty;
	string rez;
	public int KojaIgrica; // 0 Egypt, 1 Russian, 2 Greek, 3 Indian
	public string reklameParametar=null;
	public GameObject loader;

	/// <summary>
	/// Static, so it keeps counting across scene reloads. It starts at 1 and is incremented in each
	/// Start, so it is even on the 1st, 3rd and 5th end screen, which is when ads are requested.
	/// </summary>
	public static int BrojSmrti = 1;

	public GameObject doubleCoins;
	public GameObject animacija;
	public TextMesh brojKoina;

	void Start () {

		if(pozadinskiZvuk!=null)
		{
			pozadinskiZvuk.Stop();
		}


		// Umanjice broj mogucnosti da se igra MINI GAME

		KontrolaEnergija.odigraoMiniIgricu=true;
		KontrolaEnergija.brojacPartijaMiniGames ++;



		if ((GameObject.Find ("Komunikacija") != null))
		{
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "KrajMiniIgre"+Application.loadedLevelName.ToString());
		}


		BrojSmrti++;
		if (BrojSmrti % 2 == 0)
		{
			StartCoroutine("PustiReklame");
		}

		if(PlayerPrefs.HasKey("DoubleCoins"))
		{
			doubleCoins.SetActive(false);
			animacija.SetActive(true);
			StartCoroutine("UpaliAnimaciju");
		}else
		{
			doubleCoins.SetActive(true);
			animacija.SetActive(false);
		}




	}

	IEnumerator UpaliAnimaciju()
	{
		// Adds the shown coin count to the saved total again, then animates the label from that
		// count up to double it over about one second. For example, text 5 saves +5, waits 0.2 s
		// per step and shows 6 through 10. Counts of 0 or 1 use a 0.2 s step, and the text must
		// parse as an integer.
		yield return new WaitForSeconds(0.5f);

		int pomocni=0;

		string pom = brojKoina.text.ToString();

		int pom2 = int.Parse(pom);

		int stariBroj = PlayerPrefs.GetInt("brojKoina");

		int noviBroj = stariBroj+pom2;

		PlayerPrefs.SetInt("brojKoina",noviBroj);

		float cekanje;

		if (pom2>1)
		{
			cekanje=1f/pom2;
		}
		else
		{
			cekanje=0.2f;
		}

		pomocni=pom2;
		for (int i = 0; i < pom2; i++)
		{

			yield return new WaitForSeconds(cekanje);
			pomocni++;
			brojKoina.text=pomocni.ToString();

		}

		yield return null;

		// In build index 8 the game is frozen once the count-up finishes.
		if(Application.loadedLevel == 8)
		{
			Time.timeScale = 0f;
		}





	}

	IEnumerator PustiReklame()
	{
		// Waits before the ad request, which goes through the Komunikacija object if one is
		// present.
		yield return new WaitForSeconds(0.8f);
		
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "KrajMiniIgrice");
		}
	}





	// Update is called once per frame
	void Update () {


		if (Input.GetKeyUp(KeyCode.Escape))
		{

			if (!Komunikacija.Chartboost)
			{

				loader.SetActive(true);

			}else
			{
				if ((GameObject.Find ("Komunikacija") != null))
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
				
			}



		}
			if (Input.GetMouseButtonDown(0))        // if left button pressed ...
			{
				// Remembers the pressed object's name so the release can be matched against it.
				rez=RaycastFunct(Input.mousePosition);

				if(rez!=string.Empty)
				{
					AnimacijaDugmeta(rez,0);


					
				}

			}else if (Input.GetMouseButtonUp (0))
			{
				if(rez!=string.Empty)
				{
					string rez1 = RaycastFunct(Input.mousePosition);
					
					
					
					
					// The same name on press and release counts as a click; sliding off a button
					// cancels it.
					if(rez==rez1)
					{


						if(rez1=="LeaderboardDugme")
						{
							KlikZvuk.Play ();
							if(GameObject.Find("GooglePlay")!=null)
							{
								GameObject.Find("GooglePlay").GetComponent<GPlaySkripta> ().ShowLeaderBoard (KojaIgrica);
							}
					
						}else if (rez1=="RestartDugme")
						{
							KlikZvuk.Play ();
							Application.LoadLevel (Application.loadedLevel);
						
						}else if (rez1=="QuitDugme")
						{
							KlikZvuk.Play();
							loader.SetActive(true);
						}else if (rez1=="DoubleCoinsDugme")
						{
							KlikZvuk.Play();
							if ((GameObject.Find ("Komunikacija") != null))
							{
								GameObject.Find ("Komunikacija").SendMessage ("InAppKupovina", "DoubleCoins");
							}
						}
					}

					}


				// Clears the press animation on every release, whether or not the click fired.
				AnimacijaDugmeta(rez,1);
			}
		
	}


	/// <summary>
	/// Keeps the double-coins button in step with the DoubleCoins key whenever the app pauses or
	/// resumes.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(PlayerPrefs.HasKey("DoubleCoins"))
		{
			doubleCoins.SetActive(false);
		}else
		{
			doubleCoins.SetActive(true);
		}

	}


	/// <summary>
	/// When on is 0, it stores arg in pom and sets dugmePritisnuto; any other value ignores arg and
	/// clears the flag on the stored name.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom=arg;
			if((GameObject.Find(pom)!=null) && (GameObject.Find(pom).GetComponent <Animator>()!=null))
			{
				GameObject.Find(pom).GetComponent <Animator>().SetBool("dugmePritisnuto",true);
			}
			
			
			
		}else
		{
			if((GameObject.Find(pom)!=null) && (GameObject.Find(pom).GetComponent <Animator>()!=null))
			{
				GameObject.Find(pom).GetComponent <Animator>().SetBool("dugmePritisnuto",false);
			}
			
			
		}

	}
	
	string RaycastFunct(Vector3 tach)
	{
		Ray ray;
		RaycastHit hit;
		
		// Casts up to 30 units from the main camera through the touch point and returns the hit
		// transform's name, or an empty string on a miss.
		ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		if (Physics.Raycast(ray, out hit, 30.0f))  //If you hit the collider
		{
			return hit.transform.name;
		}
		return string.Empty;
	}





}
