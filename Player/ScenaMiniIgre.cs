/*
 * Builds the root objects of the mini-game scenes that Izgradi sends to MiniIgra (2-9, 14 and 15)
 * and connects their scripts to one another. MiniIgra chooses one builder per scene: the snake
 * (6), RedHands (14) and CatchThePuppy (15) each have their own, and the rest share
 * ZajednickeMiniIgre with a few extras chosen by index. Every builder takes a fresh loader from
 * Loader, gives it to its pause and end screens, and makes those screens inactive only after their
 * fields are set. Izgradi clears Duzine before each build and calls Popuni afterwards, so the
 * Duzine entries set here apply to the current scene only.
 */
using System.Collections.Generic;
using UnityEngine;
using static Graditelj;

/// <summary>
/// The mini-game scenes 2-9, 14 and 15 with the scripts of the game that live there. The games whose own
/// controller is not in the project hold their pause and end screens, which that controller would open.
/// </summary>
public static partial class Scene
{
	/// <summary>
	/// Izgradi has already added the Main Camera for these scenes. Any index not named here goes to
	/// the common builder, which in practice means scenes 2-5 and 7-9.
	/// </summary>
	static partial void MiniIgra(int indeks)
	{
		switch (indeks)
		{
			case 6: Zmija(); break;
			case 14: RedHands(); break;
			case 15: CatchThePuppy(); break;
			default: ZajednickeMiniIgre(indeks); break;
		}
	}

	/// <summary>The loader back to the main rooms, through the loader scene 12.</summary>
	static GameObject Loader()
	{
		// Each builder calls this once and passes the same loader to all its screens, so every way
		// out of a scene uses one object.
		GameObject loader = O("Loader", typeof(LoaderMiniIgre));
		// 12 is MedjuScena in Scene.Imena.
		loader.GetComponent<LoaderMiniIgre>().sceneForLoad = 12;
		loader.SetActive(false);
		return loader;
	}

