/*
 * Runs the share screen shown after a page is finished. On enable it finds the communication,
 * sound and achievement objects, lays out the visible share buttons and shows the saved drawing on
 * sharePlaneMat. Update turns presses into clicks by raycasting through HudCamera on both press
 * and release. A click fires only when both hit the same object name, and ClickOn then dispatches
 * by that name. Each share action is given sharePath, the PNG read by SetUpShareImage, so that
 * path must be set before any click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class ShareScreen : MonoBehaviour {
	public Camera HudCamera;
	public Material sharePlaneMat;

	public ScreensControl screenControl;
	private CommunicationColoringPages com;
	public DialogsControl dialogCon;
	private SoundControl soundCtrl;

	//Buttons
	private Transform[] buttonsArray;
	public Transform[] Buttons;
	private int numberOfActiveButtons;

	/// <summary>
	/// Name of the object hit on mouse press, compared with the name hit on release.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string sharePath = string.Empty;
	/// <summary>
	/// Name of the pressed button, kept so that the release animation targets the same object even
	/// if the pointer has moved.
	/// </summary>
	private string pom = string.Empty;

	// Use this for initialization
	void OnEnable () {
		PlayerPrefs.SetInt ("EnergijaSobaIgra", 100);
		if(GameObject.Find ("CommunicationColoringPages")!=null)
		{
			com=GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
		}
		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}

		AddButtonsToArray ();

		SetUpShareImage ();

		if (com != null) {
			com.InterstitialAds ("MiniIgrica");
		}
		if (com != null) {
			com.TurnOnBanner ();
		}

		//Achivement Kontrola
		if (GameObject.Find ("brojacAchivement") != null) {
			GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ObojenaSlikaColoringBook ();
		}
	}

	//Sharesceen
	private void SetUpShareImage () {
		Texture2D slika;
		        if (CommunicationColoringPages.smallScreen == false) {
			// The resource texture is chosen by page number and screen size; its pixels are then
			// replaced by the saved drawing.
			slika = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum) as Texture2D;
		} else {
			slika = Resources.Load ("ResourcesColoring/SmallImages/" + ScreensControl.textureNum) as Texture2D;
		}

		// A missing "ImageNumForShare" key reads as 0, giving "/Finished/Photo0.png".
		int pomOpened = PlayerPrefs.GetInt ("ImageNumForShare");
		sharePath = Application.persistentDataPath + "/Finished/Photo" + pomOpened + ".png";
		if (File.Exists (sharePath)) {
			byte[] bytes = File.ReadAllBytes (sharePath);
			// LoadImage replaces the texture's contents and size with the PNG. Without the file,
			// the material keeps whatever texture it had.
			slika.LoadImage (bytes);
			sharePlaneMat.mainTexture = slika;
		}	
	}
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// When the Komunikacija.Chartboost flag is set, Escape is passed to the "Komunikacija"
			// object instead of leaving the screen.
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!DialogsControl.dialogActive) {
					screenControl.EnableScreen (1);
				}
			}
		}
		//Click Control  -> postavlja kameru prvo
		//Za 2D kameru 
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnim (rez2dKamera, 0);	
		}
		else if (Input.GetMouseButtonUp (0)) {
			string rez1 = RaycastFunct2DCamera (Input.mousePosition);
			//ako je butt down i butt up na istom objektu da se desi promena
			if (rez2dKamera == rez1) {
				ClickOn (rez1);
			}
			// Release always clears the animation of the object pressed earlier, whether or not a
			// click happened.
			ButtonAnim (rez2dKamera, 1);	
		}
	}

	//Aktivacija dugmeta na click
	private void ClickOn (string boxName) {
		// Any name containing "Button" plays sound 0 before its own action runs.
		if (boxName.Contains ("Button")) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (0);
			}
		}
		//Vracanje na choosePageScreen
		if (boxName == "BackButton") {
			// This check stands apart from the else-if chain below, which starts at HomeButton.
			screenControl.EnableScreen (1);
		}
			
		//Home Button
		if (boxName == "HomeButton") {
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		}

		else if (boxName == "FaceShareButton") {
			if (com != null) {
				com.FaceImageShare (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
		}

		//Twitter Share
		else if (boxName == "TwitterShareButton") {
			if (com != null) {
				com.TwitterImageShare (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
		}

		//VK Share
		else if (boxName == "VKShareButton") {
			if (com != null) {
				com.VKImageShare (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
		}
		//Save Button
		else if (boxName == "SaveShareButton") {
			if (com != null) {
				com.SaveImage (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
	
		}
		//Instagram share button
		else if (boxName == "InstagramButton") {
			if (com != null) {
				com.InstagramImageShare (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
		}
		//Default Share
		else if (boxName == "DefaultShareButton") {
			if (com != null) {
				com.DefaultImageShare (sharePath);
			}
			//Achivement Provera Sharovanja
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}
		}
		//Next Button
		else if (boxName == "NextButton") {
			if (com != null)
			{
				com.LogFlurryEvent ("Klik: NextDugme");
			}

			// nextImage survives the reload because it is static, so ScreensControl then advances
			// to the next page.
			ScreensControl.nextImage = true;
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		}
		//Set As Room Decor
		else if (boxName == "SetAsRoomDecorButton") {
			
			//Achivement Provera Room Decor
			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().SetAsRoomDecor ();
			}
		}
	}

	private IEnumerator ShareSlikeStaroInstagram () {
		string putanjaPrikazane = sharePath;
		// The copy is made only once per page number, because an existing file is left alone.
		string konacna = Application.persistentDataPath + "/Photo0" + ScreensControl.textureNum + ".igo";
		if (!File.Exists (konacna)) {
			File.Copy (putanjaPrikazane, konacna);
		}
		string putanjaZaSerovanje = putanjaPrikazane;
		// After a half-second wait, the original PNG path is shared, not the copy.
		yield return new WaitForSeconds (0.5f);
		if (com != null) {
			com.InstagramImageShare (putanjaZaSerovanje);
		}
	}

	private void SetUpButtons () {
		float xLevi, xDesni;
		// In landscape the buttons span a centered band as wide as the screen height; in portrait
		// they span the full width, inset 0.15 world units on each side. Both divisions by 2 are
		// integer divisions.
		if (Screen.width > Screen.height) {
			xLevi = HudCamera.ScreenToWorldPoint (new Vector3 (Screen.width / 2 - Screen.height / 2, 0, 0)).x;
			xDesni = HudCamera.ScreenToWorldPoint (new Vector3 (Screen.width / 2 + Screen.height / 2, 0, 0)).x;
		} else {
			xLevi = HudCamera.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x + 0.15f;
			xDesni = HudCamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 0.15f;
		}
		float duzinaPolja = 0;
		// Each button gets an equal slot. Example: a span from -3 to 3 with 4 buttons gives slots
		// of 1.5, with centers at -2.25, -0.75, 0.75 and 2.25.
		duzinaPolja = (xDesni - xLevi) / buttonsArray.Length;

		for (int i = 0; i < buttonsArray.Length; i++) {
			buttonsArray [i].transform.position = new Vector3 (xLevi + duzinaPolja / 2 + i * duzinaPolja, buttonsArray [i].transform.position.y, buttonsArray [i].transform.position.z); 
		}
	}

	//Dodaj sve u niz
	private void AddButtonsToArray () {
		for (int i = 0; i < Buttons.Length; i++) {
			// Every button starts at the same spot; only x is changed later, so y -1.25 and z 0
			// stay in place.
			Buttons [i].position = new Vector3 (0, -1.25f, 0);
		}
		numberOfActiveButtons = 0;
		// Buttons 1 to 3 are shown only when their "Ima…" PlayerPrefs key exists.
		if (PlayerPrefs.HasKey ("ImaFacebook")) {
			numberOfActiveButtons++;
			Buttons [1].gameObject.SetActive (true);
		} else {
			Buttons [1].gameObject.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("ImaTwitter")) {
			numberOfActiveButtons++;
			Buttons [2].gameObject.SetActive (true);
		} else {
			Buttons [2].gameObject.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("ImaInstagram")) {
			numberOfActiveButtons++;
			Buttons [3].gameObject.SetActive (true);
		} else {
			Buttons [3].gameObject.SetActive (false);
		}
		// Two slots are added for buttons outside indices 1 to 3. The fill loop below relies on
		// exactly that many of the others being active in the hierarchy, or it overruns or leaves
		// empty slots.
		numberOfActiveButtons = numberOfActiveButtons + 2;
		buttonsArray = new Transform[numberOfActiveButtons];
		int pom = 0;
		for (int i = 0; i < Buttons.Length; i++) {
			if (Buttons [i].gameObject.activeInHierarchy) {
				buttonsArray [pom] = Buttons [i];
				pom++;
			}
		}
		SetUpButtons ();
	}

	//On Button UP animacije
	//Postavljanje event da su svi dugmici down u slucaju release bilo kojeg od dugmica
	private void ButtonAnim (string arg, int on) {
		if (on == 0) {
			pom = arg;
			// The object is looked up by name, so button names must be unique in the scene.
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", true);	
			}
		}
		else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", false);	
			}

		}
	}

	//Raycast handler
	private string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit hit;
		// The cast is limited to 30 units; the name of the first collider hit is what ClickOn and
		// ButtonAnim compare.
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

}
