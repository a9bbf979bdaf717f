/*
 * Drives the coloring book's screen flow: it shows one screen at a time from the screens array,
 * points the main camera and a shared material at the large or small render texture, and keeps
 * coin labels in step with the stored coin count. SetUPScreensStart is the entry point: it
 * refreshes coins, hides every screen, sets the camera, then either opens the picker (screen 0)
 * or, when the static nextImage flag is set, advances textureNum to the next page in
 * CommunicationColoringPages.imagesArrangeArray. Because textureNum and nextImage are static, they
 * keep their values when the scene is reloaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreensControl : MonoBehaviour {
	public static int textureNum = 0;
	public DialogsControl dialogCon;
	public PaintControlLogic paintControl;
	public GameObject[] screens;
	/// <summary>
	/// Index of the screen most recently shown by EnableScreen; it starts at 0 and is what
	/// EnableLastScreen reopens.
	/// </summary>
	private int lastOpened;

	private SoundControl soundCtrl;

	public static bool nextImage;
	public static bool subscribeFromSettings;


	public RenderTexture bigRT;
	public RenderTexture smallRT;
	public Material rtMat;
	public Camera mainCam;

	public TextMesh[] coinsNum;

	/// <summary>
	/// Set true in Start so that OnApplicationPause refreshes coins only after Start has run.
	/// </summary>
	private bool pauza;
	// Use this for initialization
	void Start () {
		pauza = true;	
	}

	public void SetUPScreensStart () {
		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}
		//Stampa Br Coina
		OsveziBrojCoina();

		//Gasi sve screenove
		TurnOffAllScreens ();
		//Setuje Main kameru malim ili velikim fajlovima
		SetUpMainCam ();
		//Otvara Choose Picture Screen
		if (nextImage == false) {
			EnableScreen (0);
			
		}

		//Otvara sliku
		else {
			// If textureNum is not found in the order array, pomRef stays 0, so the page at index
			// 1 is chosen next.
			int pomRef = 0;
			//Trazi redni broj slike
			for (int a = 0; a < CommunicationColoringPages.imagesArrangeArray.Length; a++) {
				if (textureNum == CommunicationColoringPages.imagesArrangeArray [a]) {
					pomRef = a;
					break;
				}
			}
			
			Debug.Log("Redni Broj Slike ScreenControl "+ pomRef);

				// Example: order array {5, 2, 9} with textureNum 2 gives pomRef 1, then 2, so
				// textureNum becomes 9 when numOfImages is above 2.
				pomRef = pomRef + 1;
			if (pomRef < CommunicationColoringPages.numOfImages) {
				textureNum =CommunicationColoringPages.imagesArrangeArray [pomRef];                                    
				OpenNextImage ();
			} else {
				// Past the last page, the state is reset and the scene reloads, so the next start
				// takes the picker branch.
				textureNum = 0;
				nextImage = false;
				SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			}
			Debug.Log ("NextSlika: " +textureNum);
		}
		if (soundCtrl != null) {
			soundCtrl.PustiZvuk (4);
		}
	}

	//Aktivacija Screena
	public void EnableScreen (int arg){
		for (int a = 0; a < screens.Length; a++) {
			if (screens [a] != null) {
				screens [a].SetActive (false);
			}
		}
		// arg must be a valid index; a null slot just leaves every screen hidden while lastOpened
		// is still updated.
		if (screens [arg] != null) {
			screens [arg].SetActive (true);
		}
		lastOpened = arg;
	}

	//Aktivacija poslenjeg otvorenog screena
	public void EnableLastScreen () {
		for (int a = 0; a < screens.Length; a++) {
			if (screens [a] != null) {
				screens [a].SetActive (false);
			}
		}

		// lastOpened is not changed here, so repeated calls keep reopening the same screen.
		if (screens [lastOpened] != null) {
			screens [lastOpened].SetActive (true);
		}
	}

	//Turning OFF svih screenova
	private void TurnOffAllScreens () {
		for (int a = 0; a < screens.Length; a++) {
			if (screens [a] != null) {
				screens [a].SetActive (false);
			}
		}
	}

	private void SetUpMainCam () {
		if (CommunicationColoringPages.smallScreen == false) {
			mainCam.targetTexture = bigRT;
			rtMat.mainTexture = bigRT;
		} 
		else {
			mainCam.targetTexture = smallRT;
			rtMat.mainTexture = smallRT;
		}
	}

	//Brisanje svih neaktivnih screenova
	public void DestroyInActiveScreens () {
		// Indices 0 and 4 are fixed here, so the screens array order must keep those slots for the
		// screens meant to be removed.
		Destroy (screens [0]);
		Destroy (screens [4]);
		Resources.UnloadUnusedAssets ();
	}

	//Ucitavanje slike iz biblioteke
	public void OpenImageFromLibrary () {
		Debug.Log ("Otvara sliku bespaltna posle akcije "+ textureNum);
		EnableScreen (1);
		paintControl.SetUpPaintPlane ("library");
	}	

	//Otvaranje sledece slike
	public void OpenNextImage () {
		// A page counts as unlocked when a PlayerPrefs key "unlocked" plus its number exists;
		// otherwise the picker is shown and nextImage is left set.
		if (PlayerPrefs.HasKey ("unlocked" + textureNum.ToString ())) {
			Debug.Log ("Otvara next sliku bespaltna posle akcije "+ textureNum);
			EnableScreen (1);
			paintControl.SetUpPaintPlane ("library");
			nextImage = false;
		} else {
			EnableScreen (0);
		}
	}

	//Provera da li moze da se kupi
	public bool BuyWithCoins (int price) {
		Debug.Log ("Proverava Kupovinu za Cenu " + price);
		// A missing "brojKoina" key is read as 1000 coins.
		int x = PlayerPrefs.GetInt ("brojKoina", 1000);

		// The price is deducted only when the balance covers it, so the stored count never drops
		// below zero through this method.
		if (x >= price) {
			x = x - price;
			PlayerPrefs.SetInt ("brojKoina", x);
			//Stampa Br Coina
			for (int i = 0; i < coinsNum.Length; i++) {
				if (coinsNum [i] != null) {
					coinsNum [i].text = "" + x;
				}
			}
			return true;
		} else {
			return false;
		}
	}

	public void OsveziBrojCoina () {
		int x = PlayerPrefs.GetInt ("brojKoina", 1000);
		for (int i = 0; i < coinsNum.Length; i++) {
			coinsNum [i].text = "" + x;
		}
		// Copies the stored count into CoinsKontroler so both hold the same value.
		CoinsKontroler.brojKoina = x;
	}

	public static bool InternetStatus () {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		} else {
			return true;
		}
	}

	private bool FreeImage () {
		int pom = 0;
		// Each of the four checks counts as met when its action key exists; the first three also
		// count as met when the matching "Ima…" key is absent. A true result needs all four and no
		// video ads.
		if (PlayerPrefs.HasKey ("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook")) {
			pom++;
		}
		if (PlayerPrefs.HasKey ("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter")) {
			pom++;
		}
		if (PlayerPrefs.HasKey ("Tweet") || !PlayerPrefs.HasKey("ImaTwitter")) {
			pom++;
		}
		if (PlayerPrefs.HasKey ("emailSubscribe")) {
			pom++;
		}
		if (pom == 4 && Komunikacija.imaVideoReklame == false) {
			return true;
		}	else {
			return false;
		}

	}

	//Svaki put kada se pauzira osvezi se brojac koina
	private void OnApplicationPause (bool arg) {
		if (pauza == true) {
			// arg is false when the app resumes, so coins are reread on return from the
			// background.
			if (arg == false) {
				OsveziBrojCoina ();
			}
		}
	}
}
