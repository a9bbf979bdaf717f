using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using ArabicSupport;
/// <summary>
/// LevelKontroler sadrzi logiku napredovanja kroz level
/// Pullicira kada treba doci do povecanja levela
/// --------------------------------------
/// </summary>
public class LevelKontroler : MonoBehaviour 
{
	#region Member Fields
	/// <summary>
	/// XmlParser, sadrzi tekstove, treba mi za ispis informacija u informacione ekrane
	/// </summary>
	public xmlParser xml;
	private float[] MaxPoeniLevel = new float[]{20, 50,80,100,150,200,250,300,400,400,400,400,450,450,500,550,600,600,600,700,750,750,750,800,800,800,800,800,800,800,850,850,850,900,900,900,900,900,900,900,950,950,950,950,1000,1000,1000,1000,1000,1000,1050,1050,1050,1050,1100,1100,1100,1100,1150,1150,1200,1200,1200,1300,1300,1400,1400,1500,1500,1500,1600,1600}; //maksimalni broj poena na nivou, Ako je 71 level onda za njega treba 1600 poena, level 70 trebaju 1500
	/// <summary>
	/// trenutni level igraca, cuva se u PlayerPrefs pod kljucem TrenutniLevel
	/// </summary>
	public static int level = 1;
	/// <summary>
	/// maksimalni level, iznad njega se koristi fiksni broj poena i posebna nagrada
	/// </summary>
	public static int maksimalniLevel = 71;
	/// <summary>
	/// u ovom nizu cuvam podatke za svaki level. Za svaki level treba da cuvamo tekstove koji se iscitavaju iz xml-a, ikonice, coini i tako to. Svi klasa LevelItem.
	/// </summary>
	public LevelItem[] nizItema; 
	[System.Serializable]
	public class LevelItem
	{
		/// <summary>
		/// Ime itema koji se dobija na aktiviran level
		/// </summary>
		public string imeItema;
		/// <summary>
		/// level koji se aktivira
		/// </summary>
		public int level;
		
		/// <summary>
		/// prva ikonica za prikaz, postavljanje se vrsi u PodesiLevelUpInfoEkrane
		/// </summary>
		public Ikonica icon1 = Ikonica.Kape;
		/// <summary>
		/// druga ikonica za prikaz
		/// </summary>
		public Ikonica icon2 = Ikonica.Kape;
		/// <summary>
		/// treca ikonica za prikaz
		/// </summary>
		public Ikonica icon3 = Ikonica.Kape;
		/// <summary>
		/// broj novcica koji se dobija za level
		/// </summary>
		public int brNovcica;
		/// <summary>
		/// redni broj prvog teksta iz xml-a
		/// </summary>
		public int rbTekst1;
		/// <summary>
		/// redni broj drugog teksta iz xml-a
		/// </summary>
		public int rbTekst2;
		/// <summary>
		/// redni broj treceg teksta iz xml-a
		/// </summary>
		public int rbTekst3;
	}
	/// <summary>
	/// Ikonice koje se mogu prikazati na level up i info ekranima, redni broj odgovara indeksu u nizovima ikonica
	/// </summary>
	public enum Ikonica{ZidDnevna, KonzolaGames, Platna, Prozor, Frizider, KuhinjskiElementi, WcSolja, Ogledalo, Krevet, Lampe, Kape, Naocare, Skinovi, Kostim, Oci, Outfit, BradeBrkovi, Bojankice, ProzorSpavacaSoba} 
	/// <summary>
	/// LevelUp ikonice 
	/// </summary>
	public GameObject[] IkoniceLevelUp1; //ikonice na levelUp ekranu za prvu poziciju
	/// <summary>
	/// LevelUp ikonice
	/// </summary>
	public GameObject[] IkoniceLevelUp2; //ikonice na levelUp ekranu za drugu poziciju
	/// <summary>
	/// LevelUp ikonice
	/// </summary>
	public GameObject[] IkoniceLevelUp3; //ikonice na levelUp ekranu za trecu poziciju
	/// <summary>
	/// info Ikonice
	/// </summary>
	public GameObject[] IkoniceInfo1; //ikonice na levelInfo ekranu za prvu poziciju
	/// <summary>
	/// info ikonice
	/// </summary>
	public GameObject[] IkoniceInfo2; //ikonice na levelInfo ekranu za drugu poziciju
	/// <summary>
	/// info ikonice
	/// </summary>
	public GameObject[] IkoniceInfo3; //ikonice na levelInfo ekranu za trecu poziciju
	/// <summary>
	/// Tekstualni prikaz na levelUp ekranu koji govori o onome sto je dobijeno na nivou, tekst je iscitan iz xml-a setujemo ga u PodesiLevelUpInfoEkrane
	/// </summary>
	public TextMesh LevelUpEkranTekst1; //tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// Tekstualni prikaz na levelUp ekranu koji govori o onome sto je dobijeno na nivou, tekst je iscitan iz xml-a setujemo ga u PodesiLevelUpInfoEkrane
	/// </summary>
	public TextMesh LevelUpEkranTekst2; //tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// Tekstualni prikaz na levelUp ekranu koji govori o onome sto je dobijeno na nivou, tekst je iscitan iz xml-a setujemo ga u PodesiLevelUpInfoEkrane
	/// </summary>
	public TextMesh LevelUpEkranTekst3; //tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// novcana nagrada za level up na levelUp ekranu
	/// </summary>
	public TextMesh NovacTekst; //Kolika je novcana nagrada za level up
	/// <summary>
	/// senka za
	/// NovacTekst
	/// </summary>
	public TextMesh NovacTekstSenka;
	/// <summary>
	/// prikaz broja levela u desnom delu levelUp ekrana
	/// </summary>
	public TextMesh LevelNumberLevelUpDesnoTxt; //broj levela u desnom delu levelUp ekrana
	/// <summary>
	/// pozadina
	/// LevelNumberLevelUpDesnoTxt
	/// </summary>
	public TextMesh LevelNumberLevelUpDesnoTxtPozadina;
	/// <summary>
	/// prikaz levela u glavi scene, tekst "level" se ucitava iz xml-a
	/// </summary>
	public TextMesh LevelNumberGlavaScenaTXT; //Glava scene, ovde stoji number level
	/// <summary>
	/// LevelNumberGlavaScenaTXT senka
	/// </summary>
	public TextMesh LevelNumberGlavaScenaTXTSenka;
	/// <summary>
	/// broj levela u desnom delu levelUp ekrana za rast
	/// </summary>
	public TextMesh LevelNumberLevelUpRasteDesnoTxt; //ovo je level up za ekran sa rastom
	/// <summary>
	/// pozadina
	/// </summary>
	public TextMesh LevelNumberLevelUpRasteDesnoTxtPozadina;
	/// <summary>
	/// broj novog levela u levelUp ekranu
	/// </summary>
	public TextMesh LevelUpNumberPosleNekogNiovaTXT;//Tekst koji pokazuje broj novog levela
	/// <summary>
	/// pozadina
	/// </summary>
	public TextMesh LevelUpNumberPosleNekogNiovaTXTPozadina;// Tekst koji stoji iza 
	/// <summary>
	/// ispisuje tekst na levelUp ekranu za rast, ispisano se iscitava iz xml-a
	/// </summary>
	public TextMesh LevelUpEkranRasteTekst1; //tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// ispisuje tekst na levelUp ekranu za rast, ispisano se iscitava iz xml-a
	/// </summary>
	public TextMesh LevelUpEkranRasteTekst2; //tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// ispisuje tekst na levelUp ekranu za rast, ispisano se iscitava iz xml-a
	/// </summary>
	public TextMesh LevelUpEkranRasteTekst3;//tekst na ekranu, dobija se parsiranjem iz xml-a samo se ovde podesava
	/// <summary>
	/// broj novcica za level na levelUp ekranu za rast
	/// </summary>
	public TextMesh NovacTekstRaste; //Kolika je novcana nagrada za level up
	/// <summary>
	/// senka za NovacTekstRaste
	/// </summary>
	public TextMesh NovacTekstRasteSenka;
	/// <summary>
	/// referenca na kuhinju, ako je aktivna level up se odlaze
	/// </summary>
	public GameObject kuhinjaSoba; //referenca na kuhinju u sceni
	/// <summary>
	/// reference
	/// </summary>
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// reference
	/// </summary>
	public PozicijePandePoSobama pozicijePande;
	private int Poeni;
	private float pomlevel;
	private float OdnosTemp;
	private float OdnosTempZeleno;
	/// <summary>
	/// slider za prikaz level progress
	/// </summary>
	public Image progressFillImage; //slider za prikaz level progress
	/// <summary>
	/// radijalni prikaz trenutnog levela od 0 do 1
	/// </summary>
	public Image radialFillImage; // koliki trenutni level od 0 do 1
	//info ekran za igru
	/// <summary>
	/// trenutni level na info ekranu
	/// </summary>
	public TextMesh trenutniNivoInfoEkran; 
	/// <summary>
	/// trenutni level na info ekranu, tekst iza
	/// </summary>
	public TextMesh trenutniNivoInfoEkranIza;
	/// <summary>
	/// sledeci level na info ekranu
	/// </summary>
	public TextMesh sledeciNivoInfoEkran; 
	/// <summary>
	/// sledeci level na info ekranu, tekst iza
	/// </summary>
	public TextMesh sledeciNivoInfoEkranIza;
	/// <summary>
	/// tekst za sledeci level na info ekranu
	/// </summary>
	public TextMesh InfoEkranTekst1; 
	/// <summary>
	/// tekst za sledeci level na info ekranu
	/// </summary>
	public TextMesh InfoEkranTekst2;
	/// <summary>
	/// tekst za sledeci level na info ekranu
	/// </summary>
	public TextMesh InfoEkranTekst3;
	
