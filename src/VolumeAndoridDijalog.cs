/*
 * Dialog with a single OkDugme button that closes all dialogs through KontrolaDijaloga. It raises
 * KontrolaDijaloga.aktivanDijalog while shown and sets Time.timeScale to 1 when hidden.
 */
using UnityEngine;

public class VolumeAndoridDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	
	string rez2dKamera ;
	string pom = string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		
		KontrolaDijaloga.aktivanDijalog = true;
		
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
			// With Komunikacija.Chartboost set, Escape sends SkloniChartboost to the Komunikacija
			// object and leaves this dialog open; otherwise it closes the dialogs.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");}
			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge();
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
			
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Sound 0 plays on every matched release, even one that hit no button.
		kojiZvuk.PustiZvuk(0);

		// Exact match on "OkDugme"; string comparison is case-sensitive, so an object named
		// "OKDugme", as used by other dialogs, would not close this one.
		if(imeObjekta=="OkDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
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
