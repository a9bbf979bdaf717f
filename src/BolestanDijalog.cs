/*
 * Dialog that shows the player's health-potion count and lets them drink one or close it. While it
 * is enabled, the static KontrolaDijaloga.aktivanDijalog flag stays true. It reads the four-slot
 * potion array from PlayerPrefsX on enable and writes it back on disable, so a potion drunk here
 * is saved only when the dialog is turned off. Taps come from a press-and-release raycast on
 * HudCamera. Escape dismisses a Chartboost ad when one is flagged, and otherwise closes all
 * dialogs.
 */
using UnityEngine;

public class BolestanDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	public TextMesh brojPotionaText;
	public static bool izHowToPlay;
	public static bool zaMiniGames = false;
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;
	private Komunikacija kom;
	 
	private bool popionLek;
	
	private int[] kolicinaNamirnicaPotions = new int[4];
	
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable()
	{
		// Reset on every opening so the sound in OnDisable plays only for a potion drunk during
		// this opening.
		popionLek = false;
		KontrolaDijaloga.aktivanDijalog = true;
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		// Slot 0 is the count that HealthDugme spends and checks below.
		brojPotionaText.text = kolicinaNamirnicaPotions[0].ToString();
	}
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		if(popionLek)
		{
			kojiZvuk.PustiZvuk(80);
		}
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost == true)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage ("SkloniChartboost");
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
		else if(Input.GetMouseButtonUp(0))
		{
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
		if(imeObjekta == "xDugmeHealth")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta == "HealthDugme")
		{
			Debug.Log("popij potion");
			// With potions left, the count drops by one (3 becomes 2), energije.PopioPotionHealth
			// is called and dialogs close. With none left, a click sound plays, the fridge screen
			// is opened and dialogs close.
			if(kolicinaNamirnicaPotions[0] >0)
			{
				popionLek = true;
				if(GameObject.Find("Komunikacija")!= null)
					kom =  GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				if(kom != null)
					kom.LogujFlurryDogadjaj("PopioPotionHealthIzDijaloga");
				
				Debug.Log ("popij Health");
				kolicinaNamirnicaPotions[0] = kolicinaNamirnicaPotions[0]-1;
			    
				energije.PopioPotionHealth();
				kontrolaDijaloga.UgasiDijaloge();
			}
			else
			{
				popionLek = false;
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
				kontrolaDijaloga.UgasiDijaloge();
			}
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
