/*
 * Localises a fixed set of TextMesh labels from an XML file chosen by the saved language name. It
 * switches to a separate font and material for Thai and reshapes Arabic text. Start applies the
 * saved language, and the Z and X keys step forward and back through ImenaLok, save the choice and
 * apply it again.
 */
using UnityEngine;


using System.Xml;




public class XMLWatchOut : MonoBehaviour

{

	public Font ObicanFont;

	public Material ObicanFontMaterijal;

	public Font taiFont;

	public Material taiMaterijal;



	/// <summary>
	/// Child node indices in the XML root, matched by position to Tekstovi, which needs at least
	/// this many entries.
	/// </summary>
	int[] brojkeZaTekstove = { 0, 1, 2, 3, 16, 17,18,15,68};



	public TextMesh[] Tekstovi;



	TextAsset aset;





	/// <summary>
	/// Each name is also the file name under Resources/Lokalizacija/MiniIgrice and the value saved
	/// under jezik.
	/// </summary>
	string[] ImenaLok = {

		"Engleski","Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski",

		"Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski",

		"Koreanski","Madjarski","Rumunski"

	};



	// Update is called once per frame

	int brojPom;

	void Update()

	{

		if (Input.GetKeyUp(KeyCode.Z))

		{

			brojPom++;

			// Wraps around: stepping past the last of the 26 names returns to index 0, and
			// stepping below 0 goes to the last name.
			if(brojPom>ImenaLok.Length-1)

			{

				brojPom=0;

			}



			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);

			PromeniJezik();



		}else if (Input.GetKeyUp(KeyCode.X))

		{

			brojPom--;

			if(brojPom<0)

			{

				brojPom=ImenaLok.Length-1;

			}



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

		// Defaults to Engleski when nothing is saved.
		string ImeJezika = PlayerPrefs.GetString("jezik","Engleski");

		Debug.Log("Jezik je "+ImeJezika);

		float trenutnaD=1f;

		Vector3 vecTransf = new Vector3(1, 1, 1);





			aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+ImeJezika);



		XmlDocument doc = new XmlDocument ();

		doc.LoadXml (aset.ToString());

		// The file must start directly with the root element, since FirstChild is used as the node
		// whose children hold the strings.
		XmlNode svIvori = doc.FirstChild;





		// Font and material are set before the text, so every label uses the chosen script's font.
		if(ImeJezika=="Tajlandski")

		{

			PromeniFontZaTai();

		}else if (ImeJezika!="Tajlandski")

		{

			VartiObicanFont();

		}

		

		for (int i = 0; i < (brojkeZaTekstove.Length); i++)

		{

			Tekstovi[i].text=svIvori.ChildNodes[brojkeZaTekstove[i]].InnerText;

			// Each node's first attribute is a uniform scale parsed with the invariant culture, so
			// "0.8" reads the same on devices that use a decimal comma. For example, 0.8 gives a
			// localScale of (0.8, 0.8, 0.8).
			trenutnaD=float.Parse(svIvori.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

			vecTransf.x=trenutnaD;

			vecTransf.y=trenutnaD;

			vecTransf.z=trenutnaD;

			Tekstovi[i].transform.localScale=vecTransf;

		}



		// Arabic reshaping runs last because it rewrites the text already assigned.
		if(ImeJezika == "Arapski")

		{

			SrediArapskiObicni();

		}



	}











	void PromeniFontZaTai()

	{

		for (int i = 0; i < (brojkeZaTekstove.Length); i++)

		{

			Tekstovi[i].font=taiFont; // promeni font u Tai font

			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;

		}



	}





	void VartiObicanFont()

	{

		for (int i = 0; i < (brojkeZaTekstove.Length); i++)

		{

			Tekstovi[i].font=ObicanFont;

			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;



		}





	}



	void SrediArapskiObicni()

	{

		for (int i = 0; i < (brojkeZaTekstove.Length); i++)

		{

			Tekstovi[i].text=ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);

		}

	}



}
