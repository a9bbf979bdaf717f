/*
 * Localizes the subscription screen. It reads the language under the PlayerPrefs key "jezik" and
 * loads the matching XML from Lokalizacija/Subscription. From it, it fills twelve TextMesh labels
 * with text and uniform scale, and sets the placeholder texts of the name and email input fields.
 * PromeniJezikSubscribe runs on every enable, and the Z and X keys step forward and backward
 * through ImenaLok with wraparound. The Thai font and material are swapped in without moving any
 * label, and Arabic reshaping is applied to the TextMesh labels only.
 */
using UnityEngine;
using System.Xml;
using System.Text;
using System.Globalization;

using ArabicSupport; // ovo je za Arapske
using UnityEngine.UI;

public class xmlParserSubscribe : MonoBehaviour 
{
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal; 

	public TextMesh[] Tekstovi;
	public InputField nameTXT;
	public InputField emailTXT;

	TextAsset aset;
	/// <summary>
	/// Indices into the root's child nodes, one per TextMesh; repeated indices 11 and 10 give two
	/// labels the same text, and Tekstovi needs at least 12 entries.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{9, 11, 11, 4, 12, 14, 6, 5, 15, 10, 10, 3};
	/*
     * 0 -> Email : 
     * 1 -> E 
     * 2 -> E
     * 3 -> Week with 70% basic makeup products
     * 4 -> week with discounts
     * 5 -> minitine
     * 6  -> Tap to subscribe
     * 7  ->OK
     * 8  -> Tap OK above to start this fun experience.
     * 9  -> We send discounts...
     * 10 -> Text tap OK
     * 11 ->  Gorna polje.
     * 
     */
	int brojPom = 0; 
	
	string[] ImenaLok = new string[26]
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
		"Norveski",  // 19
		"Svedski", // 20
		"Japanski", // 21
		"Ceski", // 22
		"Koreanski", // 23
		"Madjarski", // 24
		"Rumunski"  // 25 
	};
	
	
	
	void Update()
	{
	    if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			// Wraps from the last name (index 25) back to 0.
			if(brojPom>ImenaLok.Length-1)
			{
				brojPom=0;
			}
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezikSubscribe();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;

			// Wraps from 0 to the last name, 25.
			if(brojPom < 0)
			{
				brojPom = ImenaLok.Length - 1;
			}

			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezikSubscribe();
		}
	}
	
	
	
	void OnEnable()
	{
		PromeniJezikSubscribe();
	}
	
	
	
	public void PromeniJezikSubscribe()
	{
			string jezik=  PlayerPrefs.GetString("jezik","Engleski"); //Engleski je
			
			Debug.Log("*************************** Jezik je *************************** " +jezik );
			
	        float jacinaZaTekst=1;
		    Vector3 scaleObjekta= new Vector3(1f,1f,1f);
			aset=(TextAsset)Resources.Load ("Lokalizacija/Subscription/"+jezik) as TextAsset;
			
            XmlDocument doc = new XmlDocument();

			// A language with no file under this folder yields a null asset, and this call throws.
			doc.LoadXml(aset.ToString());
	
			XmlNode root = doc.FirstChild;

			
			if(jezik=="Tajlandski") 
			 {
			 	PromeniFontZaTai();
				
			 }
			else if(jezik!="Tajlandski") 
			 {
				VartiObicanFont();

			 }


			for(int i = 0;i<brojkeZaTekstove.Length;i++)
			{
				Tekstovi[i].text=root.ChildNodes[brojkeZaTekstove[i]].InnerText;
				// The first attribute of each node is a uniform scale factor, parsed with the
				// invariant culture.
				jacinaZaTekst=float.Parse( root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
				scaleObjekta.x=jacinaZaTekst;
				scaleObjekta.y=jacinaZaTekst;
				scaleObjekta.z=jacinaZaTekst;
				Tekstovi[i].transform.localScale=scaleObjekta;
			}

			//Namestam Name polje i Email Polje
			nameTXT.placeholder.GetComponent<Text>().text = root.ChildNodes[1].InnerText; 
			// The placeholders read fixed nodes 1 and 2 and are not passed through
			// ArabicFixer.Fix.
			emailTXT.placeholder.GetComponent<Text>().text = root.ChildNodes[2].InnerText;

			if(jezik == "Arapski") { SrediArapskiObicni(); }
			
			
	}

	private void PromeniFontZaTai()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}

	}
	private void VartiObicanFont()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void SrediArapskiObicni()
	{
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{
				// Only the TextMesh labels are reshaped here, not the input field placeholders.
				Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
