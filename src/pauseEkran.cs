/*
 * Pause screen. While it is shown, sound loop 2 is paused, and switching it off restarts the loop.
 * Escape and ResumeDugme1 return to screen 1 through the parent's kontrolerEkrana, RestartDugme
 * reloads the scene flagged as a restart, and ExitDugme shows the loader. A completed tap on any
 * button first plays sound 0.
 */
using UnityEngine;
using System.Collections;

public class pauseEkran : MonoBehaviour {

	kontrolaZvukaRedHands holderZvuci;
	private Komunikacija kom;

	private string rez = string.Empty;
	private string pom = string.Empty;
	public GameObject loader;
	// Use this for initialization
	void Start () 
	{
		if(GameObject.Find("SVIZVUCIRedHads") != null){
			
			holderZvuci = GameObject.Find("SVIZVUCIRedHads").GetComponent<kontrolaZvukaRedHands>();
			
		}

		if(GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}

	void OnEnable()
	{
		// On first activation OnEnable runs before Start, so the 0.1 s wait lets Start find
		// holderZvuci before the loop is paused.
		StartCoroutine("PauzirajZvuk");
	}
	IEnumerator PauzirajZvuk()
	{
		yield return new WaitForSeconds(0.1f);
		if(holderZvuci != null)
			holderZvuci.PuzirajLoop(2);
	}
	
	/// <summary>
	/// Every way this screen is switched off, Resume and Escape included, restarts loop 2.
	/// </summary>
	void OnDisable()
	{
		if(holderZvuci != null)
			holderZvuci.PustiLoop(2);
	}
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// If Komunikacija was never found, kom stays null here while the Chartboost flag is
			// set.
			if(Komunikacija.Chartboost)
				kom.SkloniChartboost();
			else
				transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
			{
				AnimacijaDugmeta(rez,0);
				
			}
			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(holderZvuci != null)
						holderZvuci.PustiZvuk(0);

					if(rez1 == "RestartDugme")
					{
						// The flag makes kontrolerEkrana open screen 1 after the reload instead of
						// screen 3.
						kontrolerEkrana.Resteratovano = true;
						Application.LoadLevel(Application.loadedLevel);
					}
					
					else if(rez1 == "ExitDugme")
					{
						loader.SetActive(true);
					}
						
					else if(rez1 == "ResumeDugme1")
					{
						// UpaliEkran switches off every screen except 0, this one included, which
						// triggers OnDisable and restarts the music.
						transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
					}
				}
			}
			
			// The pressed look is cleared for the name kept at press time, even when the tap was
			// cancelled.
			AnimacijaDugmeta(rez,1);
		}
	}
	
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
		
		if( Physics.Raycast( myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		else return string.Empty;
		
	}
}
