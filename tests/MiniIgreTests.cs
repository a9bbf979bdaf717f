using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Mini games: the music room, the list (built-in and downloaded), the mini-game scenes with their pause and end screens.</summary>
public class MiniIgreTests : Igranje
{
	/// <summary>Catch the Puppy played as a player does: when the falling puppy is over a tile of the other colour, a tap flips the floor.</summary>
	void Hvataj(float sekunde)
	{
		for (int i = 0; i < sekunde * 5; i++)
		{
			Transform drzac = Objekat("ActiveObjectsHolder").transform;
			if (drzac.childCount > 0)
			{
				Transform kuce = drzac.GetChild(0);
				ColorFieldPainting polje = Engine.SviObjekti().Select(o => o.GetComponent<ColorFieldPainting>()).Where(p => p != null).OrderBy(p => Mathf.Abs(p.transform.position.x - kuce.position.x)).First();
				if (polje.color != kuce.GetComponent<SpriteRenderer>().color) Komande("tap backMaterial");
			}
			Komande("wait 0.2");
		}
	}

	[Fact]
	public void SviranjeZiceIAkordiSvirajuKoiniRastu()
	{
		UDnevnuSobu();
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra9", "wait 1", "press Nota1", "move Nota2");
		Assert.True(Objekat("Note0").GetComponent<AudioSource>().isPlaying);
		Assert.True(Objekat("Note1").GetComponent<AudioSource>().isPlaying);
		Komande("release", "tap AccordEmDugme", "wait 1");
		Assert.True(Objekat("Note29").GetComponent<AudioSource>().isPlaying);
		Komande("wait 31", "tap CloseSviranjeDuggme", "wait 1", "tap xMiniDugme", "wait 3");
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		Assert.Equal(510, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void ListaUgradjeneISaServeraUmoranPasDobijaDijalog()
	{
		Pokreni("wait 4");
		Igra.Zavrsi();
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefs.Save();
		Igra.Pokreni(podaci);
		Komande("wait 5", "tap MiniGamesDugme", "wait 1");
		Assert.True(Objekat("Igra11").activeInHierarchy);
		Komande("tap Igra8", "wait 1");
		Assert.True(Objekat("2ToTiredDialog").activeInHierarchy);
		Assert.Equal(1, Engine.Scena);
		using (StandinServer s = new StandinServer(SlobodanPort()))
		{
			server = s.Adresa;
			UDnevnuSobu();
			Komande("tap MiniGamesDugme", "wait 1");
		}
		Assert.False(Objekat("sliderHolderOrig").activeInHierarchy);
		Assert.Contains("Ime: Catch the Puppy", Igra.Prikaz());
	}

	[Fact]
	public void SvakaIgraSeUcitavaIzlazKrozPauzuKrajIsplacujeDupleKoine()
	{
		UDnevnuSobu();
		Skripta<Komunikacija>().KupioInApp("DoubleCoins");
		Komande("tap MiniGamesDugme", "wait 1");
		int[] igre = { 1, 2, 3, 4, 5, 6, 7, 8, 10, 11 };
		int[] sceneIgara = { 4, 2, 9, 8, 5, 3, 7, 6, 14, 15 };
		for (int i = 0; i < igre.Length; i++)
		{
			Komande("tap Igra" + igre[i], "wait 2");
			Assert.Equal(sceneIgara[i], Engine.Scena);
			// The pause button is in each game's own controller (not in the project): the pause screen is opened as it would.
			Objekat("PauzaEkran").SetActive(true);
			Komande(igre[i] == 8 ? "tap QuitDugme" : "tap ExitDugme", "wait 3");
			Assert.Equal(1, Engine.Scena);
			Assert.True(Objekat("4MiniGamesEkran").activeInHierarchy);
		}
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap Igra11", "wait 3");
		Hvataj(15);
		Komande("wait 25", "tap NoDugme", "wait 5");
		int poeni = PlayerPrefs.GetInt("ScoreChicken");
		Assert.True(poeni > 0);
		Assert.Equal(koini + 2 * poeni, PlayerPrefs.GetInt("brojKoina"));
		Assert.Contains("CoinsScoreTXT: " + 2 * poeni, Igra.Prikaz());
		Komande("tap RestartDugme", "wait 1");
		Assert.Equal(15, Engine.Scena);
		Assert.False(Objekat("KrajEkran").activeInHierarchy);
	}

	[Fact]
	public void CatchThePuppyPauzaOziljavanjeVideomIKoini()
	{
		UDnevnuSobu();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra11", "wait 3");
		Assert.Equal(Color.blue, Skripta<MainController>().color2DownObjects[0].GetComponent<ColorFieldPainting>().color);
		Assert.Equal(new[] { 6, 6 }, Skripta<FallingControll>().levelSetup);
		Komande("tap PauseButton", "wait 1");
		Assert.True(Objekat("PauzaEkran").activeInHierarchy);
		Assert.False(Objekat("FallingControll").activeSelf);
		Komande("tap ResumeDugme1", "wait 4");
		Assert.True(Objekat("FallingControll").activeSelf);
		Hvataj(10);
		Komande("wait 25", "tap YesDugme", "wait 3");
		Assert.Contains("[device] PustiVideoReklame(minigames)", Izlaz);
		Assert.False(Objekat("3ReviveDialogChickenLevel").activeSelf);
		Assert.Equal(StateOfTheGame.Active, Skripta<MainController>().currentStateofGame);
		Komande("wait 30");
		int poeni = MainController.s_numberOfCaughtElements;
		Assert.True(Objekat("KrajEkran").activeInHierarchy);
		Assert.True(poeni > 0);
		Assert.Equal(poeni, PlayerPrefs.GetInt("ScoreChicken"));
		Assert.Equal(koini + poeni, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void CatchThePuppyBezOziljavanjaKadJeIgraKupljena()
	{
		Pokreni("wait 4");
		Skripta<Komunikacija>().KupioInApp("InAppFullGame");
		PonovoPokreni("wait 5", "tap MiniGamesDugme", "wait 1", "tap Igra11", "wait 30");
		Assert.True(Objekat("KrajEkran").activeInHierarchy);
		Assert.DoesNotContain("[device] PustiVideoReklame", Izlaz);
	}

	[Fact]
	public void ZmijaPauzaOziljavanjeIKrajSaRekordom()
	{
		UDnevnuSobu();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra8", "wait 2");
		// The snake game itself is not in the project: its calls to the screens are made as it would.
		KontrolaProtokaKrozEkraneZmija protok = Skripta<KontrolaProtokaKrozEkraneZmija>();
		protok.UpaliPauzaDijalog();
		Komande("wait 1");
		Assert.False(Objekat("ceoHUD").activeSelf);
		Komande("tap ResumeDugme1", "wait 1");
		Assert.False(Objekat("PauzaEkran").activeSelf);
		Assert.False(KontrolaDijalogaZmija.DijalogPrikazan);
		KomunikacijaZmija.trenutanSkor = 40;
		KomunikacijaZmija.brojKoina = 12;
		protok.UpaliReviveEkran();
		Komande("wait 1", "tap YesDugme", "wait 1");
		Assert.False(Objekat("ReviveEkran").activeSelf);
		Assert.True(Objekat("ceoHUD").activeSelf);
		protok.UpaliReviveEkran();
		Komande("wait 1", "tap NoDugme", "wait 1");
		Assert.Contains("brojOsvojenihCoina: 12", Igra.Prikaz());
		Assert.Contains("highscorePoena: 40", Igra.Prikaz());
		Assert.Equal(40, PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal(koini + 12, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void RedHandsIMajmuniPocetakPauzaIKraj()
	{
		UDnevnuSobu();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra10", "wait 2");
		Assert.True(Objekat("PocetniEkran").activeSelf);
		Komande("tap PlayDugme", "wait 1", "tap PauzaDugme", "wait 1");
		Assert.True(Objekat("PauzaEkran").activeSelf);
		Assert.False(Skripta<kontrolaZvukaRedHands>().sfxSounds[2].isPlaying);
		Komande("tap ResumeDugme1", "wait 1");
		Assert.True(Objekat("GameplayEkran").activeSelf);
		Assert.True(Skripta<kontrolaZvukaRedHands>().sfxSounds[2].isPlaying);
		// The hands game itself is not in the project: at its end it shows screen 4, as it would.
		Skripta<kontrolerEkrana>().UpaliEkran(4);
		Komande("wait 1");
		Assert.Contains("CoinsScoreTXT: 50", Igra.Prikaz());
		Assert.Equal(koini + 50, PlayerPrefs.GetInt("brojKoina"));
		Komande("tap QuitDugme", "wait 3", "tap Igra3", "wait 2");
		Assert.Equal(9, Engine.Scena);
		Objekat("PauzaEkran").SetActive(true);
		Komande("tap ResumeDugme", "wait 1");
		Assert.False(Objekat("PauzaEkran").activeSelf);
		Objekat("KrajEkran").SetActive(true);
		Komande("wait 1", "tap DoubleCoinsDugme", "wait 1");
		Assert.Contains("[device] BuyDoubleCoins", Izlaz);
		Assert.Equal(koini + 50, PlayerPrefs.GetInt("brojKoina"));
	}
}
