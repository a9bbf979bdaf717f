/*
 * Runs the level info screen, which shows the panda's name and size and lets the name be edited.
 * OnEnable fills the texts from PlayerPrefs and xmlParser, scales them, sets up the level texts
 * and starts loop sound 26. OnDisable stops that sound, writes back a default name if the stored
 * one is empty, and closes an open keyboard. While a touch keyboard exists, Update copies its text
 * into the name every frame and saves it. Taps follow the press-and-release-on-one-object rule.
 */
using UnityEngine;

public class LevelInfoEkran : MonoBehaviour {

	public Camera HudCamera;

	string rez2dKamera;

	public GameObject[] zaGasenje;
	public GameObject upaliti;

	TouchScreenKeyboard keyboard;
	string ime_kar = " ";
	string temp = string.Empty;
	public TextMesh ime_karaktera_tekst;
	public TextMesh velicinaPande;
	int trenutniNivo;

	float Vreme;
	string prethodnoIme;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public LevelKontroler levelKontroler;
	public KontrolaZvuka kojiZvuk;
	public xmlParser xmlParser;
	public TextMesh textVelicinePande;

	bool upaljenaTastatura;

	// Use this for initialization
	void Start () {
		
	}

	void OnDisable(){
		
		kojiZvuk.ZaustaviJedanZvuk(26);
		
		PodesiTekstVelicinePande();

		string ime = PlayerPrefs.GetString("imePande", "Charlie");
		// GetString returns a stored empty string rather than the default, so this check writes
		// "Charlie" back when the saved name was emptied.
		if(ime.Length == 0)
		{
			PlayerPrefs.SetString("imePande", "Charlie");
		}

		if(keyboard != null  && keyboard.active)
		{
			UgasiTastaturu();
		}
	}

	public void UgasiTastaturu()
	{
		keyboard.active = false;
	}

	void OnEnable(){
		PodesiTekstVelicinePande();

		ime_kar = PlayerPrefs.GetString("imePande","Charlie");
		ime_karaktera_tekst.text = ime_kar;			//mogao si i da instanciras jer se u scriptu vec gasi ovaj objekat

		// A single scale factor, read with argument 160, is applied to both the name text and the
		// size text.
		float velicija =  xmlParser.VratiVelicinu(160);
		Debug.Log("Velicina teksta je "+velicija);
		ime_karaktera_tekst.transform.localScale = new Vector3(velicija,velicija,velicija);
		velicinaPande.transform.localScale = new Vector3(velicija,velicija,velicija);

		

		PodesiEkran();

		kojiZvuk.PustiLoop(26);

	}
	
	void PodesiTekstVelicinePande()
	{
		// Maps the saved size 1..6 to the VratiMiTekst2 arguments 161..166. With the default 1 it
		// reads index 0 (161); size 3 reads index 2 (163).
		int[] zaVelicinuPande = new int[] {161,162,163,164,165,166};

		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1);
		
		Debug.Log("Velicina pande je "+velicinaPande+" "+xmlParser.VratiMiTekst2(zaVelicinuPande[velicinaPande-1]));
		
		textVelicinePande.text = xmlParser.VratiMiTekst2(zaVelicinuPande[velicinaPande-1]);
	}

	void PodesiEkran(){
		RenderSettings.ambientLight = Color.white;

		if(LevelKontroler.level >= LevelKontroler.maksimalniLevel)
		{
			Debug.Log ("Podesi za velike Nivoe");
		}


		levelKontroler.PodesiJezikLevelUpInfoEkrana();
	}
	
	// Update is called once per frame
	void Update () {
		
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
					
					kontrolaProtoka.UpaliPrethodnuSobu();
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
		
		if (TouchScreenKeyboard.isSupported && keyboard != null)
		{
			
			
			// Accepts only 1 to 13 characters. Empty or longer text leaves the last accepted name
			// on screen and in PlayerPrefs.
			if(keyboard.text.Length<14 && keyboard.text.Length!= 0)
			{
				temp = keyboard.text;
				ime_karaktera_tekst.text = temp;
				PlayerPrefs.SetString("imePande", ime_karaktera_tekst.text);
			}
			
		}


	}

	void UpaliTastaturu()
	{

		string ime = PlayerPrefs.GetString("imePande", "Charlie");
		TouchScreenKeyboard.hideInput = true;
		// Opens with the saved name as starting text, with autocorrection, multiline and secure
		// input off and alert style on. hideInput hides the text field above the keyboard where
		// the platform supports it.
		keyboard = TouchScreenKeyboard.Open(ime, TouchScreenKeyboardType.Default, false, false, false, true);  //pocetno ime

	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeLevelInfo")
		{
			kojiZvuk.PustiZvuk(90);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else
			if(imeObjekta == "IzaberiImeDugme")
			{
				kojiZvuk.PustiZvuk(90);
				// The name can only be edited where a touch keyboard is supported; elsewhere the
				// button just plays the sound.
				if(TouchScreenKeyboard.isSupported)
				{
					UpaliTastaturu();
				}
			}
			else
				if(imeObjekta == "ShowAchivementsDugme")
				{
					
					kojiZvuk.PustiZvuk(90);
					if(GameObject.Find("GooglePlay")!=null)
					{
						GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PrikaziAchivmente();
					}
				}

	}
	
	string pom = string.Empty;
	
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
