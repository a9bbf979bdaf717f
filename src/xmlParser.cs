/*
 * Localizes the interface. PromeniJezik reads the language from the PlayerPrefs key jezik (default
 * Engleski) and loads the matching XML from Resources/Lokalizacija/Interfejs. It switches every
 * TextMesh to the Thai or the regular font, and fills each Tekstovi slot with text and a uniform
 * scale from a child node chosen through brojkeZaTekstove. Arabic text is then reshaped, and a
 * sibling xmlParserSubscribe is told to update. Other public methods read single strings or scales
 * on demand; the Z and X keys cycle languages.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class xmlParser : MonoBehaviour
{
    public Font ObicanFont; 
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    /// <summary>
    /// Needs at least as many elements as brojkeZaTekstove, since every loop indexes Tekstovi by
    /// positions in that table.
    /// </summary>
    public TextMesh[] Tekstovi;

    private TextAsset aset;

    /// <summary>
    /// Maps each Tekstovi slot to the position of the XML child node holding its text and scale;
    /// values repeat, so several slots show the same node's text.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 2,3,4,5,6,7,8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 29, 22, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 
    	35, 36, 37, 38,39, 20, 21, 40, 20, 21, 41, 42, 43, 44, 45, 46, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 
        58, 59, 60, 61, 62, 63, 64, 65, 65, 66, 66, 67, 67, 68, 68, 69, 70, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 167,
        81, 82, 83, 84, 84, 85, 86, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, 97, 98, 98, 98, 98, 98, 98, 98, 98, 98, 98, 
        99, 100, 100, 101, 101, 102, 102, 103, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 112, 113, 113, 65, 65, 66, 66, 
        114, 114, 115, 115, 116, 116, 116, 116, 116, 116, 116, 116, 116, 116, 117, 117, 118, 65, 65, 66, 66, 119, 119, 119, 119, 119, 119,
    	124, 124, 125, 99, 98, 140, 141,142,24,159,126,126,141,23,160,120,158,30,169,170,152,154,155,151,32,32,152,154,155,151,32,32,98,181,171,167,62,
	174,173,172,172,160,69,167,81,82,171,83,152,154,155,172,152,152,154,154,155,155,
172,172,175,175,182,20,21};
    /// <summary>
    /// Language names, used both as PlayerPrefs values and as resource file names; their order is
    /// the cycling order for Z and X.
    /// </summary>
    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski",
        	"Tajlandski", "Poljski", "Srpski","Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

    void Update()
    {
        // Z steps forward and X back through ImenaLok, wrapping at either end; for example, Z from
        // index 25 goes to 0. brojPom starts at 0 whatever language is stored, so the first Z
        // press picks index 1.
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }

    void OnEnable()
    {
        // Logs each slot whose table entry is 125 before the texts are refreshed.
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            if (brojkeZaTekstove[i] == 125)
            {
                Debug.Log("Broje je: " + i);
            }
        }
        PromeniJezik();
    }

    private int brojPom;

    public void PromeniJezik()
    {
        string trenutnijezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** "+ trenutnijezik);
        float place =1;
        Vector3 velicina = new Vector3(1, 1, 1);

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+trenutnijezik);
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        // With XmlResolver null, no external resources are fetched while parsing; the first child
        // node is treated as the container whose children are indexed by position.
        doc.LoadXml(aset.ToString());
        XmlNode elems = doc.FirstChild;

        // The font swap runs before the texts are set.
        if (trenutnijezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (trenutnijezik != "Tajlandski")
        {
            VartiObicanFont();
        }
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = elems.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute of each node holds its scale, parsed with the invariant culture
            // so a dot is the decimal separator on any device locale; "0.8" gives a localScale of
            // (0.8, 0.8, 0.8).
            place = float.Parse(elems.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            velicina.x = place;
            velicina.y = place;
            velicina.z = place;
            Tekstovi[i].transform.localScale = velicina;

        }
        // ArabicFixer runs after all texts are assigned and reshapes the TextMesh strings in
        // place.
        if (trenutnijezik == "Arapski")
        {
            SrediArapskiObicni();
        }

		// Expects an xmlParserSubscribe component on the same object; it is called after every
		// language change.
		gameObject.GetComponent<xmlParserSubscribe> ().PromeniJezikSubscribe ();
    }
    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
       
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

    /// <summary>
    /// Reloads and reparses the current interface XML on each call and returns the scale attribute
    /// of the node mapped from slot arg through brojkeZaTekstove.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float place=1;

        string trenutnijezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + trenutnijezik);
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(aset.ToString());
        XmlNode elems = doc.FirstChild;
        place = float.Parse(elems.ChildNodes[brojkeZaTekstove[arg]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
        string pom = elems.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + pom);
        return place;
    }

    /// <summary>
    /// Returns the text of child node arg from Lokalizacija/ImenaItema for the current language,
    /// reshaped when the language is Arapski; the file is loaded and parsed on every call.
    /// </summary>
    public string VratiMiTekst(int arg)
    {
        float place = 1;

        string trenutnijezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + trenutnijezik);
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(aset.ToString());
        XmlNode elems = doc.FirstChild;
        string pom = elems.ChildNodes[arg].InnerText;
        if (trenutnijezik == "Arapski")
        {
            pom = ArabicSupport.ArabicFixer.Fix(pom);
        }
        return pom;
    }

    /// <summary>
    /// Same lookup as VratiMiTekst, but in the interface file, indexing nodes directly rather than
    /// through brojkeZaTekstove.
    /// </summary>
    public string VratiMiTekst2(int arg)
    {
        string trenutnijezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + trenutnijezik);
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(aset.ToString());
        XmlNode elems = doc.FirstChild;
        string pom = elems.ChildNodes[arg].InnerText;
        if (trenutnijezik == "Arapski")
        {
            pom = ArabicSupport.ArabicFixer.Fix(pom);
        }
        return pom;
    }
}
