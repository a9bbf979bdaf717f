/*
 * Modal dialog that raises KontrolaDijaloga.aktivanDijalog while shown and writes the
 * emailSubscribe key to PlayerPrefs each time it opens. Both of its buttons, and Escape when the
 * Chartboost flag is off, call UgasiDijaloge and then UpaliShopZaCoins.
 */
using UnityEngine;

public class SubscribeDijalog : MonoBehaviour 
{
	public Camera HudCamera;

	string rez2dKamera ;
	string pom = string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk(87);//whoosh


		KontrolaDijaloga.aktivanDijalog = true;

		PlayerPrefs.SetString("emailSubscribe", "ss");
	}

	void OnDisable()
	{
		Time.timeScale = 1;
		KontrolaDijaloga.aktivanDijalog = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{

			// While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost to the
			// Komunikacija object and leaves this dialog open.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge();
				kontrolaProtoka.UpaliShopZaCoins();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		

		else if (Input.GetMouseButtonUp (0))
		{
			
			
			string test = RaycastFunct2DCamera(Input.mousePosition);
			
			// Press and release must hit the same name; if both miss, both are empty strings, so
			// KlikNa2DObjekat still runs with an empty name.
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for any matched release, including one that hit no button, before the
		// name is checked.
		kojiZvuk.PustiZvuk(0);

		if(imeObjekta=="xDugmeSubscribeDijalog")
		{
			kontrolaDijaloga.UgasiDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta=="OKDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
		}
	}

	
	void AnimacijaDugmeta(string arg,int on)
	{
		
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);}
		}		
		else
		{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);}
			
		}

	}
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
