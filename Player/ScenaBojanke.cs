using System;
using UnityEngine;
using static Graditelj;

/// <summary>Scene 16, the colouring pages: library, paint, share, shop and room-decor screens, their dialogs and the page the main camera paints.</summary>
public static partial class Scene
{
	static partial void Bojanke()
	{
		// The main camera paints the page into a render texture; the HUD camera, off to the side, sees the screens.
		Camera glavna = Camera.main;
		glavna.backgroundColor = Color.white;
		glavna.cullingMask = 1;
		Kamera("HudKamera", false).transform.position = new Vector3(100, 0, -10);
		GameObject hud = O("HUD");
		hud.kameraZaDodir = "HudKamera";
		hud.transform.position = new Vector3(100, 0, 0);
		RenderTexture rt = new RenderTexture(1024, 1024, 24);
		Sabloni();

		GameObject com = O("CommunicationColoringPages", typeof(CommunicationColoringPages));
		com.GetComponent<CommunicationColoringPages>().loader = LoaderScene("Loader", com, PozicijePandePoSobama.indeksGlavneSceneMali);
		O("Sounds", typeof(SoundControl));
		Duzine["SoundControlChicken.sfxSounds"] = 12;

		// The page: what the main camera sees (over the pattern and the last baked copy), the plane that a tap on it hits, and what gets painted over it.
		GameObject ravan = O("Plane");
		GameObject stranica = O("PaintPlane", ravan, typeof(MeshRenderer)), stranica2 = O("PaintPlane2", ravan, typeof(MeshRenderer));
		stranica.transform.localScale = stranica2.transform.localScale = new Vector3(10, 10, 1);
		stranica2.transform.localPosition = new Vector3(0, 0, 0.02f);
		stranica.GetComponent<MeshRenderer>().material.mainTexture = new Texture2D(2, 2);
		stranica2.GetComponent<MeshRenderer>().material.mainTexture = new Texture2D(2, 2);
		O("PaintPlaneCol", ravan).kameraZaDodir = glavna.name;
		GameObject cetkice = O("BrushContainer", ravan), stikeri = O("StickerContainer", ravan), patern = O("PatternObject", ravan, typeof(SpriteRenderer));
		cetkice.transform.localPosition = new Vector3(0, 0, -0.02f);
		stikeri.transform.localPosition = new Vector3(0, 0, -0.03f);
		patern.transform.localPosition = new Vector3(0, 0, 0.01f);
		PaintControlLogic boji = O("PaintControl", typeof(PaintControlLogic)).GetComponent<PaintControlLogic>();
		boji.plane = ravan.transform;
		boji.paintPlane = stranica;
		boji.paintPlane2 = stranica2;
		boji.brushContainer = cetkice;
		boji.StickerContainer = stikeri;
		boji.patternObject = patern;
		boji.rt = rt;
		boji.whiteColor = new Color32(255, 255, 255, 255);

		// Screens by the index ScreensControl gives them: 0 library, 1 paint, 2 share, 4 subscribe, 5 shop, 6 the room-decor animation.
		ScreensControl sc = O("Screens", hud, typeof(ScreensControl)).GetComponent<ScreensControl>();
		sc.bigRT = rt;
		sc.mainCam = glavna;
		sc.screens = new GameObject[7];
		Type[] skripte = { typeof(LibraryScreen), typeof(PaintScreen), typeof(ShareScreen), null, null, typeof(ShopZaCoinsEkranMIniGames), typeof(ZaRoomDecorEkran) };
		for (int i = 0; i < 7; i++)
		{
			sc.screens[i] = skripte[i] == null ? O(i + "Screen", sc.gameObject) : O(i + skripte[i].Name, sc.gameObject, skripte[i]);
			sc.screens[i].SetActive(false);
		}

		GameObject biblioteka = sc.screens[0];
		LibraryScreen ls = biblioteka.GetComponent<LibraryScreen>();
		Deca(biblioteka, "BackButton");
		sc.coinsNum = new[] { O("CoinsHolderDugme", biblioteka).AddComponent<TextMesh>() };
		ls.sliderHolder = O("SliderHolder", biblioteka).transform;
		ls.boxElement = new GameObject[CommunicationColoringPages.numOfImages];
		ls.Slike = new LibraryScreen.PodesavanjeSlika[ls.boxElement.Length];
		for (int i = 0; i < ls.boxElement.Length; i++)
		{
			// Pages 0-3, 14 and 15 are free, 4-9 cost coins, 10-13 open at a level, 16-19 come with the full game.
			ls.Slike[i] = new LibraryScreen.PodesavanjeSlika { kljuc = i >= 16 ? LibraryScreen.KljuceviSlike.premium : i >= 10 && i < 14 ? LibraryScreen.KljuceviSlike.otkljucavaSe : LibraryScreen.KljuceviSlike.obicna,
				cenaSlike = i >= 4 && i < 10 ? 100 : 0, otkljucavaNaNivou = i - 8 };
			GameObject kutija = ls.boxElement[i] = O("PaintsBoxes" + i, ls.sliderHolder.gameObject);
			for (int j = 0; j < 8; j++) O("Deo" + j, kutija);
			O("Cena", kutija.transform.GetChild(6).gameObject).AddComponent<TextMesh>();
			O("Senka", kutija.transform.GetChild(6).gameObject).AddComponent<TextMesh>();
		}
		ls.rectScroll = O("Scroll", biblioteka).AddComponent<UnityEngine.UI.ScrollRect>();
		ls.rectScroll.content = O("Content", ls.rectScroll.gameObject).AddComponent<RectTransform>();
		Duzine["LibraryScreen.PaintMat"] = ls.boxElement.Length;

		// The paint screen: tool buttons, and the pens, brushes, sprays, patterns and stickers, each tapped as Pen<n>.
		GameObject slikanje = sc.screens[1];
		PaintScreen ps = slikanje.GetComponent<PaintScreen>();
		Deca(slikanje, "BackButton", "MusicButton", "SettingsButton", "LeftArrowButton", "RightArrowButton", "UndoButton", "ResetButton", "BucketButton",
			"BrushButton", "EraseButton", "ShareButton", "PatternButton", "WatterColorButton", "StickerButton");
		ps.HolderOlovke = O("HolderOlovke", slikanje);
		ps.HolderCetke = O("HolderCetke", slikanje);
		ps.HolderSprej = O("HolderSprej", slikanje);
		ps.HolderPattern = O("HolderPattern", slikanje);
		ps.HolderSticker = O("HolderSticker", slikanje);
		ps.pens = Olovke(ps.HolderOlovke, 100);
		ps.cetke = Olovke(ps.HolderCetke, 100);
		ps.sprejevi = Olovke(ps.HolderSprej, 100);
		ps.patterns = Olovke(ps.HolderPattern, 30);
		ps.stickers = Olovke(ps.HolderSticker, 28);
		ps.penColors = new Color32[100];
		for (int i = 0; i < 100; i++) ps.penColors[i] = new Color32((byte)(255 - 2 * i), (byte)(i * 53 % 256), (byte)(i * 97 % 256), 255);
		ps.nav = new GameObject[10];
		for (int i = 0; i < 10; i++) { ps.nav[i] = O("Nav" + i, slikanje); Deca(ps.nav[i], "Prazna", "Puna"); }
		ps.spritePattern = patern.GetComponent<SpriteRenderer>();
		ps.StickerContainer = stikeri;
		foreach (var (polje, n) in new[] { ("palletPen", 10), ("palletCetke", 10), ("sprejPallet", 10), ("patternPallet", 3), ("stickerPallet", 4), ("katanaciBucket", 6),
			("katanaciSpray", 6), ("katanaciPen", 6), ("katanaciPatterns", 2), ("katanaciStikeri", 3), ("paletaCetkiCeneTXT", 1), ("paletaPatternCeneTXT", 1), ("stickerCeneTXT", 1), ("musicOnOff", 2) })
			Duzine["PaintScreen." + polje] = n;

		GameObject deljenje = sc.screens[2];
		Deca(deljenje, "BackButton", "HomeButton", "VKShareButton", "NextButton", "SetAsRoomDecorButton");
		deljenje.GetComponent<ShareScreen>().Buttons = Array.ConvertAll(new[] { "SaveShareButton", "FaceShareButton", "TwitterShareButton", "InstagramButton", "DefaultShareButton" }, ime => O(ime, deljenje).transform);
		Deca(sc.screens[6], "CeloDugmeButton", "tapToContinue");
		Duzine["ShopZaCoinsEkranMIniGames.Dugmici"] = Duzine["ShopZaCoinsEkranMIniGames.PozicijeDugmica"] = 18;
		Duzine["ShopZaCoinsEkranMIniGames.ceneInapovaTXT"] = 5;

		// Dialogs: 0 are you sure (reset), 1 low memory.
		DialogsControl dc = O("DialogsControl", hud, typeof(DialogsControl)).GetComponent<DialogsControl>();
		dc.dialogs = new[] { O("AreYouSureDialog", hud, typeof(AreYouSureDialog)), O("LowMemoDialog", hud, typeof(LowMemoDialog)) };
		Deca(dc.dialogs[0], "YesButton", "NoButton", "CloseButton");
		Deca(dc.dialogs[1], "OkButton", "CloseButton");
		dc.dialogs[0].GetComponent<AreYouSureDialog>().mainCam = glavna.gameObject;
		foreach (GameObject d in dc.dialogs) d.SetActive(false);
	}

