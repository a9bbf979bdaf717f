/*
 * Plays the mini games the way a user would, through commands, and checks scene changes, pause and
 * end screens, revive by video and the coins paid. Hvataj and Pojedi are small players. At each
 * step they read live positions from the scene and send taps or swipes until a goal is reached or
 * a step limit runs out. Engine.Scena gives the scene, where 1 is the main rooms. Coin checks
 * compare the saved brojKoina with its value taken before the game starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Mini games: the music room, the list (built-in and downloaded), the mini-game scenes with their pause and end screens.</summary>
public class MiniIgreTests : Igranje
{
	/// <summary>Catch the Puppy played as a player does: when the falling puppy is over a tile of the other colour, a tap flips the floor.</summary>
	void Hvataj(float sekunde)
	{
		// Five steps per second, each waiting 0.2 s, so 15 seconds give 75 checks.
		for (int i = 0; i < sekunde * 5; i++)
		{
			// Only the first falling puppy is followed; with none falling, the step just waits.
			Transform drzac = Objekat("ActiveObjectsHolder").transform;
			if (drzac.childCount > 0)
			{
				Transform kuce = drzac.GetChild(0);
				// The tile whose x is nearest the puppy is the one it will land on.
				ColorFieldPainting polje = Engine.SviObjekti().Select(o => o.GetComponent<ColorFieldPainting>()).Where(p => p != null).OrderBy(p => Mathf.Abs(p.transform.position.x - kuce.position.x)).First();
				// A tap on the back material flips the floor, so it is tapped only when the
				// colours differ.
				if (polje.color != kuce.GetComponent<SpriteRenderer>().color) Komande("tap backMaterial");
			}
			Komande("wait 0.2");
		}
	}

	[Fact]
	public void SviranjeZiceIAkordiSvirajuKoiniRastu()
	{
		UDnevnuSobu();
		// Pressing note 1 and dragging onto note 2 plays both strings.
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra9", "wait 1", "press Nota1", "move Nota2");
		Assert.True(Objekat("Note0").GetComponent<AudioSource>().isPlaying);
		Assert.True(Objekat("Note1").GetComponent<AudioSource>().isPlaying);
		Komande("release", "tap AccordEmDugme", "wait 1");
		Assert.True(Objekat("Note29").GetComponent<AudioSource>().isPlaying);
		// Playing for 31 s pays 10 coins, seen after leaving: 500 becomes 510.
		Komande("wait 31", "tap CloseSviranjeDuggme", "wait 1", "tap xMiniDugme", "wait 3");
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		Assert.Equal(510, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void ListaUgradjeneISaServeraUmoranPasDobijaDijalog()
	{
		Pokreni("wait 4");
		Igra.Zavrsi();
		// A low sleep energy stored before the next start makes game 8 refuse with the tired
		// dialog and stay in scene 1.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefs.Save();
		Igra.Pokreni(podaci);
		Komande("wait 5", "tap MiniGamesDugme", "wait 1");
		Assert.True(Objekat("Igra11").activeInHierarchy);
		Komande("tap Igra8", "wait 1");
		Assert.True(Objekat("2ToTiredDialog").activeInHierarchy);
		Assert.Equal(1, Engine.Scena);
		// With the server up, the list adds its games and drops the built-in slider.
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
		// Game numbers in the list, paired by index with the scene each one loads.
		int[] igre = { 1, 2, 3, 4, 5, 6, 7, 8, 10, 11 };
		int[] sceneIgara = { 4, 2, 9, 8, 5, 3, 7, 6, 14, 15 };
		for (int i = 0; i < igre.Length; i++)
		{
			Komande("tap Igra" + igre[i], "wait 2");
			Assert.Equal(sceneIgara[i], Engine.Scena);
			// The pause button is in each game's own controller (only the snake's is in the project; its own test pauses it): the pause screen is opened as it would.
			Objekat("PauzaEkran").SetActive(true);
			// Game 8, the snake, has Quit on its pause screen; the others have Exit.
			Komande(igre[i] == 8 ? "tap QuitDugme" : "tap ExitDugme", "wait 3");
			Assert.Equal(1, Engine.Scena);
			Assert.True(Objekat("4MiniGamesEkran").activeInHierarchy);
		}
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap Igra11", "wait 3");
		// Plays for 15 s and waits out the round; No declines the revive and ends it.
		Hvataj(15);
		Komande("wait 25", "tap NoDugme", "wait 5");
		int poeni = PlayerPrefs.GetInt("ScoreChicken");
		Assert.True(poeni > 0);
		// Double coins pays twice the score, so 12 caught gives 24.
		Assert.Equal(koini + 2 * poeni, PlayerPrefs.GetInt("brojKoina"));
		Assert.Contains("CoinsScoreTXT: " + 2 * poeni, Igra.Prikaz());
		Komande("tap RestartDugme", "wait 1");
		// Restart reloads scene 15 without the end screen.
		Assert.Equal(15, Engine.Scena);
		Assert.False(Objekat("KrajEkran").activeInHierarchy);
	}

	[Fact]
	public void CatchThePuppyPauzaOziljavanjeVideomIKoini()
	{
		UDnevnuSobu();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra11", "wait 3");
		// The game opens with blue as the first lower tile colour and a 6-by-6 level setup.
		Assert.Equal(Color.blue, Skripta<MainController>().color2DownObjects[0].GetComponent<ColorFieldPainting>().color);
		Assert.Equal(new[] { 6, 6 }, Skripta<FallingControll>().levelSetup);
		Komande("tap PauseButton", "wait 1");
		Assert.True(Objekat("PauzaEkran").activeInHierarchy);
		// Pause switches off the falling controller.
		Assert.False(Objekat("FallingControll").activeSelf);
		Komande("tap ResumeDugme1", "wait 4");
		Assert.True(Objekat("FallingControll").activeSelf);
		Hvataj(10);
		// Yes on the revive dialog plays an ad video and puts the game back into Active.
		Komande("wait 25", "tap YesDugme", "wait 3");
		Assert.Contains("[device] PustiVideoReklame(minigames)", Izlaz);
		Assert.False(Objekat("3ReviveDialogChickenLevel").activeSelf);
		Assert.Equal(StateOfTheGame.Active, Skripta<MainController>().currentStateofGame);
		Komande("wait 30");
		int poeni = MainController.s_numberOfCaughtElements;
		Assert.True(Objekat("KrajEkran").activeInHierarchy);
		Assert.True(poeni > 0);
		Assert.Equal(poeni, PlayerPrefs.GetInt("ScoreChicken"));
		// Without double coins, the payment equals the number caught.
		Assert.Equal(koini + poeni, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void CatchThePuppyBezOziljavanjaKadJeIgraKupljena()
	{
		Pokreni("wait 4");
		Skripta<Komunikacija>().KupioInApp("InAppFullGame");
		// With the game bought, the round ends without a revive offer, so no ad request is
		// printed.
		PonovoPokreni("wait 5", "tap MiniGamesDugme", "wait 1", "tap Igra11", "wait 30");
		Assert.True(Objekat("KrajEkran").activeInHierarchy);
		Assert.DoesNotContain("[device] PustiVideoReklame", Izlaz);
	}

	/// <summary>The snake played as a player does: a swipe from the head when it has to turn toward the food, never back onto its
	/// neck (that turn does not count); when the food lies straight behind, across toward the middle first.</summary>
	void Pojedi()
	{
		// Stops as soon as the score changes, that is after one food is eaten, or after 600 steps.
		int poeni = KomunikacijaZmija.trenutanSkor;
		Vector3 zadnji = Vector3.zero;
		for (int i = 0; i < 600 && KomunikacijaZmija.trenutanSkor == poeni; i++)
		{
			Vector3 glava = Objekat("glava").transform.position, d = Objekat("hrana").transform.position - glava;
			// The neck is the body clone within 0.6 units of the head, and nazad points from the
			// head toward it.
			GameObject vrat = Engine.SviObjekti().FirstOrDefault(o => o.name == "telo(Clone)" && Vector3.Distance(o.transform.position, glava) < 0.6f);
			Vector3 nazad = vrat == null ? Vector3.zero : (vrat.transform.position - glava).normalized;
			// Candidates in order: sideways toward the food, up or down toward the food, then
			// across toward the middle; a candidate with no food offset on its axis falls back to
			// nazad. For head (2,1), neck (3,1) and food (5,1), the first two are nazad, so the
			// third, (0,-1), is chosen.
			Vector3[] moguci = { Mathf.Abs(d.x) > 0.1f ? new Vector3(Mathf.Sign(d.x), 0) : nazad, Mathf.Abs(d.y) > 0.1f ? new Vector3(0, Mathf.Sign(d.y)) : nazad,
				nazad.x != 0 ? new Vector3(0, -Mathf.Sign(glava.y)) : new Vector3(-Mathf.Sign(glava.x), 0) };
			Vector3 smer = moguci.First(m => m != nazad);
			// A repeat of the last swipe is skipped, and the step only waits.
			if (smer == zadnji) { Komande("wait 0.03"); continue; }
			zadnji = smer;
			// The swipe runs 200 pixels from the head's screen point in the chosen direction.
			Vector3 e = Camera.main.WorldToScreenPoint(glava) + 200 * smer;
			Komande("press glava", "move " + (int)e.x + " " + (int)e.y, "release");
		}
	}

	[Fact]
	public void ZmijaJedeUmireOziljavaSePauzaIKrajSaRekordom()
	{
		UDnevnuSobu();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra8", "wait 2");
		Pojedi();
		// One food is worth 10 points.
		Assert.Contains("tekstSkora: 10", Igra.Prikaz());
		Komande("key escape", "wait 1");
		// Escape pauses the game, so the head must not move during the next second.
		Vector3 glava = Objekat("glava").transform.position;
		Komande("wait 1");
		Assert.True(Objekat("PauzaEkran").activeSelf);
		Assert.Equal(glava, Objekat("glava").transform.position);
		Komande("tap ResumeDugme1", "wait 0.5");
		Assert.NotEqual(glava, Objekat("glava").transform.position);
		// Straight on into the edge.
		Komande("wait 3");
		// The revive screen opens; Yes hides it and play goes on.
		Assert.True(Objekat("ReviveEkran").activeSelf);
		Komande("tap YesDugme", "wait 1");
		Assert.False(Objekat("ReviveEkran").activeSelf);
		Pojedi();
		Komande("tap PauzaDugme", "wait 1");
		Assert.True(Objekat("PauzaEkran").activeSelf);
		Komande("key escape", "wait 3", "tap NoDugme", "wait 1");
		// Two foods give 20 points, 2 coins and a new record, which is saved under highscoreZmija.
		Assert.Contains("brojOsvojenihPoena: 20", Igra.Prikaz());
		Assert.Contains("brojOsvojenihCoina: 2", Igra.Prikaz());
		Assert.Contains("highscorePoena: 20", Igra.Prikaz());
		Komande("tap QuitDugme", "wait 4");
		Assert.Equal(1, Engine.Scena);
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(20, PlayerPrefs.GetInt("highscoreZmija"));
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
		// Pause silences sfx 2, and Resume plays it again.
		Assert.False(Skripta<kontrolaZvukaRedHands>().sfxSounds[2].isPlaying);
		Komande("tap ResumeDugme1", "wait 1");
		Assert.True(Objekat("GameplayEkran").activeSelf);
		Assert.True(Skripta<kontrolaZvukaRedHands>().sfxSounds[2].isPlaying);
		// The hands game itself is not in the project: at its end it shows screen 4, as it would.
		Skripta<kontrolerEkrana>().UpaliEkran(4);
		Komande("wait 1");
		// The screen pays 50 coins, shown in CoinsScoreTXT and added to the balance.
		Assert.Contains("CoinsScoreTXT: 50", Igra.Prikaz());
		Assert.Equal(koini + 50, PlayerPrefs.GetInt("brojKoina"));
		Komande("tap QuitDugme", "wait 3", "tap Igra3", "wait 2");
		Assert.Equal(9, Engine.Scena);
		// The pause screen of scene 9 is opened directly; Resume must close it.
		Objekat("PauzaEkran").SetActive(true);
		Komande("tap ResumeDugme", "wait 1");
		Assert.False(Objekat("PauzaEkran").activeSelf);
		Objekat("KrajEkran").SetActive(true);
		// The double-coins button on the end screen only sends a purchase request, so the balance
		// stays.
		Komande("wait 1", "tap DoubleCoinsDugme", "wait 1");
		Assert.Contains("[device] BuyDoubleCoins", Izlaz);
		Assert.Equal(koini + 50, PlayerPrefs.GetInt("brojKoina"));
	}
}
