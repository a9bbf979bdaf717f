/*
 * Revive prompt that hides the HUD and sets KontrolaDijalogaZmija.DijalogPrikazan while enabled,
 * clearing the flag on disable. Yes requests a video ad through Komunikacija with "minigames". No
 * or Escape sends the game to the end screen through
 * KontrolaProtokaKrozEkraneZmija.UpaliKrajEkran. Taps use the HUD camera and fire only when press
 * and release hit the same object.
 */
using UnityEngine;

public class ReviveEkran : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera = string.Empty;


	public GameObject ceoHUD;

	void OnEnable()
	{
		ceoHUD.SetActive(false);
		// The flag is static, so other scripts can see that the dialog is open while this object
		// is active.
		KontrolaDijalogaZmija.DijalogPrikazan = true;

	}

	void OnDisable()
	{
		KontrolaDijalogaZmija.DijalogPrikazan = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// With a Chartboost ad showing, Escape dismisses it instead of ending the game.
			if(KomunikacijaZmija.Chartboost)
			{
				if ((GameObject.Find ("KomunikacijaZmija") != null))
				{
					GameObject.Find ("KomunikacijaZmija").SendMessage ("SkloniChartboost");
				}
				
			}else{

				if ((GameObject.Find ("KontrolaProtokaKrozEkraneZmija") != null))
					{
					GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliKrajEkran");
					}
			}


		}


		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			// Only names containing Dugme are animated; for an empty miss result, Contains returns
			// false.
			if(rez2dKamera.Contains("Dugme"))
			{
				AnimateButton(rez2dKamera,true);
			}
		}
		
		if (Input.GetMouseButtonUp (0))
		{
			string rez22 = RaycastFunct2DCamera(Input.mousePosition);
			

			if(rez2dKamera.Contains("Dugme"))
			{
				AnimateButton(rez2dKamera,false);
			}

			// A miss on both press and release gives two empty strings, which match but select no
			// branch.
			if(rez2dKamera==rez22)
			{
				KlikNa2DObjekat(rez22);
			}

		}



	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "NoDugme")
		{

			if(GameObject.Find("ZvuciSveZmija")!=null)
			{
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
			}

			if ((GameObject.Find ("KontrolaProtokaKrozEkraneZmija") != null))
			{
				GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliKrajEkran");
			}

		}else if (imeObjekta=="YesDugme")
		{

			if(GameObject.Find("ZvuciSveZmija")!=null)
			{
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
			}

			// Only the ad is requested here; this method does not revive.
			if ((GameObject.Find ("Komunikacija") != null))
				{
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame","minigames");
				}

		}
	}
	
	void AnimateButton(string ime,bool pritisnuto)
	{
		if (ime.Contains("Dugme"))
		{
			if((GameObject.Find(ime).GetComponent<Animator>()!=null))
			{
				GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo",pritisnuto);
				
			}
			
		}

		
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray;
		RaycastHit hit;
		

		// Casts from HudCamera up to 30 units and returns the hit name, or an empty string.
		ray= HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


		
		
		if (Physics.Raycast(ray, out hit, 30.0f))  //If you hit the collider
		{
			return hit.transform.name;
		}else{ return string.Empty;}

	}
}
