/*
 * Runs the tutorial teeth-brushing screen. Enabling it stops the idle animations, deactivates the
 * main animation object, stops all sounds and hides the listed buttons; disabling it restores the
 * buttons and the animation object. Escape or CloseDugme set PalimKupatiloPoslePranjaZuba and
 * switch to the bathroom, whose OnEnable reads that flag to skip Pisanje. A click is a HUD raycast
 * on press and on release with the same name. Names containing "Dugme" go to KlikNa2DObjekat and
 * all others to KlikNa3DObjekat.
 */
using UnityEngine;

public class PranjeZubaSobaTut : MonoBehaviour
{

	
	
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	
	public KontrolaZvuka kojiZvuk;

	/// <summary>
	/// Static flag that also holds across screens; KupatiloSobaTut checks it when the bathroom is
	/// enabled.
	/// </summary>
	public static bool PalimKupatiloPoslePranjaZuba = false;
	public Camera HudCamera;
	
	string rez2dKamera;
	
	public GameObject [] DugmiciUgasiti;
	public KontrolaAnimacijaTut kontrolaAnimacija;
	public KontrolaAnimacijaPranjeZubaTut animacijePranjeZuba;
	private string pom = string.Empty;

	void OnEnable()
	{
		
		kontrolaAnimacija.ZaustaviCekanja();
		// ZaustaviCekanja is called before the object is deactivated.
		kontrolaAnimacija.gameObject.SetActive(false);
		kojiZvuk.ZaustaviSveZvuke();
		
		for (int i = 0; i < DugmiciUgasiti.Length; i++)
		{
			DugmiciUgasiti[i].SetActive(false);
		}
		
	}
	
	void OnDisable()
	{
		for (int i = 0; i < DugmiciUgasiti.Length; i++)
		{
			DugmiciUgasiti[i].SetActive(true);
		}
		
		kontrolaAnimacija.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update()
	{
		
		if (Input.GetKeyUp(KeyCode.Escape))
			{
				if (Komunikacija.Chartboost)
				{
				
					if (GameObject.Find("Komunikacija") !=null)
					{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{
					// Escape restores buttons, sets the flag and, like CloseDugme, switches
					// screens.
					for (int i = 0; i < DugmiciUgasiti.Length; i++)
					{
						DugmiciUgasiti[i].SetActive(true);
					}
					PalimKupatiloPoslePranjaZuba = true;
					kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
				}
				
			}
			
			
		
		#region DETECTION
		if (Input.GetMouseButtonDown(0))  //Ako je LCM pritisnut
		{
		
			// Unlike the bathroom, the press is stored even when nothing was hit.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera, 0);
			
			
			
		}

		else if (Input.GetMouseButtonUp(0))
		{
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			
			// Routing is by name: any name containing "Dugme" is a button, and everything else,
			// including an empty miss, goes to the 3D handler, which ignores names it does not
			// match.
			if (temp.Contains("Dugme"))
			{
				if (rez2dKamera == temp)
				{
					KlikNa2DObjekat(temp);
				}
				
			}
			else
			{
				if (rez2dKamera == temp)
				{
					KlikNa3DObjekat(temp);
				
				}
			}
			// Clears the pressed state of the object stored on mouse down, whether or not the
			// click matched.
			AnimacijaDugmeta(rez2dKamera, 1);
			
			
		}
		
		#endregion
	}
	
	#region Kliknuo na 2D i 3d
	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "DesnoOkoKoliderZaKlik")
		{
			animacijePranjeZuba.BrknuoUDesnoOko();
		}
		else if (imeObjekta == "LevoOkoKoliderZaKlik")
		{
			animacijePranjeZuba.BrknuoULevoOko();
			
		}
		else if (imeObjekta == "GlavaKoliderZaKlik")
		{
			animacijePranjeZuba.UdaracUGlavu();
			
		}
		else if (imeObjekta.Contains("UstaKol"))
		{
			animacijePranjeZuba.PipanjeUsta();
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		// Only CloseDugme acts; other buttons just play sound 0.
		if (imeObjekta == "CloseDugme")
		{
			
			for (int i = 0; i < DugmiciUgasiti.Length; i++)
		{
			DugmiciUgasiti[i].SetActive(true);
		}
			
			PalimKupatiloPoslePranjaZuba = true;
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
		
		
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent("Animator") != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent("Animator") != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// The face colliders are found with this HUD-camera ray too, limited to 30 units.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	#endregion
}
