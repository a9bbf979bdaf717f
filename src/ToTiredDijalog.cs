/*
 * Dialog that lets the player drink an energy potion counted in slot 2 of the stored
 * kolicinaNamirnicaPotions array. OnEnable loads the four-slot array and shows slot 2; clicks
 * change the copy in memory, and OnDisable writes it back and plays a sound if a potion was drunk.
 * With no potions, the potion button calls UpaliFrizider instead.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	
	string rez2dKamera ;
	string pom = string.Empty;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	public TextMesh brojPotionaText;

	public MiniGamesEkran miniGamesEkran;
	public static bool zaMiniGames = false;
	public static bool izHowToPlay = false;

	Komunikacija kom;

	int[] kolicinaNamirnicaPotions = new int[4];//Potions jedu samo roditelji


	bool popionPotion = false;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		// Reset on each opening, so the closing sound plays only for a potion drunk during this
		// showing.
		popionPotion = false;
		
		KontrolaDijaloga.aktivanDijalog = true;


		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		

		brojPotionaText.text = kolicinaNamirnicaPotions[2].ToString();
	}

	void OnDisable()
	{
		// The decrement from a click stays in memory until here, so the count is saved only when
		// the dialog is disabled.
		KontrolaDijaloga.aktivanDijalog = false;

		//Snimi
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

		//Pusti zvuk loptanja
		if(popionPotion)
		{kojiZvuk.PustiZvuk(78);}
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
			
			if(rez2dKamera == test )
			{
				KlikNa2DObjekat(test);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
			
		}




	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		//Back
		if(imeObjekta=="xDugmeToTired")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="PotionDugme")
		{
			Debug.Log("popij potion");

			// For example, with 1 potion a click drops the count to 0, and a later click takes the
			// else branch.
			if(kolicinaNamirnicaPotions[2]>0)
			{
				popionPotion = true;

				// kom is refreshed only when Komunikacija is found; the event is logged only if a
				// component has been cached at some point.
				if(GameObject.Find("Komunikacija")!=null)
				{kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();}
				
				if(kom!=null)
				{kom.LogujFlurryDogadjaj("PopioPotionEnergyIzDijaloga");}

				Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				energije.PopioPotionEnergijaSpavanje();

				//Otvori mini game
				if(KontrolaProtokaKrozEkrane.toTiredIzMiniGames)
				{
					KontrolaProtokaKrozEkrane.toTiredIzMiniGames = false;
					miniGamesEkran.UpaliMiniIgruPoslePotion();
				}


				kontrolaDijaloga.UgasiDijaloge();
			}
			else
			{
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
				kontrolaDijaloga.UgasiDijaloge();
			}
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