	//Level info ekran za rastenja
	/// <summary>
	/// ikonice za levelUp ekran za rast
	/// </summary>
	public GameObject[] IkoniceLevelUpRaste1; //Ikonice na Scena LevelUpInfo
	/// <summary>
	/// ikonice za levelUp ekran za rast
	/// </summary>
	public GameObject[] IkoniceLevelUpRaste2; //Ikonice na Scena LevelUpInfo
	/// <summary>
	/// ikonice za levelUp ekran za rast
	/// </summary>
	public GameObject[] IkoniceLevelUpRaste3; //Ikonice na Scena LevelUpInfo

	// FREE ITEMS
	/// <summary>
	/// besplatne stvari koje se dobijaju sa levelima
	/// </summary>
	public FreeItems[] FreeItem; //niz besplatnih itema
	/// <summary>
	/// Drzi informacije o tome sta se dobija besplatno
	/// </summary>
	[System.Serializable]
	public class FreeItems
	{
		/// <summary>
		/// ime itema za lakse razlucivanje koji je to item
		/// </summary>
		public string imeItema;
		/// <summary>
		/// kljuc grupe besplatnih stvari
		/// </summary>
		public KljuceviBesplatneStvari kljuc = KljuceviBesplatneStvari.FrizideriKuhinja;
		/// <summary>
		/// redni brojevi elemenata u grupi
		/// </summary>
		public int[] RedBrojElemnta;
	}
	/// <summary>
	/// komunikacija
	/// </summary>
	private Komunikacija kom;
	private bool test;//pomocna promeljiva
	private bool zaTestiranje;
	public Animator ZvezdicaAnim;
	private bool PointsAddedAnimationRunning;
	private bool RasteSad;
	private float vremetrajanja;
	public Animator avatarAnimatorRaste;
	public GameObject unlock3ButtonLevelUp;
	public GameObject unlock3ButtonLevelUpRaste;
	public GameObject unlock3ButtonLevelInfo;
	public Animator levelAnim;
	public TextMesh vreme;
	public TextMesh vremeKupatilo;
	public TextMesh vreme2;
	private float hour;
	private float min;
	private float sec;
	private float brojac;
	private bool pokreniBrojac;
	private bool dozvoljenoPovecanjeLevela = true;
	private bool mozeAnimacija = true;
	#endregion

