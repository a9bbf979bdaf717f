/*
 * Drives the colouring-pages library through typed commands, then checks the painted texture and
 * the prefs and files the game leaves behind. Bojanke reaches the library with a first start and
 * then a later one that taps the living-room canvas, so every test begins there with the coins
 * that two starts leave. Piksel reads the live page texture, and Pen reads the colour a palette
 * slot holds. Aktivan treats an object that does not exist as inactive. Tests run one after
 * another, and each has a data folder of its own.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Colouring pages (scene 16): choose and unlock a page, paint it, undo and reset, save, finish and share, buy with coins, leave.</summary>
public class BojankeTests : Igranje
{
	/// <summary>From the living-room canvas into the library, then the commands.</summary>
	void Bojanke(params string[] komande)
	{
		// The first start only seeds state; the library is reached from the second start.
		Pokreni("wait 4");
		PonovoPokreni("wait 5", "tap Platno", "wait 3");
		Komande(komande);
	}

	/// <summary>
	/// Reads straight from the material's main texture, so asserts see what the painter wrote and
	/// not a saved copy; coordinates are texels of the page.
	/// </summary>
	static Color32 Piksel(int x, int y) { return ((Texture2D)Objekat("PaintPlane").GetComponent<MeshRenderer>().material.mainTexture).GetPixel(x, y); }

	static Color32 Pen(int i) { return Skripta<PaintScreen>().ReturnColor(i); }

	/// <summary>
	/// Looks the object up twice, and a missing object counts as inactive instead of throwing.
	/// </summary>
	static bool Aktivan(string ime) { return Objekat(ime) != null && Objekat(ime).activeInHierarchy; }

	[Fact]
	public void StraniceSeOtvarajuSaPlatnaIOtkljucavajuPoSvomPravilu()
	{
		// Pages 12 and 16 stay locked after a fresh install; tapping 16 opens the coin shop
		// instead of the page.
		Bojanke("tap PaintsBoxes12", "tap PaintsBoxes16");
		Assert.Equal("Bojanke", Engine.ImeScene);
		Assert.False(PlayerPrefs.HasKey("unlocked12"));
		Assert.False(PlayerPrefs.HasKey("unlocked16"));
		Assert.True(Aktivan("5ShopZaCoinsEkranMIniGames"));
		// Page 4 unlocks for coins: the 500 from the starts minus 100 leaves the 400 checked
		// below.
		Komande("key escape", "tap PaintsBoxes4", "wait 1");
		Assert.True(PlayerPrefs.HasKey("unlocked4"));
		Assert.Equal(400, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Aktivan("1PaintScreen"));
	}

	[Fact]
	public void OlovkaCetkaKanticaPatternVodenaBojaIStikerMenjajuStranicu()
	{
		// A single tap with no tool chosen fills with pen slot 6, the colour that every later
		// check of the centre texel compares with.
		Bojanke("tap PaintsBoxes0", "wait 1", "tap PaintPlaneCol", "wait 1");
		Assert.Equal(Pen(6), Piksel(512, 512));
		// The brush stroke runs across screen points 300 to 310 at height 600 and must land on
		// texel (464, 480).
		Komande("tap BrushButton", "tap Pen3", "press PaintPlaneCol", "move 300 600", "move 310 600", "release", "wait 1");
		Assert.Equal(Pen(3), Piksel(464, 480));
		// Watercolour spreads the same pen 3 but leaves the far corner (100, 100) in the earlier
		// fill.
		Komande("tap WatterColorButton", "press PaintPlaneCol", "move 420 700", "move 430 700", "release", "wait 1");
		Assert.Equal(Pen(3), Piksel(560, 560));
		Assert.Equal(Pen(6), Piksel(100, 100));
		Komande("tap PatternButton", "wait 0.1", "tap PaintPlaneCol", "wait 1");
		Assert.Equal(new Color32(192, 192, 192, 255), Piksel(512, 512));
		// Back saves the page with its sticker under ProgressSticker; the loaded PNG shows the
		// sticker's grey at (256, 256) and keeps the pattern colour near a corner.
		Komande("tap StickerButton", "tap Pen0", "tap BackButton", "wait 1");
		Texture2D sacuvana = new Texture2D(2, 2);
		sacuvana.LoadImage(File.ReadAllBytes(podaci + "/ProgressSticker/Photo0.png"));
		Assert.Equal(new Color32(128, 128, 128, 255), (Color32)sacuvana.GetPixel(256, 256));
		Assert.Equal(new Color32(192, 192, 192, 255), (Color32)sacuvana.GetPixel(10, 10));
	}

	[Fact]
	public void UndoIResetSaPitanjem()
	{
		// Undo after one fill brings the centre back to white.
		Bojanke("tap PaintsBoxes0", "wait 1", "tap PaintPlaneCol", "wait 1", "tap UndoButton", "wait 1");
		Assert.Equal(new Color32(255, 255, 255, 255), Piksel(512, 512));
		Komande("tap PaintPlaneCol", "wait 1", "tap ResetButton");
		Assert.True(Aktivan("AreYouSureDialog"));
		// No only closes the dialog, so the fill must survive it.
		Komande("tap NoButton", "wait 1");
		Assert.False(Aktivan("AreYouSureDialog"));
		Assert.Equal(Pen(6), Piksel(512, 512));
		Komande("tap ResetButton", "tap YesButton", "wait 1");
		Assert.Equal(new Color32(255, 255, 255, 255), Piksel(512, 512));
	}

	[Fact]
	public void NapredakSeCuvaIVracaKadSeStranicaOpetOtvori()
	{
		// Back writes both a progress image and a progres key, and reopening the page must restore
		// its fill.
		Bojanke("tap PaintsBoxes0", "wait 1", "tap PaintPlaneCol", "wait 1", "tap BackButton", "wait 1");
		Assert.True(Aktivan("0LibraryScreen"));
		Assert.True(File.Exists(podaci + "/Progress/Photo0.png"));
		Assert.True(PlayerPrefs.HasKey("progres0"));
		Komande("tap PaintsBoxes0", "wait 1");
		Assert.Equal(Pen(6), Piksel(512, 512));
	}

	[Fact]
	public void ZavrsenaSlikaSeDeliNaSveServise()
	{
		Bojanke();
		// Tells the game that all three apps are installed, so each share button sends its call.
		foreach (string app in new[] { "Facebook", "Twitter", "instagram" }) Skripta<Komunikacija>().PodesavamAkoImaInstalirane(app);
		Komande("tap PaintsBoxes0", "wait 1", "tap PaintPlaneCol", "wait 1", "tap ShareButton", "wait 1");
		string slika = podaci + "/Finished/Photo0.png";
		Assert.True(File.Exists(slika));
		Assert.True(PlayerPrefs.HasKey("finishedTex0"));
		Assert.True(Aktivan("2ShareScreen"));
		Komande("tap FaceShareButton", "tap TwitterShareButton", "tap InstagramButton", "tap SaveShareButton", "tap DefaultShareButton");
		// Each device call must carry the path of the finished image.
		foreach (string poziv in new[] { "ShareSlikeFB(", "ShareSlikeTW(", "ShareSlikeIN(", "OsveziGaleriju(", "DefaultShareSlike(" })
			Assert.Contains("[device] " + poziv + slika, Izlaz);
	}

	[Fact]
	public void PostaviKaoDekorVracaUDekorDnevneSobe()
	{
		// The decor button on page 14 leaves scene 16 for scene 1 and stores an image path under
		// PutanjaSlikeZaKonzolu that must exist on disk.
		Bojanke("tap PaintsBoxes14", "wait 1", "tap PaintPlaneCol", "wait 1", "tap ShareButton", "wait 1", "tap CeloDugmeButton", "wait 3");
		Assert.Equal(1, Engine.Scena);
		Assert.True(Aktivan("4.DecorDnevna2D"));
		Assert.True(File.Exists(PlayerPrefs.GetString("PutanjaSlikeZaKonzolu")));
	}

	[Fact]
	public void PaletaIPatternSeKupujuKoinimaAStikerBezDovoljnoKoinaNe()
	{
		// Four right arrows reach the palette page that holds pen 40; the first tap buys it and
		// the second picks it.
		Bojanke("tap PaintsBoxes0", "wait 1", "tap RightArrowButton", "tap RightArrowButton", "tap RightArrowButton", "tap RightArrowButton", "tap Pen40", "tap Pen40");
		Assert.True(PlayerPrefs.HasKey("PalletBPS4"));
		Assert.Equal(Pen(40), Skripta<PaintControlLogic>().fill_color);
		Komande("tap PatternButton", "tap RightArrowButton", "tap RightArrowButton", "tap Pen25");
		Assert.True(PlayerPrefs.HasKey("Pattern2"));
		// The palette and the pattern together take 299 of the 500 coins; the sticker on the third
		// page costs more than the 201 left, so nothing changes.
		Assert.Equal(201, PlayerPrefs.GetInt("brojKoina"));
		Komande("tap StickerButton", "tap RightArrowButton", "tap RightArrowButton", "tap RightArrowButton", "tap Pen21");
		Assert.False(PlayerPrefs.HasKey("Sticker3"));
		Assert.Equal(201, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void PunaIgraOtvaraPremiumStraniceIBojeBezKoinaANivoSamoSvojeStranice()
	{
		Bojanke();
		// With the full game, premium page 16 and palette pen 45 open without a purchase key and
		// without spending coins.
		Skripta<Komunikacija>().KupioInApp("FullGame");
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap PaintsBoxes16", "wait 1", "tap RightArrowButton", "tap RightArrowButton", "tap RightArrowButton", "tap RightArrowButton", "tap Pen45");
		Assert.True(PlayerPrefs.HasKey("unlocked16"));
		Assert.Equal(Pen(45), Skripta<PaintControlLogic>().fill_color);
		Assert.False(PlayerPrefs.HasKey("PalletBPS4"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));
		// Level 4 unlocks page 12 but not page 13, even with the full game.
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		Komande("tap BackButton", "wait 1", "tap PaintsBoxes13", "tap PaintsBoxes12", "wait 1");
		Assert.False(PlayerPrefs.HasKey("unlocked13"));
		Assert.True(PlayerPrefs.HasKey("unlocked12"));
	}

	[Fact]
	public void NazadIzBibliotekeVracaUSobe()
	{
		Bojanke("tap BackButton", "wait 3");
		Assert.Equal(1, Engine.Scena);
		Assert.True(Aktivan("0.DnevnaSoba2D"));
	}
}
