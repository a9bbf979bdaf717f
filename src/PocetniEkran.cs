/*
 * Start screen. A completed tap on any object the HUD camera's ray hits plays sound 0 and asks the
 * parent's kontrolerEkrana to switch to screen 1. Press and release are matched by the hit
 * object's name, and the pressed look is animated the same way as on the other screens.
 */
using UnityEngine;

public class PocetniEkran : MonoBehaviour {
	public Camera hudKamera;
	public kontrolaZvukaRedHands holderZvuci;
	private string rez = string.Empty;
	private string pom = string.Empty;
	private Komunikacija kom;
	
	void Start()
	{
		if(GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}
	void Update () 
	{
		// Escape is ignored while kontrolerEkrana.aktivnidodatniEkrani is set; otherwise it hides
		// the Chartboost overlay or only writes a log line.
		if(Input.GetKeyDown(KeyCode.Escape) && !kontrolerEkrana.aktivnidodatniEkrani)
		{
			if(Komunikacija.Chartboost)
				kom.SkloniChartboost();
			else
				Debug.Log("Izlazim iz Igre u glavnu scenu");  
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			Debug.Log(rez);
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
				// Only the name match is checked, not which object it is, so releasing on any
				// object that was also pressed opens screen 1.
				if(rez == rez1)
				{
					if(holderZvuci != null)
						holderZvuci.PustiZvuk(0);

					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(1);
				}
			}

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
		// Rays start from hudKamera, not Camera.main, so only objects under that camera's view are
		// picked.
		Ray myRay = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		
		if( Physics.Raycast( myRay,out hit,30))
		{
			return hit.transform.name;
		}
		else return string.Empty;
		
	}
}
