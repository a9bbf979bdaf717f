/*
 * Localizes the mini-game's TextMesh labels from an XML file at
 * Resources/Lokalizacija/MiniIgrice/, named after the stored jezik language, which defaults to
 * Engleski. PromeniJezik runs at Start and on ChangeLanguage. It picks the Thai font or the
 * regular one, copies the text of selected child nodes into Tekstovi and scales each label by its
 * node's first attribute, then reshapes Arabic text. The Z and X keys cycle through ImenaLok and
 * reapply the language. VratiTextCatchTheChicken returns a single node's text by index.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlParserCatchTheChicken : MonoBehaviour {
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private TextAsset aset;
	private int brojPom;
	/// <summary>
	/// Entry i picks the child node for Tekstovi[i], so Tekstovi needs at least 13 entries. Index
	/// 47 appears twice, which gives the first two labels the same string.
	/// </summary>
	int[] brojkeZaTekstove = { 47, 47, 48, 0, 1, 2, 3, 34, 26, 28 , 27, 29, 68};

	string[] ImenaLok = { "Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski", 
		"Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski",
		"Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski",
		"Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

	void Update(){

		if (Input.GetKeyUp (KeyCode.Z)) {
			// brojPom starts at 0 whatever language is stored, so the first Z press always selects
			// index 1. Indices wrap from 25 back to 0, and X wraps from 0 to 25.
			brojPom++;
			if (brojPom > ImenaLok.Length - 1)
				brojPom = 0;
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		} else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;
			if (brojPom < 0)
				brojPom = ImenaLok.Length - 1;
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		}

	}

	void Start () {
		PromeniJezik ();
	}

	/// <summary>
	/// Sent by GeneralPreferences when it loads the stored language.
	/// </summary>
	public void ChangeLanguage(){
		PromeniJezik ();
	}

	public void PromeniJezik(){
		string arg = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je " + arg);
		float globalScale = 1.0f;
		Vector3 skala = new Vector3(1.0f,1.0f,1.0f);
		//otvaram xml fajl
		aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/" + arg);
		//citam ga
		XmlDocument doc = new XmlDocument ();
		// With no resolver, no external DTDs or entities are fetched while the file is parsed.
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		//uzimam prvi cvor
		XmlNode firstNode = doc.FirstChild;

		if (arg == "Tajlandski")
			PromeniFontZaTai ();
		else if (arg != "Tajlandski" )
			VartiObicanFont ();

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = firstNode.ChildNodes [brojkeZaTekstove[i]].InnerText;
			// The first attribute of each node holds its uniform scale, parsed with the invariant
			// culture so that "0.8" reads the same in every locale.
			globalScale = float.Parse (firstNode.ChildNodes [brojkeZaTekstove[i]].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);
			skala.x = globalScale;
			skala.y = globalScale;
			skala.z = globalScale;
			Tekstovi [i].transform.localScale = skala;
		}
		// Arabic is reshaped last, after the raw text has been copied into each label.
		if (arg == "Arapski")
			SrediArapskiObicni ();
	}

	private void PromeniFontZaTai(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	private void VartiObicanFont(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}

	public string VratiTextCatchTheChicken(int arg){
		float globalScale = 1.0f;
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		// Each call reloads and reparses the whole file, and unlike PromeniJezik it changes no
		// font or scale.
		aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/" + jezik);
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		XmlNode firstNode = doc.FirstChild;
		string vrati = firstNode.ChildNodes [arg].InnerText;
		if (jezik == "Arapski")
			vrati = ArabicFixer.Fix (vrati); 
		return vrati;
	}

}