	/// <summary>Scenes 2-5, 7-9: the common pause menu and end screen, and the scripts of each game.</summary>
	static void ZajednickeMiniIgre(int indeks)
	{
		// Only the pause script reads hud here, and scene 4 also passes it as the HUD argument for
		// BrojPobeda.
		GameObject hud = O("HUD");
		GameObject loader = Loader();
		PauseScript pauza = O("PauzaEkran", typeof(PauseScript)).GetComponent<PauseScript>();
		Deca(pauza.gameObject, "ResumeDugme", "ResumeDugme1", "RestartDugme", "ExitDugme", "HowToDugme");
		pauza.HUD = hud;
		pauza.loader = loader;
		pauza.gameObject.SetActive(false);
		KrajIgrice kraj = O("KrajEkran", typeof(KrajIgrice)).GetComponent<KrajIgrice>();
		Deca(kraj.gameObject, "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.loader = loader;
		kraj.gameObject.SetActive(false);
		// Scene 2 gets a second end screen of its own, SmashKrajEkran, in addition to the common
		// KrajEkran.
		if (indeks == 2) O("SmashKrajEkran", typeof(SmashKrajEkranDoubleCoins)).SetActive(false);
		// Scene 4: the loop runs for i = 0 to 9, giving the names Pobeda0 through Pobeda9, and
		// passes BrojPobeda with the HUD as the second argument each time.
		if (indeks == 4) for (int i = 0; i < 10; i++) O("Pobeda" + i, O("BrojPobeda", hud, typeof(BrojPobeda)));
		if (indeks == 7)
		{
			O("XMLWatchOut", typeof(XMLWatchOut));
			// These counts stand only until the next Izgradi call, which clears Duzine.
			Duzine["XMLWatchOut.Tekstovi"] = 9;
		}
		if (indeks == 8) { O("Prepreka", typeof(Impact)); O("Prolaz", typeof(CollTrigger)); O("kobe", typeof(ZavrshioSkok)); }
		if (indeks == 9)
		{
			O("xmlParser", typeof(xmlParserMajmuni));
			O("MajmunDole", typeof(kretanjeMajmunaDole));
			O("MajmunGore", typeof(kretanjeMajmunaGore));
			Duzine["xmlParserMajmuni.Tekstovi"] = 13;
		}
	}

	/// <summary>Scene 6: the snake on its grid and its flow; screens 0 revive and 1 end, dialog 0 pause.</summary>
	static void Zmija()
	{
		Kamera("HudKamera", false);
		GameObject loader = Loader();
		KontrolaProtokaKrozEkraneZmija protok = O("KontrolaProtokaKrozEkraneZmija", typeof(KontrolaProtokaKrozEkraneZmija)).GetComponent<KontrolaProtokaKrozEkraneZmija>();
		protok.loader = loader;
		protok.ceoHUD = O("ceoHUD");
		protok.kontroleSve = O("kontroleSve");
		O("PauzaDugme", protok.kontroleSve);
		O("KomunikacijaZmija", typeof(KomunikacijaZmija));
		O("ZvuciSveZmija", typeof(SoundControlChicken));
		Duzine["SoundControlChicken.sfxSounds"] = 4;
		Duzine["KontrolaProtokaKrozEkraneZmija.teme"] = 1;
		KontrolaEkranaZmija ekrani = O("KontrolaEkranaZmija", typeof(KontrolaEkranaZmija)).GetComponent<KontrolaEkranaZmija>();
		GameObject revive = O("ReviveEkran", ekrani.gameObject, typeof(ReviveEkran));
		Deca(revive, "YesDugme", "NoDugme");
		revive.GetComponent<ReviveEkran>().ceoHUD = protok.ceoHUD;
		GameObject kraj = O("KrajEkran", ekrani.gameObject, typeof(KrajIgrice));
		Deca(kraj, "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.GetComponent<KrajIgrice>().loader = loader;
		// A single TextMesh fills both fields, so the end screen and the flow script share one
		// coin text.
		kraj.GetComponent<KrajIgrice>().brojKoina = protok.brojOsvojenihCoina = O("brojOsvojenihCoina", kraj).AddComponent<TextMesh>();
		protok.brojOsvojenihPoena = O("brojOsvojenihPoena", kraj).AddComponent<TextMesh>();
		protok.highscorePoena = O("highscorePoena", kraj).AddComponent<TextMesh>();
		// The order of this array matters: swapping the two entries would open the end screen
		// where the revive screen is asked for, and the reverse.
		ekrani.ekrani = new[] { revive, kraj };
		KontrolaDijalogaZmija dijalozi = O("KontrolaDijalogaZmija", typeof(KontrolaDijalogaZmija)).GetComponent<KontrolaDijalogaZmija>();
		GameObject pauza = O("PauzaEkran", dijalozi.gameObject, typeof(PauzaEkran));
		Deca(pauza, "ResumeDugme1", "QuitDugme", "RestartDugme");
		pauza.GetComponent<PauzaEkran>().loader = loader;
		pauza.GetComponent<PauzaEkran>().ceoHUD = protok.ceoHUD;
		dijalozi.dijaloziSvi = new[] { pauza };
		// The three screens are hidden only after their children and fields are set. The pause
		// screen is the only entry of dijaloziSvi, at index 0.
		foreach (GameObject go in new[] { revive, kraj, pauza }) go.SetActive(false);
		// The snake's head, body part and food are plain objects that it moves on its grid.
		O("KontrolaMatriceExpert", typeof(KontrolaMatriceExpert)).GetComponent<KontrolaMatriceExpert>().tekstSkora = O("tekstSkora", protok.ceoHUD).AddComponent<TextMesh>();
	}

	/// <summary>Scene 14: screens 0 backdrop, 1 play, 2 pause, 3 start, 4 end.</summary>
	static void RedHands()
	{
		Kamera("HudKamera", false);
		GameObject loader = Loader();
		O("SVIZVUCIRedHads", typeof(kontrolaZvukaRedHands));
		Duzine["SoundControlChicken.sfxSounds"] = 3;
		O("kontrolaRuku", typeof(kontrolaRuku));
		kontrolerEkrana k = O("kontrolerEkrana", typeof(kontrolerEkrana)).GetComponent<kontrolerEkrana>();
		GameObject igra = O("GameplayEkran", k.gameObject, typeof(gameplayEkran));
		O("PauzaDugme", igra);
		GameObject pauza = O("PauzaEkran", k.gameObject, typeof(pauseEkran));
		Deca(pauza, "RestartDugme", "ExitDugme", "ResumeDugme1");
		pauza.GetComponent<pauseEkran>().loader = loader;
		GameObject pocetni = O("PocetniEkran", k.gameObject, typeof(PocetniEkran));
		O("PlayDugme", pocetni);
		GameObject kraj = O("KrajEkran", k.gameObject, typeof(KrajEkranRedHands));
		Deca(kraj, "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.GetComponent<KrajEkranRedHands>().loader = loader;
		// Pozadina goes first, so each screen's position in the array matches the index the
		// controller uses for it.
		k.ekrani = new[] { O("Pozadina", k.gameObject), igra, pauza, pocetni, kraj };
		// Starting the loop at 1 keeps the backdrop at index 0 active, while the play, pause,
		// start and end screens start hidden.
		for (int i = 1; i < 5; i++) k.ekrani[i].SetActive(false);
	}

	/// <summary>Scene 15: the floor of 12 tiles a colour, six pools of falling objects, 40 levels for the endless mode.</summary>
	static void CatchThePuppy()
	{
		Kamera("HudKamera", false);
		GameObject loader = Loader();
		O("xmlParser", typeof(xmlParserCatchTheChicken));
		Duzine["xmlParserCatchTheChicken.Tekstovi"] = 13;
		O("GeneralPreferences", typeof(GeneralPreferences), typeof(PermanentStuff));
		O("Zvuci", typeof(SoundControlChicken));
		Duzine["SoundControlChicken.sfxSounds"] = 12;
		GameObject hud = O("HUD");
		O("PauseButton", hud, typeof(AlingmentScript));
		SpriteRenderer pozadina = O("backMaterial", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		MainController m = O("MainController", typeof(MainController)).GetComponent<MainController>();
		m.hud = hud;
		m.testRevive = false;
		m.levels = new List<LevelConfiguration>();
		// The tiles are built in pairs, so color1DownObjects[i] and color2DownObjects[i] share an
		// index. ActiveObjectsHolder reads these arrays through its main field to find, by x, the
		// nearest tile of each colour.
		m.color1DownObjects = new Transform[12];
		m.color2DownObjects = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			m.color1DownObjects[i] = O("Boja1Polje" + i, typeof(ColorFieldPainting)).transform;
			m.color2DownObjects[i] = O("Boja2Polje" + i, typeof(ColorFieldPainting)).transform;
		}
		DropObjectsPool[] bazeni = new DropObjectsPool[6];
		for (int i = 0; i < 6; i++)
		{
			// The name follows the index: i % 3 + 1 gives the size and i / 3 + 1 the colour. So i
			// = 0 is size1Color1Pool, i = 4 is size2Color2Pool and i = 5 is size3Color2Pool, the
			// same order as the field assignments below.
			bazeni[i] = O("size" + (i % 3 + 1) + "Color" + (i / 3 + 1) + "Pool", typeof(DropObjectsPool)).GetComponent<DropObjectsPool>();
			O("Kuce", bazeni[i].gameObject).SetActive(false);
		}
		m.size1Color1Pool = bazeni[0]; m.size2Color1Pool = bazeni[1]; m.size3Color1Pool = bazeni[2];
		m.size1Color2Pool = bazeni[3]; m.size2Color2Pool = bazeni[4]; m.size3Color2Pool = bazeni[5];
		// PreviewDesign receives the same tile arrays and pool objects as MainController, so both
		// scripts work on one set of objects.
		PreviewDesign p = O("PreviewDesign", typeof(PreviewDesign)).GetComponent<PreviewDesign>();
		p.backMaterial = pozadina;
		p.color1DownObjects = m.color1DownObjects; p.color2DownObjects = m.color2DownObjects;
		p.size1Color1Pool = bazeni[0]; p.size2Color1Pool = bazeni[1]; p.size3Color1Pool = bazeni[2];
		p.size1Color2Pool = bazeni[3]; p.size2Color2Pool = bazeni[4]; p.size3Color2Pool = bazeni[5];
		m.fallControll = O("FallingControll", typeof(FallingControll)).GetComponent<FallingControll>();
		m.fallControll.transform.position = new Vector3(0, 4, 0);
		m.fallControll.gameObject.SetActive(false);
		O("ActiveObjectsHolder", typeof(ActiveObjectsHolder));
		// Each split divides the 12 tiles: 6+6, 4+4+4 and 3+3+3+3 all add up to 12.
		int[][] grupe = { new[] { 6, 6 }, new[] { 4, 4, 4 }, new[] { 3, 3, 3, 3 } };
		for (int i = 0; i < 40; i++)
		{
			// Levels cycle through the splits by i % 3. Level 0 gets {6, 6}, level 1 {4, 4, 4},
			// level 2 {3, 3, 3, 3}, level 3 {6, 6} again, and so on up to level 39, which gets {6,
			// 6}.
			int[] g = grupe[i % 3];
			// ConvertAll produces one y of -3 per group, so levelConfigYpositions always has the
			// same length as levelConfig.
			m.levels.Add(new LevelConfiguration { levelConfig = g, levelConfigYpositions = System.Array.ConvertAll(g, x => -3f), firstColor = Color.red, secondColor = Color.blue,
				startingSpeed = 50, speedStep = 1, difficulty = 1, background = TypeOfBackground.EndlessTheme });
		}
		m.waveObject = O("waveObject", m.gameObject);
		O("WaveTekst", m.waveObject).AddComponent<TextMesh>();
		m.waveObject.SetActive(false);
		m.countingGame = O("countingGame", typeof(AutoTurnOff));
		m.countingGame.SetActive(false);
		O("Poeni", typeof(TextLayerChicken), typeof(TextLayer));

		// GameplayDialogsControl.dialogs: 3 revive, 9 end of the endless game (the common end screen), 10 pause.
		GameplayDialogsControl d = O("GameplayDialogsControl", typeof(GameplayDialogsControl)).GetComponent<GameplayDialogsControl>();
		// Eleven slots fill every index from 0 to 10. Slots other than 3, 9 and 10 keep
		// placeholder objects named by their index, such as 0Dialog.
		d.dialogs = new GameObject[11];
		for (int i = 0; i < 11; i++) d.dialogs[i] = O(i + "Dialog", d.gameObject);
		d.dialogs[3] = O("3ReviveDialogChickenLevel", d.gameObject, typeof(ReviveDialogChicken));
		Deca(d.dialogs[3], "YesDugme", "NoDugme");
		d.dialogs[9] = O("KrajEkran", d.gameObject, typeof(KrajIgrice));
		Deca(d.dialogs[9], "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		d.dialogs[9].GetComponent<KrajIgrice>().loader = loader;
		// One TextMesh serves as both the end screen's coin text and MainController.CoinsScoreTXT.
		d.dialogs[9].GetComponent<KrajIgrice>().brojKoina = m.CoinsScoreTXT = O("CoinsScoreTXT", d.dialogs[9]).AddComponent<TextMesh>();
		m.lastScoreTXT = O("lastScoreTXT", d.dialogs[9]).AddComponent<TextMesh>();
		m.highScoreTXT = O("highScoreTXT", d.dialogs[9]).AddComponent<TextMesh>();
		d.dialogs[10] = O("PauzaEkran", d.gameObject, typeof(PauseDialog));
		Deca(d.dialogs[10], "ResumeDugme1", "RestartDugme", "ExitDugme");
		d.dialogs[10].GetComponent<PauseDialog>().loaderZaGameplay = loader;
		// This loop runs over the array after the three replacements, so the revive, end and pause
		// dialogs start hidden together with the placeholders.
		foreach (GameObject go in d.dialogs) go.SetActive(false);
	}
}
