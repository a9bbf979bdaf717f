/*
 * Runs a scrollable shop and rewards panel. When enabled it lays out the purchase, video, social
 * and subscribe buttons into slots, applies stored prices after a short delay, and polls video-ad
 * availability every second. Touches are resolved by a HUD-camera raycast that yields an object
 * name. A short press and release on one object dispatches by that name to purchases, social
 * actions or screen changes, while holding and dragging scrolls sliderHolder vertically within
 * limits derived from how many buttons are hidden. Social actions store a PlayerPrefs key, add
 * coins and set a flag that plays a sound when the app resumes.
 */
using System.Collections;





using UnityEngine;






public class ShopZaCoinsEkranMIniGames : MonoBehaviour
{

	public TextMesh dobitakVideoTXT;

	/// <summary>
	/// Indexed by fixed number in PodesiDugmice, so it must hold at least 18 entries because index
	/// 17 is read; which index is which button is decided only by that method.
	/// </summary>
	public Transform[] Dugmici;

	/// <summary>
	/// Target positions filled in order: the n-th button that PodesiDugmice shows goes to entry n,
	/// so it needs as many entries as buttons can be shown at once.
	/// </summary>
	public Vector3[] PozicijeDugmica;


	public Transform sliderHolder;


	private Vector3 pocetnaSlider;


	/// <summary>
	/// Lower clamp for the slider's local y while dragging; the upper clamp granicaGore is replaced
	/// by PodesiDugmice on every layout.
	/// </summary>
	private float granicaDole = 0f;

	private float granicaGore = 2.4f;


	/// <summary>
	/// World point of the pointer at press; drag offsets are measured from it and from
	/// pocetnaSlider, not frame to frame.
	/// </summary>
	private Vector3 pocetnaMis;


	/// <summary>
	/// Time of press, compared on release against the 0.14 second tap limit.
	/// </summary>
	private float vremeKlika;

	public Camera HudCamera;

	/// <summary>
	/// Name of the object hit at press, or empty; a release counts as a tap only on the same name.
	/// </summary>
	private string rez2dKamera;


	private bool minigamesIcon = true;

	/// <summary>
	/// Set by PodesiDugmice when more than 8 buttons are hidden; it stops the drag branch in
	/// Update.
	/// </summary>
	private bool blokirajSlide = false;

	private bool facebookInvite = false;

	private bool aktivanInApp1 = true;

	private bool aktivanInApp2 = true;



	/// <summary>
	/// Tracks which video-ad state the layout was last built for, so ProveravajVideoReklame
	/// rebuilds only when that state changes.
	/// </summary>
	private bool podesioEkrane = false;

	/// <summary>
	/// Needs at least five entries, matched by index to the five price keys read in PodesiCenu.
	/// </summary>
	public TextMesh[] ceneInapovaTXT;


	public SoundControl kojiZvuk;



	public ScreensControl screenControl;




	/// <summary>
	/// Prices come from stored strings, with fallbacks when a key is absent; any text longer than 8
	/// characters gets the smaller size, e.g. the fallback "$5.99" has 5 characters and keeps 0.09.
	/// </summary>
	public void PodesiCenu ()
	{




		ceneInapovaTXT [0].text = PlayerPrefs.GetString ("CenaFullGame", "$5.99");
		ceneInapovaTXT [1].text = PlayerPrefs.GetString ("CenaSpecialGame", "$3.99");
		ceneInapovaTXT [2].text = PlayerPrefs.GetString ("CenaPileOFCoins", "$0.99");
		ceneInapovaTXT [3].text = PlayerPrefs.GetString ("CenaChestOfCoins", "$1.99");
		ceneInapovaTXT [4].text = PlayerPrefs.GetString ("CenaDoubleCoins", "$1.99");








		if (ceneInapovaTXT [0].text.Length > 8) {
			ceneInapovaTXT [0].characterSize = 0.07f;
		} else {
			ceneInapovaTXT [0].characterSize = 0.09f;
		}

		if (ceneInapovaTXT [1].text.Length > 8) {
			ceneInapovaTXT [1].characterSize = 0.07f;
		} else {
			ceneInapovaTXT [1].characterSize = 0.09f;
		}

		if (ceneInapovaTXT [2].text.Length > 8) {
			ceneInapovaTXT [2].characterSize = 0.07f;
		} else {
			ceneInapovaTXT [2].characterSize = 0.09f;
		}

		if (ceneInapovaTXT [3].text.Length > 8) {
			ceneInapovaTXT [3].characterSize = 0.07f;
		} else {
			ceneInapovaTXT [3].characterSize = 0.09f;
		}

		if (ceneInapovaTXT [4].text.Length > 8) {
			ceneInapovaTXT [4].characterSize = 0.07f;
		} else {
			ceneInapovaTXT [4].characterSize = 0.09f;
		}












	}



