/*
 * Shows a reward dialog that plays sound 87 on opening and closes through KontrolaDijaloga from
 * Escape, the close button or the OK button. Disabling sets the time scale back to 1 and clears
 * the static aktivanDijalog flag, so game time runs at normal speed after it closes, whatever the
 * scale was before. Clicks need matching press and release raycasts through the HUD camera.
 */
using UnityEngine;

public class RewardDijalog : MonoBehaviour 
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
		kojiZvuk.PustiZvuk(87);

		KontrolaDijaloga.aktivanDijalog = true;
	}

	void OnDisable()
	{
		Time.timeScale = 1;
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
		// Every accepted click plays sound 0 before the name is checked, even when the name
		// matches none of the buttons here.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta == "xDugmeRewardDijalog")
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
