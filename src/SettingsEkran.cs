/*
 * Runs a Unity settings screen that reads saved preferences into static flags, mirrors them as
 * checkmarks and a language flag, and turns HUD-camera clicks into actions. Update sorts mouse
 * input into presses, a vertical slider drag and short clicks; a click is routed by the hit
 * object's name to toggles, screen changes or SendMessage calls on the scene objects
 * "Komunikacija" and "GooglePlay". Each toggle writes 1 for on or 2 for off to PlayerPrefs and
 * then redraws the checkmarks.
 */
using UnityEngine;

public class SettingsEkran : MonoBehaviour {
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Camera HudCamera;

	private string rez2dKamera;

	public GameObject checkMuzika;
	public GameObject checkWidget;
	public GameObject checkNotif;

	public GameObject[] zastaveDrzava;
	public TextMesh imeJezika;

	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole;
	private float granicaGore;
	private Vector3 pocetnaMis;
	private float vremeKlika;

	public GameObject loadDugme;
	public GameObject loadDugmeIco;
	private bool prijavljen=false;

	/// <summary>
	/// Static, so every instance and other classes share one music and widget state.
	/// </summary>
	public static bool muzika=true;
	public static bool widget=true;

	/// <summary>
	/// Matched by position with Imena: the saved "jezik" value is looked up here, and the same
	/// index gives the display name.
	/// </summary>
	private string[] ImenaLok=new string[] {
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"};
	private string[] Imena=new string[] {
		"English",
		"FRANÇAIS",
		"ESPAÑOL",
		"PУССКИЙ",
		"PORTUGUÊS",
		"DEUTSCH",
		"العربية",
		"NEDERLANDS",
		"TÜRK",
		"DANSKE",
		"ITALIANO",
		"VIỆT",
		"MELAYU",
		"INDONESIA",
		"ภาษาไทย",
		"POLISH",
		"SRPSKI",
		"HRVATSKI",
		"CHINA",
		"NORWEGIAN",
		"SVENSKA",
		"日本語",
		"ČEŠTINA",
		"한국어/조선말",
		"MAGYAR",
		"ROMÂNĂ"};

	[HideInInspector]string pom=string.Empty;

	void Start () {


	}

	/// <summary>
	/// Redraws checkmarks and language from the current flags and the saved language, without
	/// reading the toggle preferences again.
	/// </summary>
	public void OsveziPosleLoad()
	{
		SrediChecks ();
		SrediJezik ();
	}
	void OnEnable () {

		ProveriGoogle ();

		// A missing key counts as on for music and notifications, but WidgetOn defaults to 2, so
		// the widget is off until a 1 is saved.
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			muzika=true;
		}else{
			muzika=false;
		}
		if(PlayerPrefs.GetInt("WidgetOn",2)==1)
		{
			widget=true;
		}else{
			widget=false;
		}
		if(PlayerPrefs.GetInt("NotificationOn",1)==1)
		{
			Komunikacija.notifDozvojene=true;
		}else{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("ObrishiStareNotifikacije","sss");
			}
			Komunikacija.notifDozvojene=false;
		}


