/*
 * Acts as the hub for the coloring pages and holds static settings that other scripts share. On
 * Start it finds Komunikacija, keeps the screen awake, sets smallScreen, sets up the screens, logs
 * an entry event and checks for full completion. Most public methods forward to Komunikacija only
 * when it was found, so they do nothing without it. The video reward closes the dialogs, adds
 * Komunikacija.dobitakVideo to the stored coins and refreshes the Screens display.
 */
using UnityEngine;

public class CommunicationColoringPages : MonoBehaviour {
	public static bool TestMode = false;
	public static bool Editor=false;
	public static bool smallScreen = false;
	public static int numOfImages = 20;
	public static float verScrollPoz = 0;
	/// <summary>
	/// This array is sized from numOfImages during static initialization, so changing numOfImages
	/// later does not resize it.
	/// </summary>
	public static int[] imagesArrangeArray= new int[numOfImages];
	public static int[] OriginalImagesArrangeArray = new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19};
	public static bool RoomDecorIzBojanke=false;

	public DialogsControl dialogControl;
	public ScreensControl scrControl;
	public GameObject loader;

	Komunikacija kom;
	private float vremeIzlaska;
	private float vremeVracanja;


	void Start(){
		if (GameObject.Find ("Komunikacija") != null)
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();


		RoomDecorIzBojanke = false;
		pauza = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		// A screen height of 899 pixels or less counts as small, and 900 or more counts as large.
		if (Screen.height < 900) {
			Debug.Log ("Small Screen");
			smallScreen = true;

		} else {
			Debug.Log ("Large Screen");
			smallScreen = false;

		}


		//init buttons and screen visibility
		scrControl.SetUPScreensStart ();

		//flurry init
		LogFlurryEvent ("MiniIgrice:Ulaz Bojanka");

		// Counts the stored keys finishedTex0 to finishedTex19. Only when all 20 exist and a
		// brojacAchivement object is in the scene is AchCounter told that every picture is
		// colored.
		int brojac = 0;
		for (int i = 0; i < numOfImages; i++) {
			if (PlayerPrefs.HasKey ("finishedTex" + i.ToString ()))
				brojac++;
		}

		if (brojac == numOfImages && GameObject.Find("brojacAchivement")!=null) {
			GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ObojeneSveSlikeBojanke ();
		}


	}

	//showChartboost ads
	public void InterstitialAds(string arg){
		if (kom != null)
			kom.Reklame ("KrajMiniIgrice");
	}

	//stuff for admob
	public void TurnOnBanner(){
	}
	public void TurnOffBanner(){
	}

	//Vracamo svrhu videa
	public void VideoWatchReaward(string arg){
		if (GameObject.Find("DialogsControl") != null)
			GameObject.Find ("DialogsControl").SendMessage ("TurnOffAllDialogs");

		// A missing coin key reads as 1000, as in CoinsKontroler.
		int brojCoina = PlayerPrefs.GetInt ("brojKoina", 1000);
		// For example, a stored 1000 with a reward of 50 is saved as 1050.
		PlayerPrefs.SetInt ("brojKoina", brojCoina + Komunikacija.dobitakVideo);

		// The coin display is refreshed before screen 0 is enabled, and each step is skipped when
		// no Screens object exists.
		if (GameObject.Find ("Screens")!= null) 
			GameObject.Find ("Screens").GetComponent <ScreensControl>().OsveziBrojCoina();

		if (GameObject.Find ("Screens")!= null) 
			GameObject.Find ("Screens").GetComponent <ScreensControl>().EnableScreen (0);
		
	}




	//Dole sledece je vezno za slike
	public void FaceImageShare(string arg){
		if (kom != null)
			kom.FaceShareSlike (arg);
	}

	public void TwitterImageShare(string arg){
		if (kom != null)
			kom.TwitterShareSlike (arg);

	}

	public void InstagramImageShare(string arg){
		if (kom != null)
			kom.InstagramShareSlike (arg);
	}

	public void VKImageShare(string arg){
	}

	public void SaveImage(string arg){
		if (kom != null)
			kom.OsveziGaleriju (arg);
	}

	public void DefaultImageShare(string arg){
		if (kom != null)
			kom.DefaultShareSlike (arg);
	}

	public void Toastuj(string arg){
		if (kom != null)
			kom.Toastuj (arg);

   }

	public void LogFlurryEvent(string arg){
		if (kom != null)
			kom.LogujFlurryDogadjaj (arg);
	}

	public void QuitFromApp(){
		loader.SetActive (true);
		Debug.Log ("Ucitaj Glavnu Scenu");
	}

	public void CheckAvailableMem(){
	}

	//za call equlipse
	void CallEclipse(string imeFunkcije, string parametar){
		// Calls the named Java method with one string on the current Android activity; the using
		// blocks dispose both Java references afterwards.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo= jc.GetStatic<AndroidJavaObject>("currentActivity")) 
		{
			jo.Call (imeFunkcije,parametar);
		} 
	}

	//kad se ostavi aplikacija u bekgraundu
	private bool pauza;
	void OnApplicationPause(bool arg) {
	}
}
