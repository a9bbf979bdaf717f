/*
 * Shows a purchase offer with two prices and an avatar whose accessories change at random while
 * the object is active. OnEnable asks the Komunikacija object for prices and starts the repeating
 * swap, the button blink and a looping sound; OnDisable stops the swap and the sound. A touch is
 * hit-tested by a raycast from HudCamera, and a click counts only when the release hits the same
 * name as the press. A click either routes back to an earlier screen or starts an in-app purchase
 * through Komunikacija.
 */
using UnityEngine;
using System.Collections;

public class SpecialOfferDijalog : MonoBehaviour 
{
	public Camera HudCamera;

	public TextMesh cenaTrenutna;
	public TextMesh cenaSaPopustom;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Komunikacija kom;

	public Animator avatarAnimator;

	public GameObject BuyDugme;
	public GameObject efekat;

	public GameObject[] OutFit;
	public GameObject[] Naocare;
	public GameObject[] Kape;
	public GameObject[] Kostimi;
	public GameObject kaubojKapa;
	public GameObject ZevsBrada;
	public GameObject[] BradeBrkovi;

	public Material skinMaterijal;

	/// <summary>
	/// Step counter for MenjajStajlinege; it selects which accessory groups are shown and is reset
	/// inside the last branch.
	/// </summary>
	int brojac = 0;