	/// <summary>
	/// osvezava tekstove level up info ekrana za trenutni level
	/// </summary>
    public void PodesiJezikLevelUpInfoEkrana()
    {
		if(level < maksimalniLevel)
		{
			PodesiLevelUpInfoEkrane(level, false);
		}
    }
    /// <summary>
    /// Awake
    /// </summary>
	void Awake()
	{
        Poeni = PlayerPrefs.GetInt("TrenutniPoeni");
        level = PlayerPrefs.GetInt("TrenutniLevel", 1); //Defaultni level je jedan 1
	}
	/// <summary>
	/// OnDisable
	/// </summary>
	void OnDisable ()
	{
		vremetrajanja = 0f;
		StopCoroutine("PustiAnimacijuRaste");
	}
	/// <summary>
	/// na info ekranima se pojavljuje level koji se ucitava iz xml-a ovaj kod treba izvrsi posle promene jezika.
	/// </summary>
	public void OsveziTekstULevelInfoDelu()
	{
		LevelNumberGlavaScenaTXT.text = xml.VratiMiTekst2 (67) + " "+level.ToString();
		LevelNumberGlavaScenaTXTSenka.text = xml.VratiMiTekst2 (67) + " "+level.ToString();
	}
	/// <summary>
	/// Start
	/// </summary>
	void Start () 
	{
		pauza = true;
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		progressFillImage.fillAmount = 0f;
		dozvoljenoPovecanjeLevela = true;
		OsveziTekstULevelInfoDelu();
        if(level < maksimalniLevel)
		{
			PodesiLevelUpInfoEkrane(level,false);
		}
       
        LevelUpNumberPosleNekogNiovaTXT.text = level.ToString(); //broj level u levelUp ekranu
        LevelUpNumberPosleNekogNiovaTXTPozadina.text = level.ToString(); //broj level u levelUp ekranu pozadina
		trenutniNivoInfoEkran.text = level.ToString(); //broj trenutni level u info ekranu levo
		trenutniNivoInfoEkranIza.text = level.ToString();//broj trenutni level u info ekranu u levo iza
		sledeciNivoInfoEkran.text = (level + 1).ToString(); //broj novi level u info ekranu
		sledeciNivoInfoEkranIza.text = (level + 1).ToString();//broj novi level u info ekranu iza
	}
	
	/// <summary>
	/// PointsAddedAnimation pusta animaciju zvezdice kada se dodaju poeni
	/// </summary>
	private IEnumerator PointsAddedAnimation()
	{
			PointsAddedAnimationRunning = true;
			ZvezdicaAnim.SetBool("AnimacijaAktivna", true);
			yield return new WaitForSeconds(0.9f);
			ZvezdicaAnim.SetBool("AnimacijaAktivna", false);
			yield return new WaitForSeconds(0.1f);
			PointsAddedAnimationRunning = false;
	}
	/// <summary>
	/// PovecajPoene dodaje poene u igricama, poeni se skladiste u PlayerPrefs i pali se animacija zvezdice
	/// </summary>
	/// <param name="broj">Broj.</param>
	public void PovecajPoene(int broj)
	{
		Poeni += broj; //Povecavanje poena
		PlayerPrefs.SetInt("TrenutniPoeni", Poeni);
		if(!PointsAddedAnimationRunning)
		{
            StartCoroutine("PointsAddedAnimation");
		}
	}
	
	/// <summary>
	/// ProveriPoene proverava da li je doslo do novog uvecavanja levela
	/// </summary>
	private void ProveriPoene()
	{
		if(dozvoljenoPovecanjeLevela)
		{
			// This flag stays false until OmoguciPovecanjeLevela is called from outside. Update
			// keeps calling this method every frame while the bar is above 1, and the flag makes
			// sure only one PovecaLevelZa coroutine starts.
			dozvoljenoPovecanjeLevela = false;
			float tajmer = 0f;
			// When the kitchen is active the level-up waits 1.5 seconds; otherwise it runs on the
			// next coroutine step.
			if(kuhinjaSoba.activeInHierarchy)
			{
				tajmer = 1.5f;
			}
			else
			{
				tajmer = 0f;
			}
			if(level <= maksimalniLevel)
			{
				// MaxPoeniLevel has 72 entries, and level-1 reaches index 70 at level 71, so this
				// stays in range for every level up to maksimalniLevel.
				if(Poeni >= MaxPoeniLevel[level-1])
				{
					StartCoroutine("PovecaLevelZa",tajmer); //Ovde povecava level menja broj poena za sledeci level i stavlja te poene na 0
				}
			}
			else
			{
				// Above the table the threshold is fixed at 1600 points, the same value Update
				// uses for the bar in that range.
				if(Poeni >= 1600)
				{
					StartCoroutine("PovecaLevelZa",tajmer); //Ovde povecava level menja broj poena za sledeci level i stavlja te poene na 0
				}
			}
			
			// This only resets the visible bar. OdnosTemp is still above 1 here until PovecajLevel
			// clears it.
			progressFillImage.fillAmount = 0f;
		}
	}

    /*=================================== PODESI LEVEL UP NA OSNOVU POENA ================================= */

