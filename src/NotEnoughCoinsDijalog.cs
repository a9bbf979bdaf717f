/*
 * Dialog that tells the player they lack coins and offers to go to the coin shop or close. The
 * static KontrolaDijaloga.aktivanDijalog flag is true only while it is enabled. Closing it with
 * Escape or the x button also clears Frizider7Potions.shopIzFrizidera. GoDugme opens the coin shop
 * through kontrolaProtoka and closes dialogs, leaving that flag as it was.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;
	
	
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;
	}
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost == true)
			{
				// The null check skips SendMessage when no object named Komunikacija exists.
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage ("SkloniChartboost");
			}
			else
			{
				Frizider7Potions.shopIzFrizidera = false;
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{ 			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			AnimacijaDugmeta(rez2dKamera,0);	
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Second raycast on release; its name must equal the one from the press for a click to
			// count.
			string ono = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == ono)
			{
				KlikNa2DObjekat(ono);		
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Played before the name check, so any completed tap makes the sound.
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta == "xDugmeNotEnough")
		{
			Frizider7Potions.shopIzFrizidera = false;
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if (imeObjekta == "GoDugme")
		{
			kontrolaProtoka.UpaliShopZaCoins();
			kontrolaDijaloga.UgasiDijaloge();
		}
		
	}
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on ==0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else 
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit = new RaycastHit();	
		Ray ray =  HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);				
		
		if(Physics.Raycast (ray, out hit, 30))
		{	
			return hit.transform.name;
		}
		return string.Empty;
	}
}
