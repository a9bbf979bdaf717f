using UnityEngine;

/// <summary>
/// Dress-up screen. Categories in tab order: 0 hats, 1 glasses, 2 beards and moustaches,
/// 3 costumes, 4 skins, 5 outfits, 6 eyes. An element can be worn when it is bought (its Kupljene
/// key) or the level has reached its unlock level. Hats, skins and outfits take a colour from the
/// wheel. PodesiAvataraKadRaste puts the look on the avatar from the same keys and tables.
/// </summary>
public class DressUpSoba : BiranjeElemenata
{
	/// <summary>
	/// Set when the full-game screen is opened from here, so closing it comes back here.
	/// </summary>
	public static bool buyFullGameIzDressUp;

	/// <summary>
	/// Costumes that bring an extra piece (Zeus beard, cowboy hat, sailor hat, pirate glasses,
	/// diver goggles).
	/// </summary>
	public static int indeksZaKaubojKostim = 1, indeksZaZevsKostim = 3, indeksZaMornarKostim = 6, indeksZaPiratKostim = 7, indeksZaRonilacKostim = 9;

	/// <summary>
	/// Tints; colour 0 (white) leaves the texture as it is.
	/// </summary>
	static Color[] boje = new Color[] { new Color(1f, 1f, 1f), new Color(1f, 0.4f, 0.4f), new Color(1f, 0.7f, 0.3f), new Color(1f, 1f, 0.4f),
		new Color(0.5f, 1f, 0.5f), new Color(0.4f, 0.9f, 1f), new Color(0.5f, 0.6f, 1f), new Color(0.9f, 0.5f, 1f) };
	public static Color[] bojeZaBojenjeKapa = boje, bojeZaBojenjeSkinaModela = boje, bojeZaBojenjeOutfita = boje;

	/// <summary>
	/// Unlock level of each element; 0 = only with the full game, which writes its Kupljene key.
	/// </summary>
	public static int[] OdelaLeveli = new int[] { 2, 0, 4, 0, 6, 8, 10, 12, 0, 14, 16, 18, 20, 22, 24, 0 };
	public static int[] OutfitiLeveli = new int[] { 1, 1, 2, 3, 4, 0, 5, 6, 0, 7, 8, 0, 9, 0, 10, 11, 12, 13, 0, 14, 15, 16 };
	public static int[][] leveli = new int[][] {
		new int[] { 1, 1, 0, 2, 3, 4, 5, 6, 7, 8, 0, 9, 10, 11, 0, 12, 13, 0 },
		new int[] { 1, 2, 3, 0, 4, 5, 6, 7, 0, 8, 9, 10, 11, 0 },
		new int[] { 1, 2, 3, 4, 0, 5, 6, 7, 0, 8, 9, 0, 10, 11, 0 },
		OdelaLeveli,
		new int[] { 1, 3, 5, 7, 9, 11 },
		OutfitiLeveli,
		new int[] { 1, 2, 4, 6, 8, 10 } };

	public static string[] kljucevi = new string[] { "kojeKape", "KojeNaocare", "kojeBradeBrkovi", "kojeOdelo", "kojiSkin", "kojiOutfit", "kojeOko" };
	public static string[] kljuceviKupljen = new string[] { "KapeKupljene", "NaocareKupljene", "BradeBrkoviKupljene", "OdeloKupljeno", null, "OutfitiKupljene", null };
	static string[] kljuceviNovo = new string[] { "KapeNove", "NaocareNove", "BradeBrkoviNove", "OdelaNovi", null, "OutfitiNove", null };
	public static string[] kljuceviBoja = new string[] { "BojaKapeModela", null, null, null, "BojaSkinaModela", "BojaOutfitaModela", null };

	/// <summary>
	/// Dresses the avatar from the keys in its OnEnable.
	/// </summary>
	public PodesiAvataraKadRaste avatar;
	public KontrolaAnimacija animacije;

	protected override string[] Kljucevi { get { return kljucevi; } }

	public static bool DaLiSeBojiElement(int kategorija, int element)
	{
		return element >= 0 && kljuceviBoja[kategorija] != null;
	}

	/// <summary>
	/// The worn element of the open category; skin and eyes always have one, the others -1 for none.
	/// </summary>
	int Izabran()
	{
		return PlayerPrefs.GetInt(kljucevi[kategorija], kategorija == 4 || kategorija == 6 ? 0 : -1);
	}

	protected override Color[] Paleta()
	{
		if (!DaLiSeBojiElement(kategorija, Izabran()))
			return null;
		return kategorija == 0 ? bojeZaBojenjeKapa : kategorija == 4 ? bojeZaBojenjeSkinaModela : bojeZaBojenjeOutfita;
	}

	protected override string KljucBoje()
	{
		return kljuceviBoja[kategorija] + Izabran();
	}

	protected override void IzabranElement(int element)
	{
		int level = leveli[kategorija][element];
		bool kupljen = kljuceviKupljen[kategorija] != null && PlayerPrefs.HasKey(kljuceviKupljen[kategorija] + element);
		if (!kupljen && level == 0)
		{
			buyFullGameIzDressUp = true;
			kontrolaProtoka.UpaliBuyFullGame();
			return;
		}
		if (!kupljen && LevelKontroler.level < level)
		{
			kontrolaProtoka.UpaliLockedUntilLevelDijalog();
			return;
		}

		if (kljuceviNovo[kategorija] != null)
			PlayerPrefs.DeleteKey(kljuceviNovo[kategorija] + element);
		// A second tap on the worn piece takes it off.
		if (element == Izabran() && kategorija != 4 && kategorija != 6)
			element = -1;
		PlayerPrefs.SetInt(kljucevi[kategorija], element);
		// A costume is worn alone, so any other piece takes the costume off.
		if (kategorija != 3 && kategorija != 4 && kategorija != 6)
			PlayerPrefs.SetInt("kojeOdelo", -1);
		Promenjeno();
		PodesiBoje();
	}

	protected override void Promenjeno()
	{
		KontrolaAnimacija.PromenioOutfit = true;
		avatar.SendMessage("OnEnable");
		animacije.MenjaStajling();
	}
}
