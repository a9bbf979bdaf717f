/*
 * Builds the main rooms scene in one pass: two cameras, a 3-D root and an off-side HUD, the pet
 * with its animation table, the room, full-screen and dialog objects laid out by the Sobe, Ekrani
 * and Dijalozi tables, the shared room HUD, energy, level and text objects, and then Duzine
 * counts. Glavna then packs the objects that later parts need into a GlavnaScena and passes it to
 * the area parts in a fixed order. Each table's row index is the index the matching controller
 * array uses, so inserting or reordering a row shifts every later index.
 */
using System;
using UnityEngine;
using static Graditelj;

/// <summary>What the main rooms scene is made of, handed to the parts that each area of the game adds.</summary>
public sealed class GlavnaScena
{
	/// <summary>
	/// The scene index that Glavna was called with, so a part can tell the small-pet scene from the
	/// big-pet one.
	/// </summary>
	public int indeks;
	public GameObject hud, sve3D, zajednicko;
	/// <summary>
	/// These are the same array instances that the controllers hold, so a part that replaces an
	/// element also changes what the controller sees.
	/// </summary>
	public GameObject[] sobe2D, sobe3D, ekrani, dijalozi;
	public KontrolaProtokaKrozEkrane protok;
	public KontrolaEnergija energija;
	public LevelKontroler level;
	public KontrolaAnimacija ljubimac;
}

/// <summary>The main rooms scene: 1 with the small pet, 18 with the big one.</summary>
public static partial class Scene
{
	// The parts of the main scene that each area of the game adds (pet care, levels, economy, settings,
	// photos, mini games, colouring).
	static partial void GlavnaNega(GlavnaScena g);
	static partial void GlavnaNivoi(GlavnaScena g);
	static partial void GlavnaEkonomija(GlavnaScena g);
	static partial void GlavnaPodesavanja(GlavnaScena g);
	static partial void GlavnaSlike(GlavnaScena g);
	static partial void GlavnaMiniIgre(GlavnaScena g);
	/// <summary>
	/// Because these are void partial methods, a part that has no body anywhere compiles to no call
	/// at all in Glavna.
	/// </summary>
	static partial void GlavnaBojanke(GlavnaScena g);

	/// <summary>Rooms by the index KontrolaProtokaKrozEkrane gives them (2-D part, its script).</summary>
	static readonly (string ime, Type skripta)[] Sobe =
	{
		("0.DnevnaSoba2D", typeof(DnevnaSoba)), ("1.KuhinjaSoba2D", typeof(KuhinjaSoba)), ("2.KupatiloSoba2D", typeof(KupatiloSoba)),
		("3SobaSpavaca2d", typeof(SpavacaSoba)), ("4.DecorDnevna2D", typeof(DecorDnevnaSoba)), ("5.DecorKuhinja2D", typeof(DecorKuhinjaSoba)),
		("6.DecorKupatilo2D", typeof(DecorKupatiloSoba)), ("7.DecorSpavaca2D", typeof(DecorSpavacaSoba)), ("8.DressUp2D", typeof(DressUpSoba)),
		("9.Sviranje2D", typeof(SviranjeSoba)), ("10.Soba2D", null), ("11.Soba2D", null), ("12.SlikanjeKamerom2D", typeof(SlikanjeSaKameru)),
		("13.Soba2D", null), ("14.Teretana2D", typeof(TeretanaSoba)),
	};

	/// <summary>KontrolaFullScreenEkrana.ekraniFullScreen, by index.</summary>
	static readonly (string ime, Type skripta)[] Ekrani =
	{
		("0SettingsEkran", typeof(SettingsEkran)), ("1HowToEkran", typeof(HowToEkran)), ("2LevelUpEkran", typeof(LevelUpEkran)),
		("3LevelInfoEkran", typeof(LevelInfoEkran)), ("4MiniGamesEkran", typeof(MiniGamesEkran)), ("5LegalEkran", typeof(LegalAndSuppport)),
		("6ShopZaCoinsEkran", typeof(ShopZaCoinsEkran)), ("7ShareEkran", typeof(ShareSlikeEkran)), ("8JezikEkran", typeof(JezikEkran)),
		("9FrizideEkran", typeof(Frizider7Potions)), ("10PrivacyEkran", typeof(PrivacyEkran)), ("11CreditsEkran", typeof(CreditsEkran)),
		("12LevelUpNoviEkran", null), ("13LoadGameEkran", typeof(LoadGameEkran)), ("14SaveGameEkran", typeof(SaveGameEkran)),
		("15BuyFullGameEkran", typeof(BuyFullGameEkran)), ("16SavePandsEkran", typeof(SavePandsEkran)), ("17LevelUpRasteEkran", null),
		("18SpecialOfferEkran", typeof(SpecialOfferDijalog)), ("19SubscribeEkran", typeof(EmailSubscription)),
	};

