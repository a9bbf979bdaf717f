/*
 * Each test starts the game, reaches the living room and drives taps, key presses and waits, then
 * checks saved PlayerPrefs values, active objects, coin counts and the text from Igra.Prikaz.
 * Level tests raise points with the L key. Some first set TrenutniLevel and restart, so the next
 * start loads that level. Dress-up and decor tests restart to show that a choice is kept.
 */
using UnityEngine;
using Xunit;

/// <summary>Levels, the level info screen, dress-up and decor, driven as a user does in the main rooms.</summary>
public class NivoiTests : Igranje
{
	[Fact]
	public void PoeniDizuNivoDajuKoineIPokazujuNagrade()
	{
		// One L press and the wait take level 1 to level 2. The 600 coins checked below are the
		// 500 of a fresh game plus the level-up reward.
		UDnevnuSobu("key L", "wait 6");
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
		// Points go back to 0 once the level rises.
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(600, CoinsKontroler.brojKoina);
		Assert.Contains("LevelUpEkranTekst1: New window", Igra.Prikaz());
		// After the level-up screen, tapping the reward item 3.Prozor leads into 5.DecorKuhinja2D.
		Komande("wait 4", "tap 3.Prozor", "wait 1");
		Assert.True(Objekat("5.DecorKuhinja2D").activeSelf);
	}

	[Fact]
	public void PoeniTacnoNaPraguDizuNivo()
	{
		Pokreni("wait 4");
		// The level is set between two starts so the restart loads level 4. A single L press then
		// lands exactly on the threshold for level 5.
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		PonovoPokreni("wait 5", "key L", "wait 6");
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
	}

