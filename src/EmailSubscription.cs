/*
 * Runs a newsletter sign-up form: it collects a name and an email, validates both locally, and
 * posts them to a subscription endpoint. A successful post rewards 200 coins. OnEnable clears the
 * state and resets the layout after a short delay. Update handles clicks, clears error marks as
 * the user edits, and moves the form up while a field has focus and back down after a 0.5 s delay.
 * The loader object doubles as a busy flag: while it is active, clicks are ignored, and it is
 * hidden again when the request ends or the app resumes.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EmailSubscription : MonoBehaviour 
{
	public GameObject loader;
	public InputField nameField;
	public InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;

	public Camera HudCamera;
	private string name = string.Empty;
	private string email = string.Empty;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private string pom = string.Empty;

	private Komunikacija kom;

	EventSystem system;
	private Vector3 startPanelPos;
	/// <summary>
	/// Set once focus has been moved automatically from one field to the other. It is reset when
	/// the layout returns to its resting position.
	/// </summary>
	private bool prebacio;
	public Transform panel;
	public GameObject introTekst;
	public Transform forma;
	/// <summary>
	/// True while the form is in its raised, editing position, so the move happens once per focus
	/// change rather than every frame.
	/// </summary>
	bool podesiPozicijuForme;
	private bool proveriErrorIme;
	private bool proveriErrorEmail;
	/// <summary>
	/// Text length when the last name error was shown; the error is hidden once the length differs
	/// from this.
	/// </summary>
	private int duzinaName;
	private int duzinaEmail;

	private void Start () {
	}

	private void OnEnable () {
	
		loader.SetActive(false);

		if(GameObject.Find("Komunikacija")!=null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		this.name = string.Empty;
		this.email = string.Empty;

		errorName.SetActive(false);
		duzinaName = 0;
		errorEmail.SetActive(false);
		duzinaEmail = 0;

		// Started by name so it can be stopped by name. The 0.05 s wait runs the layout reset one
		// frame's worth after enabling.
		StartCoroutine("PodesiNaPocetku");

		if(kom != null){
			kom.LogujFlurryDogadjaj("Subrscribe: EkranOtvoren");
		}

	}

	IEnumerator PodesiNaPocetku(){
		yield return new WaitForSeconds(0.05f);
		forma.position = new Vector3(100f, -1.58f, 0f);
		panel.position = new Vector3(100, -1.1f, 90f );
		introTekst.SetActive(true);
		prebacio = false;
	}

	void OnDisable () {

		loader.SetActive (false);
		prebacio = false;
		// Cancels a pending layout restore so it cannot move objects while the screen is hidden.
		StopCoroutine("sacekajMalo");
	}

	/// <summary>
	/// Meant for the name field's end-edit event: jumps to the email field only once per layout
	/// cycle, so the two handlers cannot bounce focus back and forth.
	/// </summary>
	public void EndEditName () {
		Debug.Log("EndEditName " + prebacio);
		if(!prebacio){
			emailField.Select();
			emailField.ActivateInputField();
			prebacio = true;
		}
	}

	public void EndEditEmail () {
		Debug.Log("EndEditEmail " + prebacio);
		if(!prebacio){
			nameField.Select();
			nameField.ActivateInputField();
			prebacio = true;
		}
	}

	private void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {

			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				this.kontrolaProtoka.UpaliShopZaCoins ();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			this.rez2dKamera = this.RaycastFunct2DCamera (Input.mousePosition);
			// While the loader is shown, presses and releases are ignored, so Send cannot be
			// clicked twice.
			if(!loader.activeInHierarchy){
				this.AnimacijaDugmeta (this.rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			string text = this.RaycastFunct2DCamera (Input.mousePosition);
			if (this.rez2dKamera == text && !loader.activeInHierarchy) {
				this.KlikNa2DObjekat (text);
			}
			if(!loader.activeInHierarchy){
				this.AnimacijaDugmeta (this.rez2dKamera, 1);
			}
		}

		//Placeholder for name input field
		if (nameField.text.Length == 0) {
			nameField.placeholder.enabled = true;
		}else if (nameField.text.Length != duzinaName && proveriErrorIme){
			nameField.placeholder.enabled = false;
			proveriErrorIme = false;
			errorName.SetActive(false);
			duzinaName = 0;
		}

		//Placeholder for email input field
		if (emailField.text.Length == 0) {
			emailField.placeholder.enabled = true;
		}else if (emailField.text.Length != duzinaEmail && proveriErrorEmail){
			emailField.placeholder.enabled = false;
			proveriErrorEmail = false;
			errorEmail.SetActive(false);
			duzinaEmail = 0;
		}


		// When either field gains focus, the form and panel move up to y 2.9 and 3.4 and the intro
		// text is hidden. A pending restore is cancelled so it does not pull them back down.
		if(nameField.isFocused || emailField.isFocused){
			if(!podesiPozicijuForme){
				podesiPozicijuForme = true;
				introTekst.SetActive(false);
				forma.position = new Vector3(100f, 2.9f, 0f);
				panel.position = new Vector3(panel.position.x, 3.4f, panel.position.z );
				StopCoroutine("sacekajMalo");
			}
		}else{
			// When focus is lost, the restore waits 0.5 s. It is skipped when the last pressed
			// object was Send or the close button.
			if(rez2dKamera != "SendDugme" && rez2dKamera != "xDugmeSubscribe"){
				if(!nameField.isFocused && !emailField.isFocused){
					if(podesiPozicijuForme){
						StartCoroutine("sacekajMalo");
						podesiPozicijuForme = false;
					}
				}
			}
		}
	
	}

	IEnumerator sacekajMalo(){
		yield return new WaitForSeconds(0.5f);

			forma.position = new Vector3(100f, -1.58f, 0f);
		panel.position = new Vector3(100, -1.1f, 90 );

		introTekst.SetActive(true);
		

		prebacio = false;
	}

	private void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "xDugmeSubscribe") {
			kojiZvuk.PustiZvuk(0);
			this.kontrolaProtoka.UpaliShopZaCoins ();
		} else if (imeObjekta == "NameDugme") {
			UnityEngine.Debug.Log("NameDugme");
			nameField.Select();
			nameField.ActivateInputField();
		} else if (imeObjekta == "EmailDugme") {
			UnityEngine.Debug.Log("EmailDugme");
			emailField.Select();
			emailField.ActivateInputField();
		}   else if (imeObjekta == "SendDugme") {
			UnityEngine.Debug.Log("************* KLIK NA SEND DUGME *********");

			kojiZvuk.PustiZvuk(0);

			// Validation and sending happen only when Komunikacija.ImaNet is true. Otherwise a
			// "nemanet" toast is shown.
			if(Komunikacija.ImaNet){
				bool imejl = false;
				bool ime = false;

				name = nameField.text.ToString();
				email = emailField.text.ToString();

				// A name is rejected when it is empty or made only of digits, for example "42".
				// "Ana1" passes.
				if(!IsAllNumbers(name)){
					UnityEngine.Debug.Log("************* Dobro je IME *********");
					imejl = true;
					errorName.SetActive(false);		
				}else{
					UnityEngine.Debug.Log("************* NIJE Dobro IME *********");
					proveriErrorIme = true;	
					duzinaName = nameField.text.Length;
					imejl = false;
					errorName.SetActive(true);	
				}

				//Provera da li je email Ok
				if(IsValidEmail(email) && VerifyEmailAddress(email) ){
					ime = true;
					errorEmail.SetActive(false);	
					UnityEngine.Debug.Log("************* Dobar je Email *********");
				}else{
					// The length is recorded so Update can hide this error once the user edits the
					// field.
					proveriErrorEmail = true;
					duzinaEmail = emailField.text.Length;
					ime = false;
					errorEmail.SetActive(true);	
					UnityEngine.Debug.Log("************* NIJE DOBAR Email *********");
				}

				// The request starts only when both checks pass. The error trackers are cleared so
				// typing during the request shows no stale marks.
				if(ime && imejl){
					errorName.SetActive(false);
					errorEmail.SetActive(false);
					loader.SetActive(true);
					duzinaName = 0;
					duzinaEmail = 0;
					proveriErrorIme = false;
					proveriErrorEmail = false;
					StartCoroutine(SubscribujWWW());
				}
				}else{
					if(kom != null){
						kom.Toastuj("nemanet");
					}
				}
	}
	}

	IEnumerator SubscribujWWW(){

		WWWForm form = new WWWForm();
		form.headers["Method"] = "POST";
		form.headers["Accept"] = "applicaton/json";

		// The list key comes from the stored language, defaulting to "Engleski". An unknown value
		// falls to the default key.
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		string kojaLista = string.Empty;
		
		if (jezik == "Arapski") {
			kojaLista = "LIST_ID_ARABIC";
		} else if (jezik == "Engleski") {
			kojaLista = "LIST_ID_ENGLISH";
		} else if (jezik == "Francuski") {
			kojaLista = "LIST_ID_FRENCH";
		} else if (jezik == "Portugalski") {
			kojaLista = "LIST_ID_PORTUGUESE";
		} else if (jezik == "Ruski") {
			kojaLista = "LIST_ID_RUSSIAN";
		} else if (jezik == "Spanski") {
			kojaLista = "LIST_ID_SPANISH";
		} else if (jezik == "Srpski") {
			kojaLista = "LIST_ID_SERBIAN";
		} else if (jezik == "Turski") {
			kojaLista = "LIST_ID_TURKISH";
		} else if (jezik == "Vijetnamski") {
			kojaLista = "LIST_ID_VIETNAMESE";
		} else {
			kojaLista = "LIST_ID_DEFAULT";
		}

	form.AddField("name", name);
	form.AddField("email", email);
	form.AddField("Igrica", "MyTalkingDog2");
	form.AddField("list", kojaLista);

		
	Dictionary<string,string> headers = form.headers;
	WWW w = new WWW("https://newsletter.example/subscribe",form.data, headers  );
		
		yield return w;
		// On failure the loader is hidden and both fields are re-enabled. No coins are given.
		if (w.error != null)
		{

			if(kom != null){
				kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeGreska");
			}

			loader.SetActive (false);
			nameField.enabled = true;
			emailField.enabled = true;

			Debug.Log("NIJE Uspeno Subscribovao");
		}
		else
		{

			loader.SetActive (false);

			Debug.Log(" Uspeno Subscribovao");
			// Adds 200 to the stored coin count, for example 350 becomes 550, then asks
			// CoinsKontroler, if present, to refresh its display.
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom+200);
			
			if(GameObject.Find("CoinsKontroler") != null){
				GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
			}

			if(kom != null){
				kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeUspesan");
			}

			kontrolaProtoka.UpaliSubscribeDijalog ();

		}

	}
	
	/// <summary>
	/// Returns true as soon as any character is numeric. It returns false for null or empty input.
	/// </summary>
	private bool IsNumber (string str) {

		if (string.IsNullOrEmpty(str)) {
			return false;
		}

		for (int i = 0; i < str.Length; i++) {
			if(Char.IsNumber(str[i])){
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Returns true when every character is numeric, and also for null or empty input, so callers
	/// treat empty text as invalid.
	/// </summary>
	private bool IsAllNumbers (string str) {

		int brNumber = 0;

		if (string.IsNullOrEmpty(str)) {
			UnityEngine.Debug.Log("Nul");
			return true;
		}
		for (int i = 0; i < str.Length; i++) {
			if (Char.IsNumber (str [i])) {
				brNumber ++;
			} 
		}

		if (brNumber == str.Length) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Set by DomainMapper while the regex replace runs and read right after it, so the two methods
	/// share this field as a side channel.
	/// </summary>
	bool invalid = false;	

	public bool IsValidEmail(string strIn) {


		invalid = false;
		if (String.IsNullOrEmpty(strIn))
			return false;

		// Use IdnMapping class to convert Unicode domain names.
		strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper);
		
		if (invalid)
			return false;

		// Return true if strIn is in valid e-mail format.
		return Regex.IsMatch(strIn,
		                     @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
		                     RegexOptions.IgnoreCase);
	}

	/// <summary>
	/// Group 1 is the '@' and group 2 the domain. A domain that IdnMapping rejects marks the
	/// address invalid but is returned unchanged.
	/// </summary>
	private string DomainMapper(Match match) {
		// IdnMapping class with default property values.
		System.Globalization.IdnMapping idn = new System.Globalization.IdnMapping();
		
		string domainName = match.Groups[2].Value;
		try {
			domainName = idn.GetAscii(domainName);
		}
		catch (ArgumentException) {
			invalid = true;
		}
		return match.Groups[1].Value + domainName;
	}

	bool VerifyEmailAddress(string address)
	{
		string[] adress = address.Split("@"[0]);
		if(adress[0].Length < 1 || IsAllNumbers(adress[0])){
			return false;
		}else{
			if(adress.Length == 2){
				string[] domen = adress[1].Split("."[0]);
				if (domen.Length >= 2) {
					if (domen [domen.Length - 1].Length == 0 || domen [0].Length < 1 || domen [1].Length < 1 || IsNumber(domen[1]) ) {
						return false;
					} else {
						return true;
					}
				} else {
					return false;
				}
			}else{
				return false;
			}
			
		}
	}
	/// <summary>
	/// On resume, a request interrupted by a pause leaves no stuck loader, and both fields become
	/// editable again.
	/// </summary>
	private void OnApplicationPause (bool arg) {
		if (!arg) {
			loader.SetActive(false);
			
			this.nameField.enabled = true;
			this.emailField.enabled = true;

		}
	}

	/// <summary>
	/// on 0 stores the pressed name and shows the pressed state. Release clears the state on that
	/// stored object.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on) {
		if (on == 0) {
			this.pom = arg;
			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {
			if (GameObject.Find (this.pom) != null && GameObject.Find (this.pom).GetComponent<Animator>() != null) {
				GameObject.Find (this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the collider hit within 30 units along the HUD camera ray, or an empty
	/// string.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out raycastHit, 30f)) {
			return raycastHit.transform.name;
		}
		return string.Empty;
	}
}