	/// <summary>KontrolaDijaloga.dijaloziSvi, by index.</summary>
	static readonly (string ime, Type skripta)[] Dijalozi =
	{
		("0Rate1Dialog", typeof(Rate1Dijalog)), ("1Rate2Dialog", typeof(Rate2Dijalog)), ("2ToTiredDialog", typeof(ToTiredDijalog)),
		("3NotEnoughCoinsDialog", typeof(NotEnoughCoinsDijalog)), ("4LockedUntilDialog", typeof(LockedUntilDijalog)),
		("5WatchVideoDialog", typeof(WatchVideoForCoins)), ("6RewardDialog", typeof(RewardDijalog)), ("7Dialog", null),
		("8VolumeDialog", typeof(VolumeAndoridDijalog)), ("9MikrofonDialog", null), ("10TryTheseDialog", typeof(TryTheseDijalog)),
		("11RewardGamesDialog", typeof(RewardGlavnaDijalog)), ("12Dialog", null), ("13Dialog", null),
		("14ErrorSavingDialog", typeof(ErrorSavingGame)), ("15CheckInternetDialog", typeof(CheckInternetConncetion)),
		("16SuccessfulSaveDialog", typeof(SuccsefulSave)), ("17NotifikacijeDialog", null), ("18BolestanDialog", typeof(BolestanDijalog)),
		("19PosleVezbanjaDialog", typeof(PosleVezbanjaDijalog)), ("20PreVezbanjaDialog", typeof(PreVezbanjaDijalog)),
		("21PosleKupovineDialog", typeof(PosleKupovineDIjalog)), ("22SubscribeDialog", typeof(SubscribeDijalog)),
		("23QuitDialog", typeof(QuitDijalog)), ("24UpdateDialog", typeof(SoftwareCheck)),
	};

	/// <summary>
	/// The HUD's kameraZaDodir must be set before Niz runs, and every controller array must exist
	/// before GlavnaScena is filled, so these steps can't be freely reordered.
	/// </summary>
	static void Glavna(int indeks)
	{
		Kamera("Main Camera", true);
		// The HUD and its camera sit off to the side at x=100, where the living room's strokes are measured.
		Kamera("HudKamera", false).transform.position = new Vector3(100, 0, -10);

		GameObject sve3D = O("Sve3D");
		// When a command names an object, Naciljaj climbs its parents until one has a
		// kameraZaDodir, so every room under Sve3D is aimed at through Main Camera.
		sve3D.kameraZaDodir = "Main Camera";
		GameObject hud = O("HUD");
		hud.kameraZaDodir = "HudKamera";
		hud.transform.position = new Vector3(100, 0, 0);

		KontrolaEkrana3D ekrani3D = O("KontrolaEkrana3D", typeof(KontrolaEkrana3D)).GetComponent<KontrolaEkrana3D>();
		ekrani3D.sve3D = sve3D;
		// The pet stays on when a screen or the bathroom scenes hide the rooms' 3-D part.
		ekrani3D.TriDModel = O("KontrolaAnimacija", typeof(KontrolaAnimacija), typeof(PodesiAvataraKadRaste));
		// The pet is not a child of Sve3D, so it needs its own kameraZaDodir to be aimed at
		// through Main Camera.
		ekrani3D.TriDModel.kameraZaDodir = "Main Camera";
		// The pet's animations by the number the animator plays, each clip 3 s long; the idles leave taps free.
		KontrolaAnimacija ljubimac = ekrani3D.TriDModel.GetComponent<KontrolaAnimacija>();
		ljubimac.niz_animacija = new KontrolaAnimacija.Animacija[78];
		// Only 0, 34, 48 and 18 through 28 leave taps free, which is 14 of the 78 clips; for
		// example, 20 and 34 don't block and 30 does.
		for (int i = 0; i < 78; i++)
			ljubimac.niz_animacija[i] = new KontrolaAnimacija.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = 3,
				blokirajKlik = i != 0 && i != 34 && i != 48 && (i < 18 || i > 28) };
		ljubimac.avatarAnimatorKuce = O("avatarAnimatorKuce", ljubimac.gameObject).AddComponent<Animator>();
		ekrani3D.sobe3D = new GameObject[Sobe.Length];
		KontrolaEkranaHUD ekraniHUD = O("KontrolaEkranaHUD", typeof(KontrolaEkranaHUD)).GetComponent<KontrolaEkranaHUD>();
		ekraniHUD.sobe2D = new GameObject[Sobe.Length];
		for (int i = 0; i < Sobe.Length; i++)
		{
			// Both Replace calls are needed because one name ends in lower case: "3SobaSpavaca2d"
			// becomes "3SobaSpavaca3d", and "0.DnevnaSoba2D" becomes "0.DnevnaSoba3D".
			ekrani3D.sobe3D[i] = O(Sobe[i].ime.Replace("2D", "3D").Replace("2d", "3d"), sve3D);
			// Rows with no script still get a plain object, so both arrays keep one slot per row
			// and the indexes of the 2-D and 3-D parts stay equal.
			ekraniHUD.sobe2D[i] = Sobe[i].skripta == null ? O(Sobe[i].ime, hud) : O(Sobe[i].ime, hud, Sobe[i].skripta);
			ekrani3D.sobe3D[i].SetActive(false);
			ekraniHUD.sobe2D[i].SetActive(false);
		}