	[Fact]
	public void NivoIznadTabeleDaje250KoinaINapitak()
	{
		Pokreni("wait 4");
		PlayerPrefs.SetInt("TrenutniLevel", 71);
		PonovoPokreni("wait 5");
		int napici = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[2];
		// From level 71 these 17 presses carry one level. The 750 coins are 500 plus 250, and
		// potion slot 2 grows by one.
		for (int i = 0; i < 17; i++) Komande("key L");
		Komande("wait 4");
		Assert.Equal(72, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.True(Objekat("12LevelUpNoviEkran").activeSelf);
		Assert.Equal(750, CoinsKontroler.brojKoina);
		Assert.Equal(napici + 1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[2]);
	}

	[Fact]
	public void PetiNivoDizeVelicinuAVelikiPasIdeUScenu18()
	{
		Pokreni("wait 4");
		PlayerPrefs.SetInt("TrenutniLevel", 14);
		PlayerPrefs.SetInt("VelicinaPande", 3);
		// With level 14 and size 3, five presses reach level 15. That raises the size to 4 and
		// shows the growth screen, and after six seconds scene 18 is loaded.
		PonovoPokreni("wait 5", "key L", "key L", "key L", "key L", "key L", "wait 4");
		Assert.Equal(15, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(4, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.True(Objekat("17LevelUpRasteEkran").activeSelf);
		Komande("wait 6");
		Assert.Equal(18, Engine.Scena);
	}

	[Fact]
	public void InfoPokazujeNivoeMapuIMenjaIme()
	{
		// The info screen is opened from the living room and the name Bobi is typed in it before
		// the checks.
		UDnevnuSobu("tap LevelDugme", "wait 1", "tap IzaberiImeDugme", "type Bobi", "wait 1");
		string prikaz = Igra.Prikaz();
		Assert.Contains("trenutniNivoInfoEkran: 1", prikaz);
		Assert.Contains("sledeciNivoInfoEkran: 2", prikaz);
		Assert.Contains("ime_karaktera_tekst: Bobi", prikaz);
		Komande("tap xDugmeLevelInfo", "wait 1");
		// Closing the info screen is what stores the typed name under imePande.
		Assert.Equal("Bobi", PlayerPrefs.GetString("imePande"));
		Assert.True(Objekat("0.DnevnaSoba2D").activeSelf);
		// On the map, level 5 shows what it brings, and its skin icon opens the dress-up room.
		Komande("tap LevelDugme", "wait 1", "tap Nivo5", "wait 2");
		Assert.Contains("InfoEkranTekst1: New skin", Igra.Prikaz());
		Komande("tap 12.Skinovi", "wait 1");
		Assert.True(Objekat("8.DressUp2D").activeSelf);
	}

	[Fact]
	public void ObucenaKapaIBojaOstajuNaPsu()
	{
		UDnevnuSobu("tap DressUpDugme", "wait 1", "tap Kape1", "wait 1", "tap Boja3", "wait 6");
		// The swatch color is read from the dress-up room. It must match the palette entry at the
		// index saved for hat model 1.
		Color boja = Objekat("8.DressUp2D").transform.Find("BojeSlajder/Boje/Boja3").GetComponentInChildren<SpriteRenderer>().color;
		Assert.Equal(boja, DressUpSoba.bojeZaBojenjeKapa[PlayerPrefs.GetInt("BojaKapeModela1")]);
		PonovoPokreni("wait 5");
		// After a restart the hat objects follow the saved choice: index 1 is shown and index 0 is
		// hidden.
		Assert.True(Skripta<PodesiAvataraKadRaste>().kapeObjekti[1].activeSelf);
		Assert.False(Skripta<PodesiAvataraKadRaste>().kapeObjekti[0].activeSelf);
	}

	[Fact]
	public void DekorSeVidiOdmahIOstajeZaSledeciPut()
	{
		UDnevnuSobu("tap DecorDugme", "wait 1", "tap ZidDnevna3", "tap xDugmeSoba", "wait 1");
		// The new wall piece is visible as soon as the decor screen closes, with no restart.
		Assert.True(Skripta<PozicijePandePoSobama>().dodaciZaZidove[3].activeSelf);
		Komande("tap KuhinjaSobaDugme", "wait 2", "tap DecorDugme", "wait 1", "tap FriziderKuhinjaTab", "tap FriziderKuhinja2", "tap xDugmeSoba", "wait 1",
			"tap SpavacaSobaDugme", "wait 2", "tap DecorDugme", "wait 1", "tap LampaTab", "tap Lampa3", "wait 1");
		// The restart checks that each room's pick was saved: wall 3, fridge 2 in place of fridge
		// 0, and lamp 3.
		PonovoPokreni("wait 5");
		Assert.True(Skripta<PozicijePandePoSobama>().dodaciZaZidove[3].activeSelf);
		Assert.True(Skripta<PozicijePandePoSobama>().frizideri[2].activeSelf);
		Assert.False(Skripta<PozicijePandePoSobama>().frizideri[0].activeSelf);
		Assert.True(Skripta<PozicijePandePoSobama>().Lampe[3].activeSelf);
	}

	[Fact]
	public void DrugiDodirSkidaKapuAKapaPunaIgreNudiKupovinu()
	{
		UDnevnuSobu("tap DressUpDugme", "wait 1", "tap Kape1", "tap Kape1", "wait 1");
		// Tapping the same hat twice takes it off and saves -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("kojeKape"));
		Komande("tap Kape2", "wait 1");
		// Hat 2 opens the full game offer instead, and the saved hat stays -1.
		Assert.True(Objekat("15BuyFullGameEkran").activeSelf);
		Assert.Equal(-1, PlayerPrefs.GetInt("kojeKape"));
	}

	[Fact]
	public void ZakljucanElementPokazujeDijalogIOstajeNeobucen()
	{
		UDnevnuSobu("tap DressUpDugme", "wait 1", "tap SkinTab", "tap Skin3", "wait 1");
		Assert.True(Objekat("4LockedUntilDialog").activeSelf);
		// The locked skin never writes the kojiSkin key.
		Assert.False(PlayerPrefs.HasKey("kojiSkin"));
		Komande("tap xDugme", "wait 1");
		Assert.False(Objekat("4LockedUntilDialog").activeSelf);
	}
}
