/*
 * Runs a modal dialog whose close button, OK button and Escape key all hand closing to the shared
 * KontrolaDijaloga. Each frame, Update turns a press and release of the first mouse button into
 * HUD-camera raycasts, and a click counts only when both hit the same named object. The pressed
 * object's Animator is toggled in between. While enabled, the static aktivanDijalog flag is true
 * and game time is frozen.
 */
using UnityEngine;

public class PosleKupovineDIjalog : MonoBehaviour 
{
	public Camera HudCamera;
	/// <summary>
	/// pom keeps the name of the pressed object, so the release animation resets that same button
	/// even if the pointer has moved away.
	/// </summary>
	private string rez2dKamera,pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;

	void Start () 
	{
	}
	
	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;
		// Update still runs at a time scale of zero, so input keeps working while the rest of the
		// game is paused.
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
			if(Komunikacija.Chartboost )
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
		if(imeObjekta == "xDugmePosleKupovine")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}else if(imeObjekta == "OKDugme")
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