		// SrediJezik runs later and overrides this flag choice with the saved language string.
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(JezikEkran.brojJezika==i)
			{
				zastaveDrzava[i].SetActive(true);
			}else{
				zastaveDrzava[i].SetActive(false);
			}
		}
		imeJezika.text= Imena[JezikEkran.brojJezika];

		SrediChecks ();
		SrediJezik ();

	}

	void SrediJezik()
	{
		// Loops over the flags but reads ImenaLok, so there must not be more flags than names. If
		// no name matches, index stays -1: every flag is hidden and the label keeps its old text.
		string odabraniJezik=PlayerPrefs.GetString("jezik","Engleski");
		int index=-1;
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(ImenaLok[i]==odabraniJezik)
			{
				index=i;
			}
		}
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(i==index)
			{
				zastaveDrzava[i].SetActive(true);
				imeJezika.text=Imena[i];
			}else{
				zastaveDrzava[i].SetActive(false);
			}
		}
	}
	void SrediChecks()
	{
		if(muzika)
		{
			checkMuzika.SetActive(true);
		}else{
			checkMuzika.SetActive(false);
		}
		if(widget)
		{
			checkWidget.SetActive(true);
		}else{
			checkWidget.SetActive(false);
		}
		if(Komunikacija.notifDozvojene)
		{
			checkNotif.SetActive(true);
		}else{
			checkNotif.SetActive(false);
		}

	}

	/// <summary>
	/// Also sets the global AudioListener volume, so muting takes effect at once, not just in
	/// preferences.
	/// </summary>
	void ToggleSound()
	{
		if(muzika)
		{
			muzika=false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume=0;
		}else{
			muzika=true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume=1;
		}
		SrediChecks ();
	}

	void ToggleWidget()
	{
		if(widget)
		{
			widget=false;
			PlayerPrefs.SetInt("WidgetOn",2);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("PodesiChatHead","UgasiHead");
			}
		}else{
			widget=true;
			PlayerPrefs.SetInt("WidgetOn",1);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("PodesiChatHead","UpaliHead");
			}
		}
		SrediChecks ();
	}

	void ToggleNotif()
	{
		if(Komunikacija.notifDozvojene)
		{
			Komunikacija.notifDozvojene=false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}else{
			Komunikacija.notifDozvojene=true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}
		SrediChecks ();
	}


	void Update () {
		// Escape first closes the Chartboost layer if Komunikacija flags it, and only otherwise
		// goes back a screen.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		// A press records the hit name, slider position, world-space mouse point and time; drag
		// and release measure from these.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika=Time.time;

		}else if(Input.GetMouseButton(0))
		{
			// The slider follows only vertical pointer movement in HUD world units, clamped
			// between granicaDole and granicaGore.
			float mojaOffset=HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;
			float novaPoz=Mathf.Clamp(pocetnaSlider.y+mojaOffset,granicaDole,granicaGore);
			sliderHolder.localPosition= new Vector3(sliderHolder.localPosition.x,novaPoz,sliderHolder.localPosition.z);

		}else if(Input.GetMouseButtonUp(0))
		{
			string rezIzmenjeniPritisak=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera!=string.Empty)
			{
				// A click needs press and release on the same object within 0.2 s: press at 1.00
				// and release at 1.15 clicks, but release at 1.25 counts only as a drag.
				if(rez2dKamera==rezIzmenjeniPritisak)
					if(Time.time-vremeKlika<0.2f)
					{
					KlikNa2DObjekat(rezIzmenjeniPritisak);
					}
			}
			// Releases whatever button the press animated, because AnimacijaDugmeta with 1 uses
			// the name kept in pom.
			AnimacijaDugmeta(rez2dKamera,1);

		}
	}

	/// <summary>
	/// Dispatches on object names, so renaming a scene object silently disables its button.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xSettingsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}else if(imeObjekta=="ZvuciDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		}else if(imeObjekta=="WidgetDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleWidget();
		}else if(imeObjekta=="NotifikacijeDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleNotif();
		}else if(imeObjekta=="JezikDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliOdabirJezika();
		}else if(imeObjekta=="LegalAndSupportDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliLeagalandSupport();
		}else if(imeObjekta=="HowToDugme")
		{
			kojiZvuk.PustiZvuk(0);
			Komunikacija.moguNotifikacije=false;
			Application.LoadLevel (11);
		}else if(imeObjekta=="MoreGamesDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MoreGames");
			}
		}else if(imeObjekta=="SaveDugme")
		{
			// Saves to the cloud when signed in; otherwise it asks GooglePlay to sign in.
			if(prijavljen)
			{
				kojiZvuk.PustiZvuk(0);
				if(GameObject.Find("GooglePlay")!=null)
				{
					GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
				}
			}else{
				kojiZvuk.PustiZvuk(0);
				if(GameObject.Find("GooglePlay")!=null)
				{
					GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
				}
			}
		}else if(imeObjekta=="LoadDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("GooglePlay")!=null)
			{
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
			}
		}
	}

	/// <summary>
	/// A press with 0 remembers arg in pom; a release with any other value ignores arg and uses
	/// pom.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera ray, or an empty
	/// string on a miss, which Update treats as no button.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit objekat1;
		Ray ray1=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);//500-495.29f
		if(Physics.Raycast(ray1,out objekat1,30.00f)) {
			return objekat1.transform.name;
		}else{
			return string.Empty;
		}

	}



	/// <summary>
	/// Shows or hides the load button and its icon together.
	/// </summary>
	public void ImaSaveove(bool ima)
	{
		loadDugme.SetActive(ima);
		loadDugmeIco.SetActive (ima);
	}

	private void ProveriGoogle()
	{
	}
	/// <summary>
	/// Signed-in state is true only when the reply equals "prijavljen" exactly; any other string
	/// clears it.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log ("proverio google: " + pom);
		prijavljen=pom=="prijavljen";
	}
}