	/// <summary>
	/// PovecaLevelZa posle zadatog vremena povecava level
	/// </summary>
	private IEnumerator PovecaLevelZa(float timme)
	{
		yield return new WaitForSeconds(timme);
		// Clearing pomlevel before PovecajLevel runs stops this frame's ratio from pushing the bar
		// back over 1 before Poeni is reset.
		pomlevel = 0;
		PovecajLevel();
	}
	/// <summary>
	/// OmoguciPovecanjeLevela ponovo dozvoljava povecanje levela
	/// </summary>
    public void OmoguciPovecanjeLevela()
    {
        dozvoljenoPovecanjeLevela = true;
    }
	/// <summary>
	/// PovecajLevel povecava level, setuje poene na nulu, svakih pet nivoa se povecava velicina pande
	/// </summary>
	private void PovecajLevel()
	{
		// Points do not carry over. Any surplus above the threshold is dropped when the level
		// rises.
		Poeni = 0;
		level++;
		if(kom!=null)
		{
			kom.LogujFlurryDogadjaj("Dosao Na Nivo " + level.ToString());
		}
		LevelNumberGlavaScenaTXT.text = xml.VratiMiTekst2 (67) + " "+ level.ToString(); //Glava scene level
		LevelNumberGlavaScenaTXTSenka.text = xml.VratiMiTekst2 (67) + " "+ level.ToString();
		LevelNumberLevelUpDesnoTxt.text = level.ToString(); //Glava scene desno broj level
		LevelNumberLevelUpDesnoTxtPozadina.text = level.ToString(); //3Dbroj za ipsis levela

		LevelUpNumberPosleNekogNiovaTXT.text = level.ToString(); //Uvecanje levela u levelUp ekranu
		LevelUpNumberPosleNekogNiovaTXTPozadina.text = level.ToString();
		LevelNumberLevelUpRasteDesnoTxt.text = level.ToString();
		LevelNumberLevelUpRasteDesnoTxtPozadina.text = level.ToString(); //Broj level u levelUp ekranu za igru
		trenutniNivoInfoEkran.text = level.ToString(); //Tekst na ekranu levoj zakljucanoj igri
		trenutniNivoInfoEkranIza.text = level.ToString(); //Tekst na ekranu levoj zakljucanoj igri
		sledeciNivoInfoEkran.text = (level+1).ToString();
		sledeciNivoInfoEkranIza.text = (level+1).ToString();
		PlayerPrefs.SetInt("TrenutniLevel",level);
		PlayerPrefs.SetInt("TrenutniPoeni",0);
		// Both smoothed values go back to 0 so the bar starts empty for the new level instead of
		// easing down from the full state.
		OdnosTemp = 0f;
		OdnosTempZeleno = 0f;
		// VelicinaPande defaults to 1 and grows by one every fifth level, capped at 6. Level 5
		// gives 2, and level 25 gives 6 when the size started at 1.
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1);
		Debug.Log("velicinaPande je  " + velicinaPande);
		if(level%5 ==0)
		{
			velicinaPande++;// uvecavanje velicine pande
			if(velicinaPande > 6)
			{
				velicinaPande = 6;
			}
			// Size 1 cannot follow an increment from a stored value of 1 or more, so this branch
			// has no work to do.
			if (velicinaPande == 1)
			{
			}
			else if(velicinaPande == 2)
			{
				vremetrajanja = 2f;
                StartCoroutine("PustiAnimacijuRaste", 1);
				
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ToddlerAch();
				}
			}
			else if (velicinaPande == 3)
			{
				vremetrajanja = 2f;
				StartCoroutine("PustiAnimacijuRaste", 2);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find ("brojacAchivement").GetComponent<AchCounter>().KidAch();
				}
				
			}
			else if(velicinaPande == 4)
			{
				vremetrajanja = 2.2f;
				// Only this stage passes 3 to PustiAnimacijuRaste, which loads the scene for the
				// other pet model instead of setting the grow animation.
				StartCoroutine("PustiAnimacijuRaste", 3);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find ("brojacAchivement").GetComponent<AchCounter>().TeenAch();
				}
			}
			else if(velicinaPande == 5)
			{
				vremetrajanja = 2f;
				StartCoroutine("PustiAnimacijuRaste", 4);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find ("brojacAchivement").GetComponent<AchCounter>().StudentAch();
				}
				
			}
			else if(velicinaPande == 6)
			{
				// The last growth stage keeps the growth state for 7 seconds, longer than the 2 to
				// 2.2 seconds of the earlier stages.
				vremetrajanja = 7f;
				StartCoroutine("PustiAnimacijuRaste", 5);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find ("brojacAchivement").GetComponent<AchCounter>().AdultAch();
				}
			}
			PlayerPrefs.SetInt("VelicinaPande", velicinaPande);
			
			RasteSad = true;
			// After the size is capped at 6, every later fifth level lands here again. The marker
			// key makes the growth screen show only the first time size 6 is reached; later ones
			// show the normal level-up screen.
			if(velicinaPande == 6)
			{
				if(!PlayerPrefs.HasKey("RasteNaNajvecuVelicunu"))
				{
					PlayerPrefs.SetString("RasteNaNajvecuVelicunu", "sss");
					RasteSad = true;
				}
				else
				{
					RasteSad = false;
				}
			}
			
		}
		else
		{
			RasteSad = false;
		}
		Debug.Log("Raste sad = " + RasteSad);
		// Level has already been incremented, so this branch covers new levels up to 71. Level 72
		// and above take the fixed reward path below.
		if(level <= maksimalniLevel)
		{
			// zaTestiranje is never set in this class, so it stays false and the screens are
			// always shown.
			if(!zaTestiranje)
			{
				if(!RasteSad)
				{
					kontrolaProtoka.UpaliLevelUp();
				}
				else
				{
					kontrolaProtoka.UpaliLevelUpRaste();
				}
			}
            // Passing true adds the level's coin reward; the call from Start passes false so no
            // coins are given again on load.
            PodesiLevelUpInfoEkrane(level,true); //podesava nagrade za novi level
		}
		else //level iznad maksimalnog
		{
			kontrolaProtoka.UpaliLevelUpNovi();
			// Past the table every level-up gives a flat 250 coins and one item at index 2 of the
			// stored four-element array.
			CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + 250;
			int[] nizBrojNamirnica;
			// The default length 4 guarantees that index 2 exists when the key is missing.
			nizBrojNamirnica = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
			nizBrojNamirnica[2] ++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", nizBrojNamirnica);
		}

		// Outside of test mode the offer is armed only on every fifth level, only while no offer
		// is active, and only if neither purchase key exists.
		if(!testSpecialOffer && !PlayerPrefs.HasKey("IkadBioSpecialOffer"))
		{
			if(level %5 ==0 && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial"))
			{
				// The UpaliSpecialOffer key marks a pending offer; ProveriSpecialOffer then starts
				// it or continues it based on the stored end time.
				PlayerPrefs.SetString("UpaliSpecialOffer", "sss");
				ProveriSpecialOffer();
			}
			
		}
		else
		{
			if(testSpecialOffer && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial"))
			{
				PlayerPrefs.SetString("UpaliSpecialOffer", "sss");
				ProveriSpecialOffer();
			}
		}

    }

	/// <summary>
	/// PustiAnimacijuRaste, za arg 3 posle 5 sekundi ucitava scenu za odgovarajuci model pande, inace posle 8 sekundi postavlja animaciju rasta na 2
	/// </summary>
	private IEnumerator PustiAnimacijuRaste(int arg)
	{
		// The wait is 5 seconds before the scene load for stage 3 and 8 seconds before switching
		// the grow animation state to 2 for the other stages.
		if(arg == 3)
		{
			yield return new WaitForSeconds (5f);
			PozicijePandePoSobama.UcitajScenuZaMaLogIliVelikogModelaPoPotrebi ();
		}
		else
		{
			yield return new WaitForSeconds (8f);
			avatarAnimatorRaste.SetInteger ("AnimaRaste", 2);
		}
	}
	/// <summary>
	/// PodesiLevelUpInfoEkrane prikazuje tekstove, ikonice i novcice na levelUp ekranima za zadati level
	/// </summary>
	/// <param name="kojiLevel">Koji level.</param>
	private void PodesiLevelUpInfoEkrane(int kojiLevel,bool PovecajCoine)
	{
		// On the last level there is no next level to preview, so the unlock buttons are hidden.
		if(kojiLevel < maksimalniLevel)
		{
			unlock3ButtonLevelUp.SetActive(true);
            unlock3ButtonLevelUpRaste.SetActive(true);
		}
		else
		{
			unlock3ButtonLevelUp.SetActive(false);
			unlock3ButtonLevelUpRaste.SetActive(false);
		}
		// Only the entry at index kojiLevel-1 is used, and only when its level field matches, so
		// nizItema must be ordered by level starting at 1. A mismatch leaves the screen unchanged.
		if(nizItema[kojiLevel-1].level == kojiLevel) //Proveraj da jelevel i  element dostrupni su
		{
			LevelUpEkranTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst1);
			LevelUpEkranTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst2);
			LevelUpEkranTekst3.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst3);
			
			LevelUpEkranRasteTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst1);
			LevelUpEkranRasteTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst2);
			LevelUpEkranRasteTekst3.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst3);
			// The info texts preview the next level's entry, which is why the index here is
			// kojiLevel and not kojiLevel-1.
			if(kojiLevel < maksimalniLevel)
			{
				InfoEkranTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel].rbTekst1);
				InfoEkranTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel].rbTekst2);
				InfoEkranTekst3.text = xml.VratiMiTekst(nizItema[kojiLevel].rbTekst3);
			}
			NovacTekst.text = nizItema[kojiLevel-1].brNovcica.ToString(); // Broj novcica za level
			NovacTekstSenka.text = nizItema[kojiLevel - 1].brNovcica.ToString();
			NovacTekstRaste.text = nizItema[kojiLevel-1].brNovcica.ToString(); // Broj novcica za rasteLevel
			NovacTekstRasteSenka.text = nizItema[kojiLevel - 1].brNovcica.ToString();
			if(PovecajCoine)
			{
				CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + nizItema[kojiLevel-1].brNovcica;
			}
			// Each branch maps the enum to its numeric position (ZidDnevna is 0, ProzorSpavacaSoba
			// is 18), so every icon array must have at least 19 objects in the enum's order.
			if((int) nizItema[kojiLevel-1].icon1 == 0)
			{
				PodesiIkonicuLevelUpGore(0); //Koja ikonica da se aktivira
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelUpGore (1);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelUpGore (2);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelUpGore (3);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelUpGore (4);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelUpGore (5);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelUpGore (6);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelUpGore (7);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelUpGore (8);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelUpGore (9);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelUpGore (10);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelUpGore (11);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelUpGore (12);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelUpGore (13);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelUpGore (14);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelUpGore (15);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelUpGore (16);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelUpGore (17);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelUpGore (18);
			}


			if((int) nizItema[kojiLevel-1].icon2 == 0)
			{
				PodesiIkonicuLevelUpDole(0); //Koja ikonica da se aktivira
			}

			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelUpDole (1);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelUpDole (2);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelUpDole (3);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelUpDole (4);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelUpDole (5);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelUpDole (6);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelUpDole (7);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelUpDole (8);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelUpDole (9);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelUpDole (10);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelUpDole (11);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelUpDole (12);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelUpDole (13);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelUpDole (14);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelUpDole (15);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelUpDole (16);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelUpDole (17);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelUpDole (18);
			}

			if((int) nizItema[kojiLevel-1].icon3 == 0)
			{
				PodesiIkonicuLevelUpSkrozDole(0); //Koja ikonica da se aktivira
			}

			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelUpSkrozDole (1);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelUpSkrozDole (2);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelUpSkrozDole (3);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelUpSkrozDole (4);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelUpSkrozDole (5);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelUpSkrozDole (6);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelUpSkrozDole (7);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelUpSkrozDole (8);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelUpSkrozDole (9);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelUpSkrozDole (10);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelUpSkrozDole (11);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelUpSkrozDole (12);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelUpSkrozDole (13);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelUpSkrozDole (14);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelUpSkrozDole (15);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelUpSkrozDole (16);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelUpSkrozDole (17);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelUpSkrozDole (18);
			}
		}
	}

	/// <summary>
	/// prikazuje iteme koji se otkljucavaju i tekstove na info ekranu za zadati level
	/// </summary>
	public void PodesiLevelInfoZaNivo(int kojiLevel)
	{
		// Unlike the level-up setup, this reads the entry at kojiLevel-1 without checking its
		// level field.
		if(kojiLevel <= maksimalniLevel)
		{
			InfoEkranTekst1.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst1);
			InfoEkranTekst2.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst2);
			InfoEkranTekst3.text = xml.VratiMiTekst(nizItema[kojiLevel -1].rbTekst3);
			if((int) nizItema[kojiLevel-1].icon1 == 0)
			{
				PodesiIkonicuLevelInfoGore(0); //Koja ikonica da se aktivira
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelInfoGore (1);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelInfoGore (2);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelInfoGore (3);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelInfoGore (4);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelInfoGore (5);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelInfoGore (6);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelInfoGore (7);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelInfoGore (8);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelInfoGore (9);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelInfoGore (10);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelInfoGore (11);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelInfoGore (12);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelInfoGore (13);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelInfoGore (14);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelInfoGore (15);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelInfoGore (16);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelInfoGore (17);
			}
			else if (nizItema [kojiLevel - 1].icon1 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelInfoGore (18);
			}
			
			if((int) nizItema[kojiLevel-1].icon2 == 0)
			{
				PodesiIkonicuLevelInfoDole(0); //Koja ikonica da se aktivira
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelInfoDole (1);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelInfoDole (2);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelInfoDole (3);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelInfoDole (4);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelInfoDole (5);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelInfoDole (6);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelInfoDole (7);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelInfoDole (8);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelInfoDole (9);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelInfoDole (10);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelInfoDole (11);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelInfoDole (12);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelInfoDole (13);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelInfoDole (14);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelInfoDole (15);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelInfoDole (16);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelInfoDole (17);
			}
			else if (nizItema [kojiLevel - 1].icon2 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelInfoDole (18);
			}
			
			if((int) nizItema[kojiLevel-1].icon3 == 0)
			{
				PodesiIkonicuLevelInfoSkrozDole(0); //Koja ikonica da se aktivira
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.KonzolaGames) 
			{
				PodesiIkonicuLevelInfoSkrozDole (1);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Platna) 
			{
				PodesiIkonicuLevelInfoSkrozDole (2);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Prozor) 
			{
				PodesiIkonicuLevelInfoSkrozDole (3);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Frizider) 
			{
				PodesiIkonicuLevelInfoSkrozDole (4);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.KuhinjskiElementi) 
			{
				PodesiIkonicuLevelInfoSkrozDole (5);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.WcSolja)
			{
				PodesiIkonicuLevelInfoSkrozDole (6);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Ogledalo) 
			{
				PodesiIkonicuLevelInfoSkrozDole (7);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Krevet) 
			{
				PodesiIkonicuLevelInfoSkrozDole (8);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Lampe) 
			{
				PodesiIkonicuLevelInfoSkrozDole (9);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Kape) 
			{
				PodesiIkonicuLevelInfoSkrozDole (10);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Naocare) 
			{
				PodesiIkonicuLevelInfoSkrozDole (11);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Skinovi) 
			{
				PodesiIkonicuLevelInfoSkrozDole (12);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Kostim) 
			{
				PodesiIkonicuLevelInfoSkrozDole (13);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Oci) 
			{
				PodesiIkonicuLevelInfoSkrozDole (14);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Outfit) 
			{
				PodesiIkonicuLevelInfoSkrozDole (15);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.BradeBrkovi) 
			{
				PodesiIkonicuLevelInfoSkrozDole (16);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.Bojankice) 
			{
				PodesiIkonicuLevelInfoSkrozDole (17);
			}
			else if (nizItema [kojiLevel - 1].icon3 == Ikonica.ProzorSpavacaSoba) 
			{
				PodesiIkonicuLevelInfoSkrozDole (18);
			}
		}
		// The unlock button on the info screen is hidden on the last level, the same rule used for
		// the level-up screens.
		if(kojiLevel < maksimalniLevel)
		{
			unlock3ButtonLevelInfo.SetActive(true);
		}
		else
		{
			unlock3ButtonLevelInfo.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
        
		if(Input.GetKeyUp(KeyCode.Y) && test) //Test coina
		{
			// The post-increment passes the current level and then raises it, so each key press
			// shows and pays out the current level's rewards while moving the static level forward
			// without saving it.
			PodesiLevelUpInfoEkrane(level++,true);
		}
		if(pokreniBrojac)
		{
			brojac = brojac - Time.deltaTime;
			// Rounding up keeps the display at 00:01 during the last partial second instead of
			// showing 00:00 early.
			int intSeconds = Mathf.CeilToInt(brojac);
			// These are integer divisions stored in floats. For 1800 seconds that gives hour 0,
			// min 30, sec 0, shown as 30:00; for 3700 it gives 01:01.
			hour = intSeconds / 3600;
			min = (intSeconds / 60) % 60;
			sec = intSeconds % 60;

			// At one hour or more the display shows hours and minutes; below one hour it shows
			// minutes and seconds.
			if(hour >= 1f)
			{
				vreme.text = string.Format("{0:00}:{1:00}",hour, min);
				vremeKupatilo.text = string.Format("{0:00}:{1:00}",hour, min);
				vreme2.text =  string.Format("{0:00}:{1:00}",hour, min);
			}
			else
			{
				vreme.text =  string.Format("{0:00}:{1:00}",min, sec);
				vremeKupatilo.text =  string.Format("{0:00}:{1:00}",min, sec);
				vreme2.text =  string.Format("{0:00}:{1:00}",min, sec);
			}
			if(brojac <= 0f)
			{
				pokreniBrojac = false;
				UgasiSpecialOffer();
				
			}
		}
		
        if(level < maksimalniLevel)
		{
			// Integer Poeni divided by a float table entry gives a float ratio; at level 3 with 40
			// points that is 40 / 80 = 0.5. The table is read at index level-1, so level must stay
			// at least 1.
			pomlevel = Poeni / MaxPoeniLevel[level-1];
		}
		else
		{
			pomlevel = Poeni / 1600f;
		}
		// The upper bound 1.03 lets the smoothed value pass 1 so the check below fires; with a cap
		// of exactly 1 the Lerp would only approach 1 and a level-up would never start.
		pomlevel = Mathf.Clamp(pomlevel, 0f, 1.03f);
		if(pomlevel >= 1f)
		{
			pomlevel = 1.03f;
		}
		
		// Each frame the displayed ratio moves 5% of the remaining gap toward the target. From 0
		// toward 1.03 it passes 1 after about 68 frames, because 0.95^n must drop below about
		// 0.029.
		OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, 1.0f*0.05f);
		// The level-up check is driven by the smoothed bar value rather than by Poeni directly, so
		// a level-up starts only after the bar animation has visibly filled.
		if(OdnosTemp > 1f)
		{
			ProveriPoene();
		}
		
		// While the bar still lags the target by more than 0.001, the green highlight plays once
		// per catch-up. mozeAnimacija is set back to true only after the bar has caught up.
		if((pomlevel - OdnosTemp) > 0.001f)
		{
			if(mozeAnimacija)
			{
				StartCoroutine("TajmerZaZeleno");
			}
			progressFillImage.fillAmount = OdnosTemp;
		}
		else
		{
			mozeAnimacija = true;
			progressFillImage.fillAmount = OdnosTemp;
		}
		
		
	}
	
	private void ZaustaviAnimaciju()
	{
		StopCoroutine("TajmerZaZeleno");
		levelAnim.SetBool("AnimacijaAktivna", false);
		mozeAnimacija = true;
	}
	private IEnumerator TajmerZaZeleno()
	{
		// This blocks Update from starting overlapping copies while one is running.
		mozeAnimacija = false;
		levelAnim.SetBool ("AnimacijaAktivna", true);
		yield return new WaitForSeconds (1f);
		levelAnim.SetBool ("AnimacijaAktivna", false);
	}
	/// <summary>
	/// Podesava aktivnu ikonicu na prvoj poziciji levelUp ekrana i levelUp ekrana za rast
	/// </summary>
	/// <param name="arg">Argument.</param>
	private void PodesiIkonicuLevelUpGore(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceLevelUp1.Length; i++)
		{
			IkoniceLevelUp1[i].SetActive(false);
		}
		// arg must be below the length of both arrays; every other icon in the slot is hidden
		// first, so exactly one stays visible.
		IkoniceLevelUp1[arg].SetActive(true);
		for(int i =0; i< IkoniceLevelUpRaste1.Length; i++)
		{
			IkoniceLevelUpRaste1[i].SetActive(false);
		}
		IkoniceLevelUpRaste1[arg].SetActive(true);
		
	}
	/// <summary>
	/// Podesava aktivnu ikonicu na drugoj poziciji levelUp ekrana i levelUp ekrana za rast
	/// </summary>
	/// <param name="arg">Argument.</param>
	private void PodesiIkonicuLevelUpDole(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceLevelUp2.Length; i++)
		{
			IkoniceLevelUp2[i].SetActive(false);
		}
		IkoniceLevelUp2[arg].SetActive(true);
		for(int i =0; i< IkoniceLevelUpRaste2.Length; i++)
		{
			IkoniceLevelUpRaste2[i].SetActive(false);
		}
		IkoniceLevelUpRaste2[arg].SetActive(true);
	}
	/// <summary>
	/// Podesava aktivnu ikonicu na trecoj poziciji levelUp ekrana i levelUp ekrana za rast
	/// </summary>
	/// <param name="arg">Argument.</param>
	private void PodesiIkonicuLevelUpSkrozDole(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceLevelUp3.Length; i++)
		{
			IkoniceLevelUp3[i].SetActive(false);
		}
		IkoniceLevelUp3[arg].SetActive(true);
		for(int i =0; i< IkoniceLevelUpRaste3.Length; i++)
		{
			IkoniceLevelUpRaste3[i].SetActive(false);
		}
		IkoniceLevelUpRaste3[arg].SetActive(true);
	}

   /// <summary>
   /// Podesavanje ikonica na info ekranu
   /// </summary>
   /// <param name="arg">Argument.</param>
	private void PodesiIkonicuLevelInfoGore(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceInfo1.Length; i++)
		{
			IkoniceInfo1[i].SetActive(false);
		}
		IkoniceInfo1[arg].SetActive(true);
	}
	private void PodesiIkonicuLevelInfoDole(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceInfo2.Length; i++)
		{
			IkoniceInfo2[i].SetActive(false);
		}
		IkoniceInfo2[arg].SetActive(true);
	}
	private void PodesiIkonicuLevelInfoSkrozDole(int arg) //Podestavanje novih ikonica
	{
		for(int i =0; i< IkoniceInfo3.Length; i++)
		{
			IkoniceInfo3[i].SetActive(false);
		}
		IkoniceInfo3[arg].SetActive(true);
	}
	/// <summary>
	/// KljuceviBesplatneStvari enum, definise grupe besplatnih itema za otkljucavanje
	/// </summary>
	public enum KljuceviBesplatneStvari{ZidoviDnevna,KonzoleGames,KonzoleVezbanje,ZidoviKuhinja,StoloviKuhinja,FrizideriKuhinja,ProzoriKuhinja,ZidoviKupatilo,OgledaloKupatilo,TepisiKupatilo,PodoviKupatilo,ZavesaKupatilo,ZidoviSpavaca,PosteljinaSpavaca,LampeSpavaca,KrevetSpavaca,KapeNove,OciNove,NaocareNove,OdelaNovi,SkinNovi}
	void OnEnable()
	{
		 // On every enable the stored offer state is checked again, so a running countdown resumes
		 // with the remaining time.
		 ProveriSpecialOffer();
	}


	private void ProveriSpecialOffer()
	{
		// There are three outcomes. A pending offer whose end time is still ahead continues. A
		// pending offer with no IkadBioSpecialOffer marker starts fresh. Anything else turns the
		// offer off.
		if(PlayerPrefs.HasKey("UpaliSpecialOffer"))
		{
			if(ProveriVreme())
			{
				NastaviSpecialOffer();
			}
			else
			{
				if(!PlayerPrefs.HasKey("IkadBioSpecialOffer"))
				{
					UpaliSpecialOffer();
				}
				else
				{
					UgasiSpecialOffer();
				}
			}
		}
		else
		{
			UgasiSpecialOffer();
		}
	}

	public bool ProveriVreme()
	{
		DateTime trenutnoVremeNow = System.DateTime.Now;
		// When no end time is stored, the current time is used as the default, so the remaining
		// time is about 0 and this returns false.
		long TempVremeNekogGasenjaSpecialOffera = System.Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera",System.DateTime.Now.ToBinary().ToString()));
		DateTime VremeGasenjaKojeJePucko = System.DateTime.FromBinary(TempVremeNekogGasenjaSpecialOffera); 
		TimeSpan vremeKojeJeOstvoDo_ = VremeGasenjaKojeJePucko.Subtract(trenutnoVremeNow);
		// Casting to int truncates, so 0.9 seconds remaining counts as 0 and the offer is treated
		// as expired.
		int proteklovreme = (int)vremeKojeJeOstvoDo_.TotalSeconds;
		Debug.Log(" Special Offer ################ "+ proteklovreme);
		if(proteklovreme <= 0)
		{
			return false;
		}
		else
		{
			// This also seeds the on-screen counter with the remaining seconds as a side effect,
			// so callers that get true do not need to set it again.
			PodesiSpecialOfferBrojac(proteklovreme);
			return true;
		}
	}

	private void UpaliSpecialOffer()
	{
		System.DateTime temp;
		int brojnovi = 0;
		if(!testSpecialOffer)
		{
		   // The normal offer lasts 30 minutes (1800 seconds); in test mode it lasts 1 minute (60
		   // seconds). The end time and the counter must use the same length.
		   temp = System.DateTime.Now.AddMinutes(30);
			brojnovi = 1800;
		}
		else
		{
			 temp = System.DateTime.Now.AddMinutes(1);
			brojnovi = 60;
		}
		// The end time is stored as DateTime.ToBinary text so it survives restarts; ProveriVreme
		// and PodesiPoslePause read it back with FromBinary.
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", temp.ToBinary().ToString());
		// The IkadBioSpecialOffer marker makes later checks continue or end this offer instead of
		// starting a new one, and it also blocks the every-fifth-level arming in PovecajLevel.
		PlayerPrefs.SetString("IkadBioSpecialOffer", "sss");
		PodesiSpecialOfferBrojac(brojnovi);
		pokreniBrojac = true;
		Komunikacija.prikaziSpecial = true;
		specialOfferDugme.SetActive(true);
		specialOfferDugmeKupatilo.SetActive(true);
	}

	private void NastaviSpecialOffer()
	{
		pokreniBrojac = true;
		Komunikacija.prikaziSpecial = true;
		specialOfferDugme.SetActive(true);
		specialOfferDugmeKupatilo.SetActive(true);
	}

	public void UgasiSpecialOffer()
	{
		Komunikacija.prikaziSpecial = false;
		pokreniBrojac = false;
		specialOfferDugme.SetActive(false);
		specialOfferDugmeKupatilo.SetActive(false);
		// Deleting both keys lets a later fifth level arm a new offer, since the arming condition
		// requires IkadBioSpecialOffer to be missing.
		PlayerPrefs.DeleteKey("UpaliSpecialOffer");
		PlayerPrefs.DeleteKey("IkadBioSpecialOffer");
	}

	private void PodesiSpecialOfferBrojac(int trenutnibrojac)
	{
		brojac = trenutnibrojac;
		Debug.Log ("Podesavam Special Offer Broja na " + brojac);
		int intSeconds = Mathf.CeilToInt(trenutnibrojac);
		hour = intSeconds / 3600;
		min = (intSeconds / 60) % 60;
		sec = intSeconds % 60;
		Debug.Log ("Podesavam Special Offer Sati " + hour);
		if(hour >= 1f)
		{
			vreme.text = string.Format("{0:00}:{1:00}",hour, min);
			vremeKupatilo.text = string.Format("{0:00}:{1:00}",hour, min);
			vreme2.text =  string.Format("{0:00}:{1:00}",hour, min);
		}
		else
		{
			vreme.text =  string.Format("{0:00}:{1:00}",min, sec);
			vremeKupatilo.text =  string.Format("{0:00}:{1:00}",min, sec);
			vreme2.text =  string.Format("{0:00}:{1:00}",min, sec);
		}
	}

	/*~~~~~~~~~~~~~~~ test ~~~~~~~~~~~~*/
	private bool testSpecialOffer; //pomocna promeljiva za testiranje da li radi
	public GameObject specialOfferDugme;
	public GameObject specialOfferDugmeKupatilo;
	/// <summary>
	/// Posle pauze proverava vreme special offera i gasi ga ako je isteklo.
	/// </summary>
	private void PodesiPoslePause()
	{
		DateTime trenutnoVremeNow = System.DateTime.Now;
		long TempVremeNekogGasenjaSpecialOffera = System.Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera",System.DateTime.Now.ToBinary().ToString()));
		DateTime VremeGasenjaKojeJePucko = System.DateTime.FromBinary(TempVremeNekogGasenjaSpecialOffera); 
		TimeSpan vremeKojeJeOstvoDo_ = VremeGasenjaKojeJePucko.Subtract(trenutnoVremeNow);
		int proteklovreme = (int)vremeKojeJeOstvoDo_.TotalSeconds;
		Debug.Log(" Special Offer Posle REsume ################ "+ proteklovreme);
		// When the offer has expired, turning it off first deletes UpaliSpecialOffer, so the
		// ProveriSpecialOffer call that follows also turns it off rather than starting a new one.
		if(proteklovreme <= 0)
		{
			UgasiSpecialOffer();
		}
		ProveriSpecialOffer();
	}
	/// <summary>
	/// pauza is set in Start, so pause callbacks that arrive before Start do nothing.
	/// </summary>
	private bool pauza; // da znam da li treba da se ispaucam
	/// <summary>
	/// OnApplicationPause, pri izlasku iz pauze proverava special offer
	/// </summary>
	/// <param name="arg">Argument.</param>
	void OnApplicationPause(bool arg)
	{
		if(pauza)
		{
			// Only resuming (arg false) checks the offer again; entering pause does nothing.
			if(arg)
			{
			}
			else
			{
				PodesiPoslePause();
			}
		}
	}

}