		KontrolaFullScreenEkrana ekrani = O("KontrolaFullScreenEkrana", typeof(KontrolaFullScreenEkrana)).GetComponent<KontrolaFullScreenEkrana>();
		// Niz copies the HUD's kameraZaDodir as each entry's pozadinaZaDodir, which is why hud is
		// set up first.
		ekrani.ekraniFullScreen = Niz(hud, Ekrani);
		KontrolaDijaloga dijalozi = O("KontrolaDijaloga", typeof(KontrolaDijaloga)).GetComponent<KontrolaDijaloga>();
		dijalozi.dijaloziSvi = Niz(hud, Dijalozi);
		dijalozi.sve3D = sve3D;

		// The HUD that every room shares: the room buttons with their need meters, and the common buttons.
		GameObject zajednicko = O("ZajednickoZaSobe", hud);
		O("CoinsKontroler", zajednicko, typeof(CoinsKontroler));
		// The order living room, kitchen, bathroom and bedroom is kept in the energija fields and
		// in dugmiciEnergija below.
		DugmeSoba[] sobeDugmad = new DugmeSoba[4];
		string[] imenaDugmica = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
		for (int i = 0; i < 4; i++) sobeDugmad[i] = O(imenaDugmica[i], zajednicko, typeof(DugmeSoba)).GetComponent<DugmeSoba>();
		Deca(zajednicko, "SettingsDugme", "LevelDugme", "CoinsHolderDugme", "ScreenshotDugme", "MiniGamesDugme", "DressUpDugme", "DecorDugme",
			"FreeShopDugme", "BuyShopDugme", "WatchVideosDugme", "RecordVideosDugme", "SlikajSeDugme");
		GameObject kpe = O("KontrolaProtokaKrozEkrane", hud, typeof(KontrolaProtokaKrozEkrane));
		KontrolaProtokaKrozEkrane protok = kpe.GetComponent<KontrolaProtokaKrozEkrane>();
		protok.ZajednickoZaSobe = zajednicko;
		protok.podesiDugmiceDnevna = O("podesiDugmiceDnevna", kpe, typeof(DugmiciSredina)).GetComponent<DugmiciSredina>();
		protok.podesiDugmiceDnevna.dugmiciEnergija = Array.ConvertAll(sobeDugmad, d => d.transform);

