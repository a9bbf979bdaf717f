/*
 * Shows a two-step dialog in which the first Escape, close-button or OK press swaps the first text
 * for the second and reveals the close button. Only a second press deactivates the dialog. The
 * izlazUslov flag records which step is showing, and OnEnable resets it along with the texts and
 * close button, so each opening starts at step one. Button clicks come from a press-then-release
 * raycast through the HUD camera that must hit the same named object.
 */
using UnityEngine;

public class PreVezbanjaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera,pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// Needs at least two entries: index 0 is shown on opening and index 1 after the first exit
	/// step.
	/// </summary>
	public GameObject[] tekstovi;
	public GameObject closeDugme;
	private bool izlazUslov;

	void Start () 
	{
	}
	
	void OnEnable()
	{
		izlazUslov = false;

		tekstovi[0].SetActive(true);
		tekstovi [1].SetActive (false);
		closeDugme.SetActive (false);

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
				// Example: after opening, one Escape shows tekstovi[1] and closeDugme; a second
				// Escape deactivates the object, and its OnDisable clears aktivanDijalog.
				if(!izlazUslov)
				{
					izlazUslov = true;
					tekstovi[0].SetActive(false);
					tekstovi[1].SetActive(true);
					closeDugme.SetActive(true);
				}else if(izlazUslov)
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
		if(imeObjekta == "xDugmePreVezbanja")
		{
			if(!izlazUslov)
			{
				izlazUslov = true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}else if(izlazUslov)
				this.gameObject.SetActive(false);
		}else if(imeObjekta == "OKDugme")
		{
			// The OK button follows the same two-step path as the close button.
			if(!izlazUslov)
			{
				izlazUslov = true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}else if(izlazUslov)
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
