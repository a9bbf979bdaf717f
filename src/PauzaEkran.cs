/*
 * Pause dialog for the snake game. While active it hides the HUD and the loop music; when disabled
 * it restores them and tells its parent through UgasioSeDijalog. Escape or a Resume button calls
 * kontrolaExpert.NastaviIzPauze and disables the object, Quit shows the loader and Restart reloads
 * the scene. Taps are raycast from the HUD camera, and a click needs the same object name under
 * press and release.
 */
using UnityEngine;

public class PauzaEkran : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaMatriceExpert kontrolaExpert;
	public GameObject ceoHUD;

	public GameObject loader;

	public GameObject loopMuzika;



	void OnEnable()
	{
		// Runs each time the dialog is shown, not only the first time.
		ceoHUD.SetActive(false);

		if(loopMuzika!=null)
		{
			loopMuzika.SetActive(false);
		}

	}

	void OnDisable()
	{
		ceoHUD.SetActive(true);

		if (loopMuzika != null)
		{
			loopMuzika.SetActive(true);
		}


		// Sends only to the parent object. SendMessage with default options logs an error if no
		// receiver exists there.
		if (transform.parent != null)
		{
			transform.parent.SendMessage ("UgasioSeDijalog");
		}

		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape))
		{

			if(!Komunikacija.Chartboost)
			{
				// Resuming goes through kontrolaExpert, and deactivating the object triggers
				// OnDisable, which restores the HUD and music.
				kontrolaExpert.NastaviIzPauze();
				this.gameObject.SetActive(false);
			}else
			{
				if ((GameObject.Find ("Komunikacija") != null))
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
				
			}

		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera,0);

			
		}else if (Input.GetMouseButtonUp (0))
		{
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera,1);
			
			// rez2dKamera holds the name from the press, and a click fires only if the release
			// hits the same object. Two empty results also match, but they select no button.
			if(rez2dKamera==rez2)
			{
				
				KlikNa2DObjekat(rez2);

				
			}

		}




	}

	void AnimateButton(string ime,bool pritisnuto)
	{
		Debug.Log (ime);
		if (ime!=string.Empty && ime!=null && ime.Contains("Dugme"))
		{
			if((GameObject.Find(ime).GetComponent<Animator>()!=null))
			{
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
				
			}
			
		}
		
		
		
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "ResumeDugme1" || imeObjekta == "Resume2Dugme")
		{
			GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);

			kontrolaExpert.NastaviIzPauze();
			this.gameObject.SetActive(false);
		
		}else if (imeObjekta=="QuitDugme")
		{
			GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);

			// timeScale is reset because it is global and persists across scenes.
			Time.timeScale = 1f;
			
			loader.SetActive(true);

		}else if (imeObjekta =="RestartDugme")
		{
			GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);


			// Static, so the false value survives the reload; Time.timeScale is also reset before
			// reloading.
			KontrolaProtokaKrozEkraneZmija.upaliPocetni = false;
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel);
			
		}

	}

	/// <summary>
	/// Press mode remembers arg in pom, which is declared below; release mode clears the animation
	/// on that stored name.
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
	string pom = string.Empty;




	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray;
		RaycastHit hit;


		// Raycasts from HudCamera rather than the main camera, so buttons rendered by the HUD
		// camera are found within 30 units.
		ray= HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


		
		
		if (Physics.Raycast(ray, out hit, 30.0f))  //If you hit the collider
		{
			return hit.transform.name;
		}else{ return string.Empty;}
		
	}




}
