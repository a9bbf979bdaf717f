/*
 * Offers coins for watching a video ad: OnEnable shows the reward from Komunikacija.dobitakVideo,
 * so a value of 25 becomes "+25". The watch button asks the Komunikacija object to play the video
 * and hides only this dialog, while the close button and Escape close all dialogs through
 * KontrolaDijaloga.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour 
{
	public Camera HudCamera;

	string rez2dKamera ;
	string pom = string.Empty;

	public KontrolaZvuka kojiZvuk;
	public TextMesh dobitakVideoTXT;
	public KontrolaDijaloga kontrolaDijaloga;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo.ToString();
		
		KontrolaDijaloga.aktivanDijalog = true;
		
	}
	
	void OnDisable()
	{
		// Runs whenever the object is deactivated, including after the watch button, and clears
		// aktivanDijalog and sets Time.timeScale to 1.
		Time.timeScale = 1;
		
		KontrolaDijaloga.aktivanDijalog = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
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
			
			// A release over a different name than the press does nothing except end the press
			// animation.
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);

		//Back
		if(imeObjekta=="xDugmeWatchVideoForCoins")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="WatchDugme")
		{

			// Without a Komunikacija object no video is requested, but the dialog still hides
			// itself.
			if(GameObject.Find("Komunikacija")!=null)
			{GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "ostalo");}


			// UgasiDijaloge is not called on this path; only this object is deactivated.
			gameObject.SetActive(false);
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
