/*
 * Pause overlay that resumes play on Escape unless a Chartboost ad is showing. It handles the
 * Restart, Exit, Resume and How-to buttons with the same rule: a tap counts only if press and
 * release hit the same object. Every path that leaves the overlay sets Time.timeScale back to 1,
 * since the time scale is global and survives scene loads.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public AudioSource KlikZvuk;
	public GameObject HUD;
	string pom = string.Empty;
	string rez;

	public GameObject sveMaster;
	public GameObject sveMasterTut;
	public GameObject loader;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape))
		{

			// When a Chartboost ad is showing, Escape only asks Komunikacija to dismiss it.
			if(!Komunikacija.Chartboost)
			{
				Time.timeScale = 1f;
				HUD.SetActive(true);
				// Disabling this object hides the pause overlay; the HUD is turned back on first.
				this.gameObject.SetActive(false);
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




				if(rez==rez1)
				{


					// ResumeDugme and ResumeDugme1 resume in the same way.
					if(rez1=="RestartDugme")
					{
						KlikZvuk.Play ();
						Time.timeScale = 1f;
						Application.LoadLevel (Application.loadedLevel);
					
					}else if (rez1=="ExitDugme")
						{
							KlikZvuk.Play ();
							Time.timeScale = 1f;
						
							loader.SetActive(true);


						}else if (rez1=="ResumeDugme")
						{
							KlikZvuk.Play ();
							Time.timeScale = 1f;
							HUD.SetActive(true);
							this.gameObject.SetActive(false);
							
						}
						else if (rez1=="ResumeDugme1")
						{
							KlikZvuk.Play ();
							Time.timeScale = 1f;
							HUD.SetActive(true);
							this.gameObject.SetActive(false);
							
						}else if (rez1=="HowToDugme")
						{
							KlikZvuk.Play ();
							
							// How-to swaps the main pause group for the tutorial group without
							// unpausing.
							sveMasterTut.SetActive(true);
							sveMaster.SetActive(false);
							
						}
						


				}
			}


			// Runs on every release so the press animation always clears.
			AnimacijaDugmeta(rez,1);
		}




	}

	/// <summary>
	/// Press mode stores the object name in pom; release mode ignores arg and clears the stored
	/// name.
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
		
		// Returns the name of the first collider within 30 units under the touch, seen from the
		// main camera, or an empty string.
		ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		if (Physics.Raycast(ray, out hit, 30.0f))  //If you hit the collider
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
