/*
 * Localizes the minigame texts. The language name comes from PlayerPrefs "jezik", with "Engleski"
 * as the default, and selects an XML file under Resources/Lokalizacija/MiniIgrice. Chosen child
 * nodes of the root fill the Tekstovi meshes, and each node's first attribute sets that mesh's
 * uniform scale. Thai switches to its own font and material, and Arabic text is reshaped
 * afterwards. The Z and X keys step through the language list, save the choice and reload.
 */
using UnityEngine;

using System.Xml;
using System.Globalization;

public class xmlParserMajmuni : MonoBehaviour {
    public Font ObicanFont;
	public Material ObicanFontMaterijal;

    public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;
 
	private TextAsset aset;
	/// <summary>
	/// Entry i is the index of the root child node that feeds Tekstovi[i], so Tekstovi needs at
	/// least these 13 elements.
	/// </summary>
	private int[] brojkeZaTekstove = {31,32,33,1,2,3,0,26,27,28,29,34,68};

	/// <summary>
	/// This starts at 0 whatever language is saved, so the first Z press selects index 1,
	/// "Francuski".
	/// </summary>
	private int brojPom;
	
	private string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski",
		"Ceski","Koreanski","Madjarski","Rumunski"};
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			// The list wraps at both ends: Z at index 25 goes to 0, and X at 0 goes to 25.
			if(brojPom > ImenaLok.Length-1)
				brojPom = 0;
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			if(brojPom < 0)
				brojPom = ImenaLok.Length-1;
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik();

		}
	}
	void Start()
	{
		PromeniJezik();
	}
	
	public void PromeniJezik()
	{
		string pom = PlayerPrefs.GetString("jezik","Engleski");
		
		Debug.Log("Jezik je  " + pom);
		
		float brojkaPomocna = 1;
		Vector3 pomVektor = new Vector3(1,1,1);
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + pom);
		
		XmlDocument dok = new XmlDocument();
		
		dok.LoadXml(aset.ToString());
		
		// FirstChild is taken as the root, so the asset's first node must be the element whose
		// children hold the texts.
		XmlNode root = dok.FirstChild;
		
		// The font is set before the texts, and every mesh goes back to the normal font for any
		// language other than Thai.
		if(pom == "Tajlandski")
			PromeniFontZaTai();
		else if (pom != "Tajlandski")
			VartiObicanFont();
				
		for(int i=0;i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// Parsing with the invariant culture reads "0.8" the same way on every device locale,
			// giving a scale of (0.8, 0.8, 0.8).
			brojkaPomocna =  float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			pomVektor.x = brojkaPomocna;
			pomVektor.y = brojkaPomocna;
			pomVektor.z = brojkaPomocna;
			Tekstovi[i].transform.localScale = pomVektor;
		}
		
		// Arabic reshaping runs on the texts already assigned, so it has to come after the loop.
		if(pom == "Arapski")
			SrediArapskiObicni();

	}

	private void PromeniFontZaTai()
	{
		for(int i = 0 ; i< brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;

		}
	}

	private void VartiObicanFont()
	{
		for(int i = 0 ; i< brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void SrediArapskiObicni()
	{
		for(int i= 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
