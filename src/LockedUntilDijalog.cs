/*
 * Dialog for locked content with a buy button. If kontrolaNovcica reports enough coins for
 * novaCena, it just closes the dialogs; otherwise it opens the not-enough-coins dialog through
 * kontrolaProtoka. OnEnable and OnDisable keep the static KontrolaDijaloga.aktivanDijalog flag
 * true while it is shown, and OnEnable then calls PodesiSe. Escape dismisses a Chartboost ad when
 * Komunikacija.Chartboost is set, and otherwise closes all dialogs. Taps use a press-and-release
 * raycast from HudCamera.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour {

	public CoinsKontroler kontrolaNovcica;
	public Camera HudCamera;
	private string pom = string.Empty;
	
	private string rez2dKamera;
	private int novaCena;
	
	public TextMesh brojLevela;
	public TextMesh cena;
	
	public GameObject DnevnaSobaDecor;
	public GameObject KuhinjaSobaDecor;
	public GameObject KupatiloSobaDecor;
	public GameObject SpavacaSobaDecor;
	public GameObject DressUpSoba;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;
	
	
	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;
		PodesiSe();
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}

	
	public void PodesiSe()
	{
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// One Escape handles one thing: the ad takes precedence over the dialog.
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
		if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if (imeObjekta == "BuyNowDugme")
		{
			// On success no click sound plays. On failure the sound plays, and this branch does
			// not call UgasiDijaloge itself.
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena)==true)
			{
					kontrolaDijaloga.UgasiDijaloge();
			}
			else
			{
				kojiZvuk.PustiZvuk(0);
				Debug.Log("NEMa PARA OTVARAM SHOP");
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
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
