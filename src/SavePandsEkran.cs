/*
 * Runs a small screen with a close button and one link, found by raycasts from HudCamera. Escape
 * and the close button both call kontrolaProtoka.UpaliSettings, except that Escape only messages
 * the Komunikacija object while the Komunikacija.Chartboost flag is set.
 */
using UnityEngine;

public class SavePandsEkran : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom = string.Empty;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost == true)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				
			}
			else
			{
				kontrolaProtoka.UpaliSettings();
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// This screen has no drag and no time limit: any release over the object that was
			// pressed counts as a click.
			if(rez2dKamera == rez )
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{	
		if(imeObjekta == "xDugmeSavePands")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta == "linkPanda")
		{
			Application.OpenURL("https://www.wwf.or.jp/");
		}

		
		
	}
	
	private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
        	// pom keeps the pressed name, so the release call un-presses that same object even
        	// after the pointer has moved.
        	pom = arg;
        	if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            	GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
	
	private string  RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (16.036f - 11.326f));
        // Returns the nearest collider's name within 30 units, or an empty string when the ray
        // hits nothing.
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
