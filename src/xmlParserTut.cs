/*
 * Localizes a fixed set of text meshes. The saved language name, Srpski by default, selects an XML
 * asset under Lokalizacija/Interfejs. Each mesh i takes the text of the document's first child's
 * child at index brojkeZaTekstove[i], plus a uniform scale parsed from that child's first
 * attribute. The font is switched first, Tajlandski getting its own pair, and Arabic text is
 * reshaped last. Pressing Z steps through ImenaLok, saves the choice and reapplies it.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class xmlParserTut : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	TextAsset aset;
	int brojPom;

	/// <summary>
	/// Entries map to Tekstovi by position, so Tekstovi needs at least 16 meshes; repeated indices
	/// give two meshes the same string.
	/// </summary>
	int[] brojkeZaTekstove = new int[] {128,129,130,131,132,133,134,135,143,137,136,139,139,66,66,138};

	string[] ImenaLok = new string[] {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski"
		, "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski"
		, "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski"
		, "Hrvatski", "Kineski", "Norveski"};

	void OnEnable() {
		PromeniJezik ();
	}

	void Update() {
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom ++;
			// Wraps past the 20th name, so Norveski is followed by Engleski.
			if (brojPom > (ImenaLok.Length - 1)) {
				brojPom = 0;
			}
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);


			PromeniJezik ();
		}
	}

	public void PromeniJezik() {
		string jezik = PlayerPrefs.GetString ("jezik", "Srpski");
		Debug.Log ("Jezik je " + jezik);
		float scalePom = 1;
		Vector3 vec = new Vector3 (1, 1, 1);

		aset = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/" + jezik);

		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		doc.LoadXml (aset.ToString ());
		XmlNode nodovi = doc.FirstChild;

		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (jezik != "Tajlandski") {
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = nodovi.ChildNodes [brojkeZaTekstove [i]].InnerText;
			// InvariantCulture reads a value such as 0.8 the same on every device locale.
			scalePom = float.Parse(nodovi.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);
			vec.x = scalePom;
			vec.y = scalePom;
			vec.z = scalePom;
			Tekstovi [i].transform.localScale = vec;
		}

		if (jezik == "Arapski") {
			SrediArapskiObicni ();
		}
	}

	void PromeniFontZaTai() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = taiMaterijal;
		}
	}

	void VartiObicanFont() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer> ().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni () {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicSupport.ArabicFixer.Fix (Tekstovi [i].text);
		}
	}

}
