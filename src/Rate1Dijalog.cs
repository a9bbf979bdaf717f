/*
 * Runs a first rating prompt in which the close, sad and normal buttons and Escape shut dialogs
 * through KontrolaDijaloga. The happy button instead asks KontrolaProtokaKrozEkrane for the second
 * rating dialog. A button counts as clicked only when the raycasts at mouse press and release
 * return the same object name. The static aktivanDijalog flag follows this object's enabled state.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera,pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	void Start () 
	{
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;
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
		}else if(imeObjekta == "SadDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}else if(imeObjekta == "NormalDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}else if(imeObjekta == "HappyDugme")
		{
			// This branch neither calls UgasiDijaloge nor deactivates this object.
			kontrolaProtoka.UpaliRate2Dijalog();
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
	
	/// <summary>
	/// Returns the name of the first collider the ray hits within 30 units, or an empty string when
	/// nothing is hit.
	/// </summary>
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
