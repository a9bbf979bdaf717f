/*
 * Handles input on the how-to-play screen. A press and release on the same HUD object counts as a
 * click, and the pressed button is animated in between. The close button and Escape return to
 * settings. The tutorial button clears Komunikacija.moguNotifikacije and then loads scene index
 * 11.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour {

	public Camera HudCamera;

	string rez2dKamera;

	public KontrolaZvuka kojiZvuk;			//script koji kontroliše muziku 
	public KontrolaProtokaKrozEkrane kontrolaProtoka;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
				{
					if(GameObject.Find("Komunikacija")!=null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");		//za reklamu
					}
					
				}
				else
				{
					// Escape reaches settings only while no object named "2ToTiredDialog" exists;
					// a showing Chartboost ad is dismissed first instead.
					if(GameObject.Find("2ToTiredDialog")==null)
					{
						kontrolaProtoka.UpaliSettings();
					}
					
				}

		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string tmpKliknutiObj = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == tmpKliknutiObj)
			{
				KlikNa2DObjekat(tmpKliknutiObj);
			}		
			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		 if(imeObjekta == "xDugmeHowToPlay")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else
			if(imeObjekta == "TutorijalDugme")
			{
				Debug.Log("TutorijalDugme");
				kojiZvuk.PustiZvuk(0);
				Komunikacija.moguNotifikacije = false;
				Application.LoadLevel(11);
			}
		

	}
	
	string pom = string.Empty;
	
	/// <summary>
	/// pom keeps the pressed object's name, so the release clears the flag on that same object.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	
	/// <summary>
	/// Returns the first hit's name within 30 units, or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	

}
