/*
 * Drives a dialog that closes by deactivating its own GameObject from Escape, from the close
 * button, or from the play-games button after it asks KontrolaProtokaKrozEkrane to show mini
 * games. Clicks are resolved by raycasting through the HUD camera on mouse press and again on
 * release, and only a matching name is accepted. The pressed button's Animator flag is set between
 * the two. Enabling and disabling keep the static aktivanDijalog flag in step with visibility.
 */
using UnityEngine;

public class PosleVezbanjaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera,pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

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
				// When the Chartboost flag is set, Escape only asks the Komunikacija object to
				// dismiss that overlay and leaves this dialog open.
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else
			{
				this.gameObject.SetActive(false);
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
		if(imeObjekta == "xDugmePosleVezbanja")
		{
			this.gameObject.SetActive(false);
		}else if(imeObjekta == "PlayGamesDugme")
		{
			// UpaliMiniGames runs first; the deactivation that follows fires OnDisable, which
			// clears aktivanDijalog.
			kontrolaProtoka.UpaliMiniGames();
			this.gameObject.SetActive(false);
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