	string rez2dKamera = string.Empty;
	string cenaSpec1 = "$4.99";
	string cenaSpec2 = "$7.99";
	string imePromenljiveAnimatora = "BrojAnimacije";
	string pom=string.Empty;
	
	
	void OnEnable()
	{

		efekat.SetActive(false);

		// When Komunikacija is absent, no price request is sent and kom keeps its previous value.
		if(GameObject.Find("Komunikacija")!=null)
		{GameObject.Find("Komunikacija").SendMessage("ProveriCene", "sss");}//pitaj cene

		if(GameObject.Find("Komunikacija")!=null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// The first swap comes after 0.5 s, then one every 1.5 s until OnDisable cancels it by the
		// same method name.
		InvokeRepeating("MenjajStajlinege", 0.5f, 1.5f);

		skinMaterijal.mainTexture =(Texture)(Resources.Load("Skins/TextureSkin/" + 0.ToString()) as Texture2D);

		StartCoroutine("PostaviCene");
		
		// Prices are shown at once from PlayerPrefs with fallback defaults. PostaviCene reads them
		// again after 0.2 s, so a value stored during that delay also appears.
		cenaTrenutna.text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
		cenaSaPopustom.text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");


		if(BuyDugme.GetComponent<Animator>()!=null)
		{
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme", true);}

		kojiZvuk.PustiLoop(26);

	}

	IEnumerator PostaviCene()
	{
		yield return new WaitForSeconds(0.2f);

		cenaTrenutna.text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
		cenaSaPopustom.text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");
	}
		

	/// <summary>
	/// Hides all accessories, shows one random item from each of two groups chosen by brojac, then
	/// increments it. On the first pass, brojac 0-1 gives outfit and glasses, 2-3 beard and outfit,
	/// 4-5 beard and hat, and 6 a costume. The costume branch sets brojac to 0 before the
	/// increment, so later cycles show outfit and glasses only once, six calls per cycle. Each
	/// array needs at least one element, since the random index is used directly.
	/// </summary>
	void MenjajStajlinege()
	{

		efekat.SetActive(false);


		if(brojac<2)
		{
			UgasiSveOutFitove();
			int rnd = Random.Range(0, OutFit.Length);
			for(int i=0; i<OutFit.Length; i++)
			{
				OutFit[i].SetActive(false);}

			OutFit[rnd].SetActive(true);

			int rnd2 = Random.Range(0, Naocare.Length);
			for(int i=0; i<Naocare.Length; i++)
			{
				Naocare[i].SetActive(false);}

			Naocare[rnd2].SetActive(true);



		}
		else if(brojac<4)
		{
			UgasiSveOutFitove();
			int rnd = Random.Range(0, BradeBrkovi.Length);
			for(int i=0; i<BradeBrkovi.Length; i++)
			{
				BradeBrkovi[i].SetActive(false);
			}
			
			BradeBrkovi[rnd].SetActive(true);

			int rnd2 = Random.Range(0, OutFit.Length);
			for(int i=0; i<OutFit.Length; i++)
			{
				OutFit[i].SetActive(false);}
			
			OutFit[rnd2].SetActive(true);
		}
		else if(brojac<6)
		{
			UgasiSveOutFitove();
			int rnd = Random.Range(0, BradeBrkovi.Length);
			for(int i=0; i<BradeBrkovi.Length; i++)
			{
				BradeBrkovi[i].SetActive(false);
			}
			
			BradeBrkovi[rnd].SetActive(true);

			int rnd2 = Random.Range(0, Kape.Length);
			for(int i=0; i<Kape.Length; i++)
			{
				Kape[i].SetActive(false);}
			
			Kape[rnd2].SetActive(true);
		}
		else
		{
			UgasiSveOutFitove();
			int rnd = Random.Range(0, Kostimi.Length);
			for(int i=0; i<Kostimi.Length; i++)
			{
				Kostimi[i].SetActive(false);}
			
			Kostimi[rnd].SetActive(true);

			// Costume 0 also shows kaubojKapa and costume 1 shows ZevsBrada; UgasiSveOutFitove
			// hides both again on the next call.
			if(rnd==0)
			{kaubojKapa.SetActive(true);}
			else if(rnd==1)
			{ZevsBrada.SetActive(true);}

			brojac = 0;
		}

		brojac++;
		efekat.SetActive(true);
	}

	void UgasiSveOutFitove()
	{
		//OutFit
		for(int i=0; i<OutFit.Length; i++)
		{
			OutFit[i].SetActive(false);}

		//Naocare
		for(int i=0; i<Naocare.Length; i++)
		{
			Naocare[i].SetActive(false);}
		//Kape
		for(int i=0; i<Kape.Length; i++)
		{
			Kape[i].SetActive(false);}

		//BradeBrkovi
		for(int i=0; i<BradeBrkovi.Length; i++)
		{
			BradeBrkovi[i].SetActive(false);
		}
		//Kostimi
		for(int i=0; i<Kostimi.Length; i++)
		{
			Kostimi[i].SetActive(false);}

		kaubojKapa.SetActive(false);
		ZevsBrada.SetActive(false);
	}

	void OnDisable()
	{
		CancelInvoke("MenjajStajlinege");

		kojiZvuk.ZaustaviJedanZvuk(26);

		efekat.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		
		else if (Input.GetMouseButtonUp (0))
		{
			
			
			// The release animation below uses the name stored at press time, so the pressed
			// button is released even if the pointer moved to another object.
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
		if(imeObjekta == "xDugmeBuyFullGame")
		{
			kojiZvuk.PustiZvuk(0);

			// The first flag found set picks the return screen and is cleared, so a later opening
			// falls through to the remaining checks. With none set, kojaSoba 3 returns to the
			// previous room and any other value calls UpaliSobuDnevnu.
			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne)
			{
				DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if(DressUpSoba.buyFullGameIzDressUp)
			{
				DressUpSoba.buyFullGameIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else if(KontrolaProtokaKrozEkrane.kojaSoba==3)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else
			{
				kontrolaProtoka.UpaliSobuDnevnu();
			}
		}
		else if(imeObjekta == "BuySpecialDugme")
		{
			kojiZvuk.PustiZvuk(0);

			// Without a cached Komunikacija component, the click only plays the sound.
			if(Komunikacija.prikaziSpecial)//Ako treba da se prikaze Special onda kupuj Special
			{
				if(kom!=null)
				{kom.InAppKupovina("InAppSpecialOffer");}
			}
			else
			{
				//Ako ne treba da se prikaze Special onda kupi fullGame
				if(kom!=null)
				{kom.InAppKupovina("InAppFullGame");}
			}
		}
	}

	void AnimacijaDugmeta(string arg,int onn)
	{
		Debug.Log("AnimacijaDugmeta " + arg + " je: "+  onn);

		// A press (onn 0) stores the name in pom and sets dugmePritisnuto; a release clears it on
		// the object named in pom. BuySpecialDugme also stops blinking while held and starts again
		// on release.
		if(onn==0)
		{
			pom = arg;

			//Zaustavlja treperenje
			if(pom == "BuySpecialDugme" && GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);}

			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);}
		}		
		else
		{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);}


			if(pom == "BuySpecialDugme" && GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null )
			{GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);}//Pokreni trepere

		}
		
	}

	//Racunaj koja je objekat
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;

		// Offsets the screen point by 4.71 along z, casts up to 30 units and returns the hit
		// transform's name, or an empty string on a miss.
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
