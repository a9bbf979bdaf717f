/*
 * Runs a four-item potion shop. Start writes each price into two text meshes, and a press and
 * release on the same HUD object counts as a click. Clicking a "HranaN" object asks
 * KontrolerNovcica whether there are enough coins for item N. If there are, it plays a sound,
 * drops a copy of the item into holderZaKupljenuHranu and adds one to that item's count. If not,
 * it opens the not-enough-coins dialog. The counts are loaded from PlayerPrefs in OnEnable and
 * saved in OnDisable.
 */
using UnityEngine;

public class Frizider7Potions : MonoBehaviour {

	//potion donji
	public GameObject[] babyPotionElements;

	/// <summary>
	/// Set to true just before this screen opens the coin shop or the not-enough-coins dialog;
	/// being static, one value is shared by every instance.
	/// </summary>
	public static bool shopIzFrizidera = false;

	public KontrolaProtokaKrozEkrane kontrolaSvihEkrana;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public Transform holderZaKupljenuHranu;
	
	public Camera HudCamera;
	string rez2dKamera;

	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;

	public CoinsKontroler KontrolerNovcica;
	public KontrolaZvuka kojiZvuk;

	public GameObject notCoinsDijalog;			//dijalog okacen ispod ekrana

	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	/// <summary>
	/// Prices by item index. The index is the number after "Hrana" in the clicked name, and it also
	/// picks entries in hraneKojePadaju, hraneZaPozicije and both price text arrays, so all of them
	/// need four entries in the same order.
	/// </summary>
	int[] ceneHranePotions = new int[] {100,200,100, 3000};
	int[] kolicinaNamirnicaPotions = new int[4];
	
	Komunikacija kom;

	int pomCount;

	void Start(){

		for (int i = 0; i < ceneHranePotions.Length; i++)
		{
			ceneProizvoda[i].text = ceneHranePotions[i].ToString();
			ceneProizvodaIza[i].text = ceneHranePotions[i].ToString();
		}
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
	}


	/// <summary>
	/// Shows the baby potion elements only when the loaded scene index equals
	/// PozicijePandePoSobama.indeksGlavneSceneVeliki, and hides them in every other scene.
	/// </summary>
	void UpaliBabyPotionPoPotrebi()
	{
		bool daLiJeGlavnaSoba = false;
		if(Application.loadedLevel == PozicijePandePoSobama.indeksGlavneSceneVeliki)
		{
			daLiJeGlavnaSoba= true;
		}

		for (int i = 0; i < babyPotionElements.Length; i++)
		{
			babyPotionElements[i].SetActive(daLiJeGlavnaSoba);
		}
		
	}

	void OnEnable(){
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		UpaliBabyPotionPoPotrebi();
	}

	void OnDisable(){
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}
	
	void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaPotions[kojaHrana]++;
		switch (kojaHrana)
		{
			case 0:
			if (kom!=null) {
				kom.LogujFlurryDogadjaj ("Kupio HealthPotion");
			}
			break;
			case 1:
			if (kom!=null) {
				kom.LogujFlurryDogadjaj ("Kupio HungryPotion");
			}
			break;
			case 2:
			if (kom!=null) {
				kom.LogujFlurryDogadjaj ("Kupio EnergyPotion");
			}
			break;
case 3:
			if (kom!=null) {
				kom.LogujFlurryDogadjaj ("Kupio SizePotion");
			}
			break;
			default:
			Debug.Log ("Greska ");
			break;
		}
	}



	void Update(){
		
		// Escape first dismisses an open Chartboost ad. Otherwise it goes back to the previous
		// room unless the not-coins dialog is showing, and clears FriziderIzSpavaceSobe if it was
		// set.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
				{
					if(GameObject.Find("Komunikacija")!=null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");		//za reklamu
					}
					
				}
				else
				{
					if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
					{
						SpavacaSoba.FriziderIzSpavaceSobe = false;
						kontrolaSvihEkrana.UpaliPrethodnuSobu();
					}
					else
						if(!notCoinsDijalog.activeInHierarchy)
						{
							kontrolaSvihEkrana.UpaliPrethodnuSobu();
						}
				}
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string tmpKliknutiObj = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == tmpKliknutiObj)
			{
				KlikNa2DObjekat(tmpKliknutiObj);
			}		
			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}
	
	string pom = string.Empty;
	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("klik na "+imeObjekta);
		if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
			{
				SpavacaSoba.FriziderIzSpavaceSobe = false;
				kontrolaSvihEkrana.UpaliPrethodnuSobu();
			}
			else
				if(!notCoinsDijalog.activeInHierarchy)
				{
					kontrolaSvihEkrana.UpaliPrethodnuSobu();
				}
		}
		else
		if(imeObjekta.Contains("Hrana"))
		{
			// Everything after the first five characters is the item index, e.g. "Hrana2" gives 2
			// with price 100; int.Parse needs that remainder to be digits only.
			int brojObjekta = int.Parse(imeObjekta.Substring(5));
			KupiHranu(brojObjekta);
		}
		else
			if(imeObjekta == "CoinsHolderDugme")
			{
				kojiZvuk.PustiZvuk(0);
				shopIzFrizidera = true;
				kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
			}
		
	}
	
	

	void KupiHranu(int kojaHrana)
	{
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana]))
		{
			kojiZvuk.ZaustaviSveZvuke();
			kojiZvuk.PustiZvuk(84);				//kupljeno
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}
		else
		{
			kojiZvuk.PustiZvuk(83);			//nedovoljno
			Debug.Log("prikazi not enought coins");
			shopIzFrizidera = true;
			kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
		}
	}
	
	Transform prosli;
	void InstancirajHranu(int kojaHrana)
	{
		GameObject novaHrana = Instantiate(hraneKojePadaju[kojaHrana], hraneZaPozicije[kojaHrana].position, Quaternion.identity) as GameObject;
		novaHrana.transform.parent = holderZaKupljenuHranu;

		// Puts the newest item first among the holder's children, so HolderKorpa's trimming of the
		// last child removes the oldest one.
		novaHrana.transform.SetAsFirstSibling();

		prosli = novaHrana.transform;


		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
		

	}

	

	
	/// <summary>
	/// Press (on = 0) stores the hit name in pom and sets dugmePritisnuto on its Animator. Release
	/// looks up pom again, so the flag is cleared on the pressed object even if the pointer has
	/// moved.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	
	/// <summary>
	/// Casts from the HUD camera through the screen point, up to 30 units, and returns the hit
	/// transform's name, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	



}