	/// <summary>A palette of n items named Pen0.., each with the picture holder whose four children the paint screen colours and orders.</summary>
	static GameObject[] Olovke(GameObject roditelj, int n)
	{
		GameObject[] niz = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			niz[i] = O("Pen" + i, roditelj);
			Deca(O("Slika", niz[i]), "Boja", "Izabrana", "Senka", "Okvir");
		}
		return niz;
	}

	/// <summary>The prefabs the paint screen loads: the brush dabs (a white round sprite to tint; the watercolour one has two) and the sticker shell.</summary>
	static void Sabloni()
	{
		if (Resources.Load<GameObject>("ResourcesColoring/Sticker") != null) return;
		Texture2D krug = new Texture2D(32, 32) { name = "Krug" };
		for (int y = 0; y < 32; y++)
			for (int x = 0; x < 32; x++)
				if ((x - 15.5f) * (x - 15.5f) + (y - 15.5f) * (y - 15.5f) <= 256) krug.SetPixel(x, y, Color.white);
		for (int k = 0; k < 2; k++)
		{
			GameObject cetka = O(k == 0 ? "Krug" : "Krug1");
			for (int j = 0; j <= k; j++) O("Mrlja" + j, cetka).AddComponent<SpriteRenderer>().sprite = Sprite.Create(krug, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f));
			Engine.NapraviSablon("ResourcesColoring/Brushes/" + cetka.name, cetka);
		}
		GameObject stiker = O("Sticker");
		O("Slika", stiker, typeof(SpriteRenderer)).layer = 9;
		Deca(O("Dugmici", stiker), "CloseButton", "RotScaleButton");
		Engine.NapraviSablon("ResourcesColoring/Sticker", stiker);
	}
}