	void Start ()
	{

		podesioEkrane = false;



	}



	void Awake ()
	{




		



	}





	/// <summary>
	/// Resets scroll and cancels the once-per-second poll started in OnEnable, so it does not keep
	/// running while hidden or stack with a new one on the next enable.
	/// </summary>
	void OnDisable ()
	{




		sliderHolder.position = Vector3.zero;

		CancelInvoke ("ProveravajVideoReklame");



	}


	/// <summary>
	/// Order matters: the slider is reset and buttons are laid out before the poll starts, and
	/// podesioEkrane is cleared so that a first poll with no video ad available rebuilds once.
	/// </summary>
	void OnEnable ()
	{


		

		sliderHolder.position = Vector3.zero;



		PodesiDugmice ();

		// Reads a static reward amount from Komunikacija each time the panel opens.
		dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo.ToString ();

		podesioEkrane = false;

		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}

		// Prices are applied 0.1 seconds later through PostaviCene rather than here.
		StartCoroutine ("PostaviCene");

		InvokeRepeating ("ProveravajVideoReklame", 0f, 1f);


	}



	IEnumerator PostaviCene ()
	{
		
		
		
		
		yield return new WaitForSeconds (0.1f);
		
		PodesiCenu ();

	}




	public void PodesiDugmicePosleProvere ()
	{
		    
		PodesiDugmice ();
	}




	/// <summary>
	/// Rebuilds only on a change. Available with podesioEkrane true rebuilds and clears it;
	/// unavailable with it false rebuilds and sets it; the other two combinations do nothing. The
	/// check request to kom is sent on every call either way.
	/// </summary>
	void ProveravajVideoReklame ()
	{




		if (Komunikacija.imaVideoReklame && podesioEkrane) {
			podesioEkrane = false;

			PodesiDugmice ();
		} else if (Komunikacija.imaVideoReklame == false && podesioEkrane == false) {

			podesioEkrane = true;
			

			PodesiDugmice ();
		}





		if (kom != null) {
			kom.ProveriVideoReklame ("ostalo");
		}
	}







	private Komunikacija kom;












	/// <summary>
	/// Only the presence of these keys is tested in this file, with HasKey, so the stored value is
	/// never read here; afterwards the buttons tied to ImaVK, ImaYoutube, ImaFacebook and
	/// ImaTwitter can appear when their action keys are absent.
	/// </summary>
	public void PodesavamAkoImaInstalirane ()
	{


		PlayerPrefs.SetString ("ImaFacebook", "sadsad");
		
		PlayerPrefs.SetString ("ImaTwitter", "sadsad");
		
		PlayerPrefs.SetString ("ImaVK", "sadsad");
		
		PlayerPrefs.SetString ("ImaYoutube", "sadsad");
		PlayerPrefs.SetString ("ImaInstagram", "sadsad");
		PlayerPrefs.SetString ("ImaTumblr", "sadsad");
		
		Komunikacija.imaVideoReklame = true;



	}







	/// <summary>
	/// Walks the buttons in a fixed order. Each shown button takes the next PozicijeDugmica slot
	/// through brojac, and most hidden ones add to minusdugme, which sets the scroll limit and the
	/// slide lock. A button's slot therefore depends on how many buttons before it are shown.
	/// </summary>
	void PodesiDugmice ()
	{






		

		Debug.Log ("PodesiDugmice ");
		
		



		int brojac = 0;
		int minusdugme = 0;



		
		
		
		
		
		
		

		granicaGore = 6f;

		

		// Special offer and full game require opposite values of prikaziSpecial, so at most one of
		// Dugmici 12 and 11 is shown.
		if (PlayerPrefs.HasKey ("KupioIgruSpecial") == false && Komunikacija.prikaziSpecial) {
			Dugmici [12].gameObject.SetActive (true);
			Dugmici [12].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [12].gameObject.SetActive (false);
			minusdugme ++;
		}


		
		
		
		
		
		
		
		
		if (PlayerPrefs.HasKey ("KupioIgru") == false && Komunikacija.prikaziSpecial == false) {
			Dugmici [11].gameObject.SetActive (true);

			Dugmici [11].position = PozicijeDugmica [brojac];
			brojac++;

		} else {

			Dugmici [11].gameObject.SetActive (false);
			minusdugme++;
		}
		


		

		
		
		

		
		if (aktivanInApp1) {
			Dugmici [15].gameObject.SetActive (true);
			Dugmici [15].position = PozicijeDugmica [brojac];
			brojac++;
			
		} else {
			
			Dugmici [15].gameObject.SetActive (false);
			minusdugme++;
		}




		

		if (aktivanInApp2) {
			Dugmici [16].gameObject.SetActive (true);
			Dugmici [16].position = PozicijeDugmica [brojac];
			brojac++;
			
		} else {
			
			Dugmici [16].gameObject.SetActive (false);
			minusdugme++;
		}



		
		
		if (PlayerPrefs.HasKey ("DoubleCoins") == false) {
			Dugmici [17].gameObject.SetActive (true);

			Dugmici [17].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [17].gameObject.SetActive (false);
			minusdugme++;
		}








		if (Komunikacija.imaVideoReklame) {
			Dugmici [0].gameObject.SetActive (true);

			Dugmici [0].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [0].gameObject.SetActive (false);
			minusdugme++;
		}




		
		
		if (PlayerPrefs.HasKey ("emailSubscribe")) {
			Dugmici [14].gameObject.SetActive (false);
		} else {
			Dugmici [14].gameObject.SetActive (true);

			Dugmici [14].position = PozicijeDugmica [brojac];
			brojac++;

		}
		
		



		




		
		// These social buttons need both their action key absent and the matching Ima marker
		// written by PodesavamAkoImaInstalirane present.
		if (PlayerPrefs.HasKey ("vk") == false && PlayerPrefs.HasKey ("ImaVK")) {
			Dugmici [7].gameObject.SetActive (true);

			Dugmici [7].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [7].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		
		
		
		
		
		
		if (PlayerPrefs.HasKey ("youtube") == false && PlayerPrefs.HasKey ("ImaYoutube")) {
			Dugmici [8].gameObject.SetActive (true);

			Dugmici [8].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [8].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		

		
		
		
		if (PlayerPrefs.HasKey ("LikeCompany") == false && PlayerPrefs.HasKey ("ImaFacebook")) {
			Dugmici [2].gameObject.SetActive (true);

			Dugmici [2].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [2].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		if (PlayerPrefs.HasKey ("LikeGame") == false && PlayerPrefs.HasKey ("ImaFacebook")) {
			Dugmici [3].gameObject.SetActive (true);

			Dugmici [3].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [3].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		


		if (PlayerPrefs.HasKey ("GoogleInvite") == false) {
			Dugmici [1].gameObject.SetActive (true);

			Dugmici [1].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [1].gameObject.SetActive (false);
			minusdugme++;
		}





		
		
		
		if (PlayerPrefs.HasKey ("Share") == false) {
			Dugmici [6].gameObject.SetActive (true);

			Dugmici [6].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [6].gameObject.SetActive (false);
			minusdugme++;
		}
		



		
		
		if (PlayerPrefs.HasKey ("FollowOnTwitter") == false && PlayerPrefs.HasKey ("ImaTwitter")) {
			Dugmici [5].gameObject.SetActive (true);

			Dugmici [5].position = PozicijeDugmica [brojac];
			brojac++;

		} else {
			
			Dugmici [5].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		

		
		
		if (PlayerPrefs.HasKey ("Tweet") == false && PlayerPrefs.HasKey ("ImaTwitter")) {

			
			Dugmici [4].position = PozicijeDugmica [brojac];
			Dugmici [4].gameObject.SetActive (true);
			
			brojac++;

		} else {
			
			Dugmici [4].gameObject.SetActive (false);
			minusdugme++;
		}
		
		
		
		

		


		
		

		if (minigamesIcon) {
			Dugmici [9].gameObject.SetActive (false);
			minusdugme ++;
			





		} else {
			Dugmici [9].gameObject.SetActive (true);



			Dugmici [9].position = PozicijeDugmica [brojac];

			brojac++;

		}




		






		
		


		
		if (restore) {
			Dugmici [13].gameObject.SetActive (true);


			Dugmici [13].position = PozicijeDugmica [brojac];

			brojac++;

		} else {
			Dugmici [13].gameObject.SetActive (false);
			minusdugme++;
		}







		// The scroll limit shrinks 1.2 units per hidden button from 13: with 5 hidden it is 13 - 6
		// = 7; with 11 hidden it would drop below granicaDole, but blokirajSlide is already set by
		// then.
		float razlika = 13f - (minusdugme * 1.2f);
		
		Debug.Log ("Broj ugasenih dugmica : " + minusdugme + " razlika je " + razlika);
		
		granicaGore = razlika;







		// Above 8 hidden the remaining buttons are not scrolled; e.g. 9 hidden gives a limit of
		// 2.2 and no dragging.
		if (minusdugme > 8) {
			blokirajSlide = true;
		} else {
			blokirajSlide = false;
		}


		
		
		
		
		
		
	}


	private bool restore = false;



	/// <summary>
	/// Handles one input phase per frame because each branch returns. The press branch returning
	/// first keeps the drag branch, for which GetMouseButton is also true on that frame, from
	/// running on the press frame.
	/// </summary>
	void Update ()
	{





		if (Input.GetKeyUp (KeyCode.Escape)) {

			// With Komunikacija.Chartboost set, Escape is forwarded to Komunikacija instead of
			// returning to screen 0.
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				screenControl.EnableScreen (0);
			}
				
		}



		if (Input.GetMouseButtonDown (0)) {
			
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
			
			
			pocetnaSlider = sliderHolder.localPosition;
			
			
			
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			
			
			
			vremeKlika = Time.time;
			
			
			
			
			
			AnimacijaDugmeta (rez2dKamera, 0);
			
			
			
			
			
			return;
			
			
			
		}

		if (Input.GetMouseButton (0) && blokirajSlide == false) {
			
			// Offset in HUD world units since the press, added to the slider's start height; e.g.
			// start 1.0 with the pointer 0.5 higher gives 1.5 before clamping between granicaDole
			// and granicaGore.
			float pomeraj = HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y;
			

			
			float pomocnaPozApsolutna = Mathf.Clamp (pocetnaSlider.y + pomeraj, granicaDole, granicaGore);
			
			
			
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, pomocnaPozApsolutna, sliderHolder.localPosition.z);
			
			
			
			
			
			
			return;
			
			
			
		}

		
		
		
		
		

		if (Input.GetMouseButtonUp (0)) {
			
			string rez2dkameraUpe = RaycastFunct2DCamera (Input.mousePosition);
			
			
			
			// A tap needs the same object at press and release and under 0.14 seconds: pressed at
			// 10.00 and released at 10.10 on one button counts, while a longer hold is treated as
			// a drag. Two empty names also match.
			if ((rez2dKamera == rez2dkameraUpe) && (Time.time - vremeKlika < 0.14f
				)) {
				
				KlikNa2DObjekat (rez2dkameraUpe);
				
				
			}
			
			
			
			// Releases the animation of the object that was pressed, even if the pointer ended
			// elsewhere.
			AnimacijaDugmeta (rez2dKamera, 1);
			
			
			
			
			
			
			
			return;
			
			
			
		}
		
		
		
	}



	/// <summary>
	/// Dispatches on the hit object's name. Sound 0 plays first on every call, including a quick
	/// tap on empty space where the name is empty. Calls to kom are skipped when Komunikacija was
	/// not found in OnEnable.
	/// </summary>
	private void KlikNa2DObjekat (string imeObjekta)
	{
		
		
		

		
		
		
		kojiZvuk.PustiZvuk (0);
		
		





		if (imeObjekta == "xDugme") {
			
			
			
			screenControl.EnableScreen (0);
			
	
			
			
		} else if (imeObjekta == "item0Video") {
			
			
			// Nothing happens unless an ad is reported available.
			if (Komunikacija.imaVideoReklame) {
				
				
				
				Debug.Log (" VideoReklame ");
				
				
				
				
				
				if (kom != null)
					kom.PustiVideoReklame ("ostalo");
			
				
				
			}
			
			
			
			
			
			
		} else if (imeObjekta == "item1InviteFriends") {
			
			
			
			
			if (kom != null)
				kom.RazneFunkcije ("CallGoogleInvite");
			
			
			
		} else if (imeObjekta == "item2LikeCompany") {
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallFBLikeCompany");
			
			
			
			// This flag is consumed on the next resume to play a sound.
			companylike = true;
			
			
			
			// Storing the key before PodesiDugmice hides this button at once. The coins are added
			// on the tap itself, not on any result from kom, and a missing brojKoina starts from
			// 0.
			PlayerPrefs.SetString ("LikeCompany", "ss");
			PodesiDugmice ();
			
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 200);
			
			
			
			
			
		} else if (imeObjekta == "item3LikeGame") {
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallFBLikePage");
			
			
			
			facelike = true;
			
			
			
			PlayerPrefs.SetString ("LikeGame", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 200);
			
			
			
			
			
			
		} else if (imeObjekta == "item5FollowTwitter") {
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallFollowOnTwitter");
			
			

			followTwitter = true;
			
			
			
			
			PlayerPrefs.SetString ("FollowOnTwitter", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			
			
			
			// Follow actions add 150 coins, where the likes, tweet and share add 200.
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 150);
			
			
			
			
			
		} else if (imeObjekta == "item4Tweet") {
			
			
			
			
			if (kom != null)
				kom.RazneFunkcije ("CallTweet");
			
			

			
			twitshare = true;
			
			
			
			
			PlayerPrefs.SetString ("Tweet", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 200);
			
			
			
		} else if (imeObjekta == "item6Share") {
			
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallShareGame");
			
			
			
			
			share = true;
			
			
			
			
			PlayerPrefs.SetString ("Share", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 200);
			
			
			
			
			
		} else if (imeObjekta == "item7FollowVK") {
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallFollowVK");
			
			
			
			
			
			followonvk = true;
			
			
			
			PlayerPrefs.SetString ("vk", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 150);
			
			
			
		} else if (imeObjekta == "item8YouTube") {
			
			
			
			
			
			if (kom != null)
				
				kom.RazneFunkcije ("CallSubscribeYoutube");
			
			
			
			youtube = true;
			
			
			
			PlayerPrefs.SetString ("youtube", "ss");
			PodesiDugmice ();
			
			
			
			
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			
			
			
			
			
			PlayerPrefs.SetInt ("brojKoina", brojKoina + 150);
			
			
			
			
			
			
			
		} else if (imeObjekta == "item11InApp") {
			
			
			
			if (kom != null)
				
				kom.InAppKupovina ("InAppFullGame");
			
			
			
		} else if (imeObjekta == "item12SpecilaOffer") {
			
			
			if (kom != null)
				
				kom.InAppKupovina ("InAppSpecialOffer");
			
			
			
			
			
			
		} else if (imeObjekta == "item13Restore") {
			
			
			
			if (kom != null)
				
				kom.InAppKupovina ("Restore");
			
			
			
			
			
			
		} else if (imeObjekta == "item14Subscribe") {
			
			
			
			
			if (kom != null)
				kom.LogujFlurryDogadjaj ("SHOP: EmailSubscribe MiniGames");







			// Screen 4 is opened directly; kom is used only for logging here.
			screenControl.EnableScreen (4);



			
			
		} else if (imeObjekta == "pile_of_coins_dog2") {
			
			
			
			
			if (kom != null)
				
				kom.InAppKupovina ("PileOfCoins");



		} else if (imeObjekta == "chest_of_coins_dog2") {
			
			
			
			if (kom != null)
				
				kom.InAppKupovina ("ChestOfCoins");



		} else if (imeObjekta == "double_coins_dog2") {
			
			
			
			if (kom != null)
				
				kom.InAppKupovina ("DoubleCoins");
			
			
			
		}
		
		
		
		
	}



	void OnApplicationPause (bool paused)
	{
		
		
		
		// Only on resume is the layout rebuilt and any pending reward sound played, through a
		// coroutine.
		if (!paused) {
			//kad se promeni sluzi za ukljucenja igre
			
			
			
			StartCoroutine ("PodesiDugmicePosleVracanjauIgru");
			
			
		}

		
		
		
		
		
		
	}
	




	/// <summary>
	/// Each is set by its matching tap in KlikNa2DObjekat and cleared by
	/// PodesiDugmicePosleVracanjauIgru.
	/// </summary>
	private bool companylike = false;

	private bool facelike = false;

	private bool share = false;

	private bool followonvk = false;

	private bool youtube = false;

	private bool followTwitter = false;

	private bool twitshare = false;






	/// <summary>
	/// Resets scroll, waits 0.5 seconds, then plays sound 11 for the first set flag in the else-if
	/// order and clears only that flag; any other set flag waits for a later resume. The layout is
	/// rebuilt whether or not a flag was set.
	/// </summary>
	private IEnumerator PodesiDugmicePosleVracanjauIgru ()
	{
		
		sliderHolder.position = Vector3.zero;



		yield return new WaitForSeconds (0.5f);





		if (companylike == true) {

		

			companylike = false;

			
			kojiZvuk.PustiZvuk (11);
			
		
			
			
		} else if (facelike == true) {

			

			facelike = false;
			

			kojiZvuk.PustiZvuk (11);



		} else if (share == true) {

			

			share = false;

			kojiZvuk.PustiZvuk (11);
			
			


		} else if (followonvk == true) {

			

			followonvk = false;
			
			kojiZvuk.PustiZvuk (11);



		} else if (youtube == true) {

			

			youtube = false;

			
			kojiZvuk.PustiZvuk (11);




		} else if (twitshare == true) {

			

			twitshare = false;

			kojiZvuk.PustiZvuk (11);




		} else if (followTwitter == true) {

			

			followTwitter = false;
			

			kojiZvuk.PustiZvuk (11);



		}




		

		PodesiDugmice ();
		
		
		
	}


	
	
	/// <summary>
	/// With on equal to 0 it stores the name in pom and sets the press flag. Any other value clears
	/// the flag on the object stored in pom, so the release clears the same object even if arg
	/// differs. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on)
	{
		
		if (on == 0) {
			
			pom = arg;
			
			
			
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				
				
			}
			
			
			
		} else {
			
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				
				
			}
			
			
			
		}
		
		
		
		
	}







	string pom = string.Empty;


	
	
	/// <summary>
	/// Casts up to 30 units from the HUD camera through the screen point and returns the hit
	/// transform's name, or an empty string on a miss. Callers compare names, so two objects with
	/// the same name act as one.
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach) {
		
		
		
		RaycastHit hit;
		
		
		
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		
		
		if (Physics.Raycast (ray, out hit, 30f)) {
			
			
			
			return hit.transform.name;
			
			
		}
		
		
		
		
		
		return string.Empty;
		
		
		
	}
	
	








}
