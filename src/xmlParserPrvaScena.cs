/*
 * Loads translated strings for a fixed set of TextMesh labels from an XML resource named after the
 * language saved under the PlayerPrefs key "jezik", defaulting to "Engleski". PromeniJezik runs on
 * every enable and whenever the Z key cycles to the next name in ImenaLok. It picks the regular
 * font or the Thai font, writes each label's text and uniform scale from the mapped XML node, and
 * then reshapes text for Arabic. BioTaiJezik tracks whether the labels are currently shifted down
 * for the Thai font, so the shift is applied and undone only once.
 */
using UnityEngine;
using System.Xml;
using System.Text;
using System.Globalization;

using ArabicSupport; // ovo je za Arapske

public class xmlParserPrvaScena : MonoBehaviour 
{

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal; 
	

	public TextMesh[] Tekstovi;
	TextAsset aset;
	
	/// <summary>
	/// Each entry is an index into the root's child nodes for the TextMesh at the same position, so
	/// Tekstovi needs at least 6 entries.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{121, 122, 54, 123, 114, 34};
	/*
		121 : Select option
		122 : Hair
		54  : Play Mini game
		123 : Ropa
		114 : Perfume
		34  : Beginning
     */
	
	int brojPom = 0;
	bool BioTaiJezik = false; 
	
	
	 string[] ImenaLok = new string[20]
	{
		"Engleski",  // 0
		"Francuski", // 1
		"Spanski", // 2
		"Ruski", // 3
		"Portugalski", // 4
		"Nemacki", // 5
		"Arapski", // 6
		"Holandski", // 7
		"Turski", // 8
		"Danski", // 9
		"Italijanski", // 10
		"Vijetnamski",  // 11
		"Malezijski", // 12
		"Indonezanski", // 13
		"Tajlandski", // 14
		"Poljski", // 15
		"Srpski", // 16
		"Hrvatski", // 17
		"Kineski", // 18
		"Norveski" // 19 
	};
	
	
	
	void Update()
	{
	    if(Input.GetKeyUp(KeyCode.Z))
		{
			// brojPom starts at 0 whatever language is stored, so the first Z press always selects
			// index 1.
			brojPom++;
			if(brojPom>ImenaLok.Length-1)
			{
				brojPom=0;
			}
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik();
		}
	}
	
	
	
	void OnEnable()
	{
		PromeniJezik();
	}
	
	
	 /// <summary>
	 /// Loads the mini-game file for the current language and logs every root child's inner text,
	 /// one per line.
	 /// </summary>
	 void StampajTekst()
	{
		string jezik=  PlayerPrefs.GetString("jezik","Engleski"); //Engleski je
		
		float jacinaZaTekst=1;
		
		Vector3 scaleObjekta= new Vector3(1f,1f,1f);
		aset=(TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+jezik) as TextAsset;
		
        XmlDocument doc = new XmlDocument();

		// If no asset exists under that name, Resources.Load returns null and this call throws.
		doc.LoadXml(aset.ToString());
		
		// FirstChild is used as the root, so the file must begin with its root element; comment
		// nodes under it also count toward the indices.
		XmlNode root = doc.FirstChild;

		string pomString = string.Empty; // Ovde cu da ucitavam celo xml kao string o kom mogu da izvrsavam sve ostalo nad njim.

		for(int i = 0; i < root.ChildNodes.Count; i++)
		{
			
			pomString=pomString+root.ChildNodes[i].InnerText+"\n" ;
		}

		Debug.Log(pomString);
	}

	
	
	public void PromeniJezik()
	{
			string jezik=  PlayerPrefs.GetString("jezik","Engleski"); //Engleski je
			
			Debug.Log("*************************** Jezik je *************************** " +jezik  );
			
			
			float jacinaZaTekst=1;
		
			Vector3 scaleObjekta= new Vector3(1f,1f,1f);
			aset=(TextAsset)Resources.Load ("Lokalizacija/Interfejs/"+jezik) as TextAsset;
			
            XmlDocument doc = new XmlDocument();

			doc.LoadXml(aset.ToString());
	
			XmlNode root = doc.FirstChild;

			// Fonts are swapped before the texts are written, and the Arabic fix runs after, since
			// it rewrites the text already assigned.
			if(jezik=="Tajlandski") 
			{
				PromeniFontZaTai();
				BioTaiJezik = true;
				
			}
			else if(jezik!="Tajlandski") 
			{
				VartiObicanFont();

			}


			for(int i = 0;i<brojkeZaTekstove.Length;i++)
			{
				Tekstovi[i].text=root.ChildNodes[brojkeZaTekstove[i]].InnerText;
				// The first attribute of each node holds a uniform scale factor, and float.Parse
				// reads it with the invariant culture's decimal separator.
				jacinaZaTekst=float.Parse( root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
				scaleObjekta.x=jacinaZaTekst;
				scaleObjekta.y=jacinaZaTekst;
				scaleObjekta.z=jacinaZaTekst;
				Tekstovi[i].transform.localScale=scaleObjekta;
			}

			if(jezik == "Arapski") { SrediArapskiObicni(); }
			
			
	}

	private void PromeniFontZaTai()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
			if(!BioTaiJezik)
			{
				// Moves down 0.5 world units only when coming from a non-Thai language;
				// PromeniJezik then sets BioTaiJezik so repeated Thai loads do not stack the
				// shift.
				Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - 0.5f, Tekstovi[i].transform.position.z); 
			}
		}

	}
	private void VartiObicanFont()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

			if(BioTaiJezik)
			{
				// Reverses the Thai shift once, then clears the flag.
				Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + 0.5f, Tekstovi[i].transform.position.z); 
			}
		}

		if(BioTaiJezik)
		{
			BioTaiJezik = false;
		}
	}

	private void SrediArapskiObicni()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
				// Rewrites each label's assigned text in place with ArabicFixer.Fix.
				Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	
	}

	
}
