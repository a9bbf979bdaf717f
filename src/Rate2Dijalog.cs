/*
 * Runs the second rating prompt and freezes game time while it is enabled. The close, no and yes
 * buttons and Escape all end in KontrolaDijaloga.UgasiDijaloge. The yes button first sends a
 * RazneFunkcije message with the RateUS argument to the Komunikacija object, if that object
 * exists. Clicks are taken from a mouse press and release whose HUD-camera raycasts hit the same
 * named object.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera,pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;

	void Start () 
	{
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;
		// Update is unaffected by a zero time scale, so the dialog still takes clicks.
		Time.timeScale = 0;
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}

	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else
			{
				kontrolaDijaloga.UgasiDijaloge();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}else if(Input.GetMouseButtonUp(0))
		{
			string nekaPom2 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == nekaPom2)
			{
				KlikNa2DObjekat(nekaPom2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta == "xDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}else if(imeObjekta == "YesDugme")
		{
			// The message is sent only if the object is found; without a Komunikacija object, the
			// yes button just closes dialogs.
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
			}
			kontrolaDijaloga.UgasiDijaloge();
		}else if(imeObjekta == "NoDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return "";
	}
}