		KontrolaEnergija energija = O("KontrolaEnergija", hud, typeof(KontrolaEnergija)).GetComponent<KontrolaEnergija>();
		energija.dnevnaDugme = sobeDugmad[0]; energija.kuhinjaDugme = sobeDugmad[1]; energija.kupatiloDugme = sobeDugmad[2]; energija.spavacaDugme = sobeDugmad[3];
		O("KontrolaBubbles", hud, typeof(KontrolaBubbles));
		O("KontrolaZvuka", typeof(KontrolaZvuka));
		LevelKontroler level = O("LevelKontroler", hud, typeof(LevelKontroler)).GetComponent<LevelKontroler>();
		// One item for each level up to maksimalniLevel; item i gets level i+1, texts 3i to 3i+2
		// and icons modulo 19, so for i=7 the texts are 21, 22 and 23 and the icons 2, 3 and 4.
		level.nizItema = new LevelKontroler.LevelItem[LevelKontroler.maksimalniLevel];
		for (int i = 0; i < level.nizItema.Length; i++)
			level.nizItema[i] = new LevelKontroler.LevelItem { level = i + 1, brNovcica = 100, rbTekst1 = 3 * i, rbTekst2 = 3 * i + 1, rbTekst3 = 3 * i + 2,
				icon1 = (LevelKontroler.Ikonica)(3 * i % 19), icon2 = (LevelKontroler.Ikonica)((3 * i + 1) % 19), icon3 = (LevelKontroler.Ikonica)((3 * i + 2) % 19) };
		GameObject xml = O("xmlParser", hud, typeof(xmlParser), typeof(xmlParserSubscribe));
		// The subscribe screen's texts and fields, which xmlParserSubscribe (beside xmlParser) translates.
		xmlParserSubscribe prevodPrijave = xml.GetComponent<xmlParserSubscribe>();
		// Row 19 of Ekrani is the subscribe screen, and the translator and the screen get the same
		// field objects.
		EmailSubscription prijava = ekrani.ekraniFullScreen[19].GetComponent<EmailSubscription>();
		prevodPrijave.nameTXT = prijava.nameField = Polje("nameField", ekrani.ekraniFullScreen[19]);
		prevodPrijave.emailTXT = prijava.emailField = Polje("emailField", ekrani.ekraniFullScreen[19]);
		prevodPrijave.Tekstovi = new TextMesh[12];
		for (int i = 0; i < 12; i++) prevodPrijave.Tekstovi[i] = O("Tekst" + i, ekrani.ekraniFullScreen[19]).AddComponent<TextMesh>();
		GameObject tekstovi = O("Tekstovi", xml);
		// The holder is switched off before its 245 texts are added, so they exist only for
		// xmlParser to fill and don't show as objects in the scene.
		tekstovi.SetActive(false);
		xml.GetComponent<xmlParser>().Tekstovi = new TextMesh[245];
		for (int i = 0; i < 245; i++) xml.GetComponent<xmlParser>().Tekstovi[i] = O("Tekst" + i, tekstovi).AddComponent<TextMesh>();
		O("PozicijePandePoSobama", typeof(PozicijePandePoSobama));
		O("SaveGame", typeof(SaveGame));
		// Each Duzine entry pairs a type and field name with a count, which is the form the area
		// parts and the colouring scene use as well.
		Duzine["KontrolaBubbles.bubbles"] = 11;
		Duzine["CoinsKontroler.brojCoinaTextovi"] = 1;
		Duzine["KontrolaZvuka.Zvuci"] = 97;
		// What the rooms and the pet can show, one object per choice of the decor and dress-up screens.
		// (The games consoles and the pet's hats are set by pet care, where the rooms reach them.)
		foreach (var (polje, n) in new[] { ("konzoleVezbanjeDnevna", 4), ("dodaciZaZidove", 10), ("frizideri", 4), ("prozori", 4),
			("bojeOgledala", 4), ("Lampe", 4), ("Kreveti", 4), ("naocareObjekti", 14), ("kapeObjekti", 18), ("odelaObjekti", 13) })
			Duzine["PozicijePandePoSobamaTut." + polje] = n;
		// PodesiAvataraKadRaste sits on the pet object, and its glasses and outfit counts of 14
		// and 13 match the PozicijePandePoSobamaTut entries above.
		foreach (var (polje, n) in new[] { ("naocareObjekti", 14), ("odelaObjekti", 13), ("Outfiti", 22), ("bradeBrkoviObjekti", 15) })
			Duzine["PodesiAvataraKadRaste." + polje] = n;
		// The count of 19 matches the modulo 19 used for the level item icons above.
		foreach (string ikonice in new[] { "IkoniceLevelUp1", "IkoniceLevelUp2", "IkoniceLevelUp3", "IkoniceInfo1", "IkoniceInfo2", "IkoniceInfo3", "IkoniceLevelUpRaste1", "IkoniceLevelUpRaste2", "IkoniceLevelUpRaste3" })
			Duzine["LevelKontroler." + ikonice] = 19;

		// The holder keeps references, so the parts work on the live objects and controllers built
		// above.
		GlavnaScena g = new GlavnaScena { indeks = indeks, hud = hud, sve3D = sve3D, zajednicko = zajednicko, sobe2D = ekraniHUD.sobe2D, sobe3D = ekrani3D.sobe3D,
			ekrani = ekrani.ekraniFullScreen, dijalozi = dijalozi.dijaloziSvi, protok = protok, energija = energija, level = level, ljubimac = ljubimac };
		// The parts run in this order, so each one can find what the earlier parts added.
		GlavnaNega(g);
		GlavnaNivoi(g);
		GlavnaEkonomija(g);
		GlavnaPodesavanja(g);
		GlavnaSlike(g);
		GlavnaMiniIgre(g);
		GlavnaBojanke(g);
	}

	/// <summary>
	/// Makes one child of roditelj per table row, in row order, so the array index is the row
	/// index; rows with a null script get a plain object.
	/// </summary>
	static GameObject[] Niz(GameObject roditelj, (string ime, Type skripta)[] opis)
	{
		GameObject[] niz = new GameObject[opis.Length];
		for (int i = 0; i < opis.Length; i++)
		{
			niz[i] = opis[i].skripta == null ? O(opis[i].ime, roditelj) : O(opis[i].ime, roditelj, opis[i].skripta);
			// This copies the parent's value at the time of the call; a parent that has no
			// kameraZaDodir yet passes that empty value on.
			niz[i].pozadinaZaDodir = roditelj.kameraZaDodir;
			niz[i].SetActive(false);
		}
		return niz;
	}
}
