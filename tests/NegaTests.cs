/*
 * Drives pet care in the living room, kitchen, bathroom and bedroom through commands and checks
 * needs, points, animations and what is stored between starts. KasnijiStart plays two starts,
 * closes the game, writes the chosen prefs and saves them, then starts again. The game therefore
 * reads those values as if an earlier session had left them. Needs are read through the getters of
 * KontrolaEnergija, points from TrenutniPoeni, and animations from the integer parameters of the
 * dog's animator. Several tests then check that a value survives another restart.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Pet care in the main rooms, driven as a user does from a later start.</summary>
public class NegaTests : Igranje
{
	/// <summary>A later start with the stored values a previous session left.</summary>
	void KasnijiStart(Action podesi, params string[] komande)
	{
		// Two starts come first, so the start after the edit counts as a later start.
		UDnevnuSobu();
		Igra.Zavrsi();
		podesi();
		// Saved before the start, since the start command runs the game on the stored prefs.
		PlayerPrefs.Save();
		Pokreni("wait 5");
		Komande(komande);
	}

	[Fact]
	public void DugmiciSobaMenjajuSobe()
	{
		UDnevnuSobu("tap KuhinjaSobaDugme", "wait 1");
		Assert.True(Objekat("1.KuhinjaSoba2D").activeInHierarchy);
		Assert.False(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		Komande("tap SpavacaSobaDugme", "wait 1");
		Assert.True(Objekat("3SobaSpavaca3d").activeInHierarchy);
		// The bathroom takes longer to come up; room 2 is the bathroom.
		Komande("tap KupatiloSobaDugme", "wait 6");
		Assert.Equal(2, KontrolaProtokaKrozEkrane.kojaSoba);
		Komande("tap DnevnaSobaDugme", "wait 1");
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
	}

	[Fact]
	public void MazenjePodizeIgruIPoene()
	{
		// Holding on the belly strokes the pet, and mazisGa is true while the press lasts.
		UDnevnuSobu("press StomakKol", "wait 0.5");
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		int igra = e.VratiEnergijuDnevna(), poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		Assert.True(DnevnaSoba.mazisGa);
		// Twenty seconds of petting add 3 to play energy and 3 points.
		Komande("wait 20", "release");
		Assert.Equal(igra + 3, e.VratiEnergijuDnevna());
		Assert.Equal(poeni + 3, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(DnevnaSoba.mazisGa);
		Komande("tap GolickanjePercetomDugme");
		Assert.True(Objekat("PerceZaGolickanje").activeSelf);
		// Strokes with the feather over the pet tickle it; the head punch and bark buttons play theirs.
		Animator a = Skripta<KontrolaAnimacija>().avatarAnimatorKuce;
		// Back-and-forth strokes of the feather set animation 70.
		Komande("press PerceZaGolickanje", "move 300 500", "wait 0.1", "move 400 500", "wait 0.1", "move 300 500", "wait 0.1");
		Assert.Equal(70, a.GetInteger("BrojAnimacije"));
		Komande("release", "wait 3", "tap FunnyHeadPunchDugme");
		Assert.Equal(69, a.GetInteger("BrojAnimacije"));
		Komande("wait 3");
		// After 3 s, the punch's 69 gives way to 76.
		Assert.Equal(76, a.GetInteger("BrojAnimacije"));
		// The loop goes on until the pistol fires.
		Komande("wait 3", "tap Pistolj_sa_kontrolama");
		Assert.Equal(77, a.GetInteger("BrojAnimacije"));
		Komande("tap Lajanje");
		Assert.Equal(8, a.GetInteger("BrojAnimacije"));
		// The teddy carried to the chest is caught; once the catch has played it is back on the floor.
		Komande("wait 3", "press MedaNaPodu", "move pozicijaGrudi", "release", "wait 0.5");
		Assert.False(Objekat("MedaNaPodu").activeSelf);
		Komande("wait 5");
		Assert.True(Objekat("MedaNaPodu").activeSelf);
	}

	[Fact]
	public void HranjenjeUKuhinji()
	{
		UDnevnuSobu("tap KuhinjaSobaDugme", "wait 1");
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		int glad = e.VratiEnergijuKuhinja(), wc = e.VratiEnergijuKupatilo(), zubi = e.VratiEnergijuCistoceZuba(), cisto = e.VratiEnergijuCistoce(), poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		Komande("press HranaDrinks1", "move pozicijaUsta");
		// Holding the drink at the mouth sets animation 37 before release.
		Assert.Equal(37, Skripta<KontrolaAnimacija>().avatarAnimatorKuce.GetInteger("BrojAnimacije"));
		Komande("release", "wait 0.5");
		// One drink gives hunger +10, bladder -2, teeth -3, cleanliness -1 and points +10.
		Assert.Equal(glad + 10, e.VratiEnergijuKuhinja());
		Assert.Equal((wc - 2, zubi - 3, cisto - 1), (e.VratiEnergijuKupatilo(), e.VratiEnergijuCistoceZuba(), e.VratiEnergijuCistoce()));
		Assert.Equal(poeni + 10, PlayerPrefs.GetInt("TrenutniPoeni"));
		Komande("wait 1");
		// The drink is shown again after a second.
		Assert.True(Objekat("HranaDrinks1").activeSelf);
		// Chewing ends in swallowing, and swallowing in one of its reactions.
		Komande("wait 5");
		// Chewing and then swallowing end in one of three reactions, numbered 56 to 58.
		Assert.InRange(Skripta<KontrolaAnimacija>().avatarAnimatorKuce.GetInteger("BrojAnimacije"), 56, 58);
	}

	[Fact]
	public void NeceDaJedeSitPunaBesikaIliBolestan()
	{
		foreach (string kljuc in new[] { "EnergijaKuhinja", "EnergijaKupatilo", "trenutnaVrednostZdravlja" })
		{
			// Each case sets hunger to 50 and then one refusal cause: full at 100, bladder at 5 or
			// health at 2.
			KasnijiStart(() => { PlayerPrefs.SetInt("EnergijaKuhinja", 50); PlayerPrefs.SetInt(kljuc, kljuc == "EnergijaKuhinja" ? 100 : kljuc == "EnergijaKupatilo" ? 5 : 2); },
				"tap KuhinjaSobaDugme", "wait 1");
			int glad = Skripta<KontrolaEnergija>().VratiEnergijuKuhinja();
			Komande("press HranaDrinks1", "move pozicijaUsta");
			// Only the full case is checked for animation 39.
			if (kljuc == "EnergijaKuhinja") Assert.Equal(39, Skripta<KontrolaAnimacija>().avatarAnimatorKuce.GetInteger("BrojAnimacije"));
			Komande("release");
			// A refused drink changes no need and stays visible.
			Assert.Equal(glad, Skripta<KontrolaEnergija>().VratiEnergijuKuhinja());
			Assert.True(Objekat("HranaDrinks1").activeSelf);
		}
	}

	[Fact]
	public void KapeKojePokrivajuUsiNeDajuDaSeUsiDiraju()
	{
		UDnevnuSobu("tap UvoDesnoKol", "wait 0.5");
		Assert.Equal(2, Skripta<KontrolaAnimacija>().avatarAnimatorKuce.GetInteger("BrojAnimacijeLayerUsi"));
		// Hat 7 covers the ears, so a tap on the left ear leaves the ear layer at 0, while bare
		// ears gave 2.
		KasnijiStart(() => PlayerPrefs.SetInt("kojeKape", 7), "tap UvoLevoKol", "wait 0.5");
		Assert.Equal(0, Skripta<KontrolaAnimacija>().avatarAnimatorKuce.GetInteger("BrojAnimacijeLayerUsi"));
	}

	[Fact]
	public void NapiciIzKuhinjeSpavaceIDijalogaSeBroje()
	{
		KasnijiStart(() =>
		{
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 2, 1, 3, 1 });
			PlayerPrefs.SetInt("trenutnaVrednostZdravlja", 2);
			PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
			PlayerPrefs.SetInt("VelicinaPande", 2);
			PlayerPrefs.SetInt("TrenutniLevel", 9);
		}, "tap GolickanjePercetomDugme", "tap HealthDugme", "wait 1");
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		// The health potion cures the sickness that health 2 set.
		Assert.False(KontrolaEnergija.bolestanJe);
		Komande("tap Platno", "tap PotionDugme", "wait 1");
		// Sleep energy rises from 5 to 100 after the potion.
		Assert.Equal(100, e.VratiEnergijuSpavaca());
		Komande("tap SpavacaSobaDugme", "wait 1", "tap PotionsDugme", "tap KuhinjaSobaDugme", "wait 1", "tap StrelicaDesnoDugme");
		// Three potions from the kitchen's second page, each held to the mouth and released.
		foreach (string napitak in new[] { "HranaPotions1", "HranaPotions0", "HranaPotions3" })
			Komande("press " + napitak, "move pozicijaUsta", "release", "wait 0.5");
		Assert.Equal(0, e.VratiEnergijuKuhinja());
		// The first sickness gave one health potion more.
		Assert.Equal(new[] { 1, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Komande("wait 3");
		// After 3 s the stored VelicinaPande goes from 2 to 1, and the scene stays 1.
		Assert.Equal(1, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.Equal(1, Engine.Scena);
	}

	[Fact]
	public void UKupatiluPiskiKadaJeBesikaPuna()
	{
		// A bladder value of 20 lets the pet pee on entering the bathroom.
		KasnijiStart(() => PlayerPrefs.SetInt("EnergijaKupatilo", 20), "tap KupatiloSobaDugme", "wait 1");
		Assert.True(KontrolaEnergija.mozeDaPiski);
		int poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		Komande("wait 5");
		// Peeing raises the bladder value to 50, which is 30 more, and adds 30 points.
		Assert.Equal(50, Skripta<KontrolaEnergija>().VratiEnergijuKupatilo());
		Assert.Equal(poeni + 30, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(KontrolaEnergija.mozeDaPiski);
		// The door can be dragged right, past x = 2.
		Komande("press Vrata", "move 700 640");
		Assert.True(Objekat("Vrata").transform.position.x > 2);
	}

	[Fact]
	public void SpavanjeSaLampomIPosleRestarta()
	{
		KasnijiStart(() => { PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50); PlayerPrefs.SetInt("EnergijaKupatilo", 50); PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 25); },
			"tap SpavacaSobaDugme", "wait 1", "tap LampaCol", "wait 20");
		// Twenty seconds of sleep after the lamp tap raise sleep energy from 50 to 51.
		Assert.True(SpavacaSoba.spavaAvatar);
		Assert.Equal(51, Skripta<KontrolaEnergija>().VratiEnergijuSpavaca());
		PonovoPokreni("wait 5");
		// A restart while asleep returns to the 2D bedroom, still asleep.
		Assert.True(Objekat("3SobaSpavaca2d").activeInHierarchy);
		Assert.True(SpavacaSoba.spavaAvatar);
		Komande("wait 5", "tap LampaCol");
		Assert.False(SpavacaSoba.spavaAvatar);
		// Waking with the lamp stores "ne" under OstavljenDaSpava.
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
	}

	[Fact]
	public void PotrebeOpadajuSaVremenomIDokJeIgracOdsutan()
	{
		KasnijiStart(() =>
		{
			// Ten minutes away take 30 from each need, 3 per minute, so 100 becomes 70.
			PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddMinutes(-10).ToBinary().ToString());
			foreach (string kljuc in new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba" }) PlayerPrefs.SetInt(kljuc, 100);
			PlayerPrefs.SetInt("trenutnaVrednostCistoce", 19);
			PlayerPrefs.SetInt("trenutnaVrednostZdravlja", 2);
		});
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		// Cleanliness 19 and health 2 also mark the pet dirty and sick.
		Assert.Equal((70, 70, 70, 70), (e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca()));
		Assert.True(KontrolaEnergija.prljavJe && KontrolaEnergija.bolestanJe);
		// Twenty more seconds of play take 1 more from each need.
		Komande("wait 20");
		Assert.Equal((69, 69, 69, 69), (e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca()));
	}

	[Fact]
	public void IzlazPamtiVremeIZakazujePodsetnike()
	{
		// The ad after a level-up sends the game to the background and back, so leaving later still schedules reminders.
		UDnevnuSobu("key L", "wait 10", "tap 2LevelUpEkran", "wait 1", "key escape", "wait 0.5");
		// The tap on the level-up screen prints the LevelUp ad request, and Escape then opens the
		// quit dialog.
		Assert.Contains("[device] Reklame(LevelUp)", Izlaz);
		Assert.True(Objekat("23QuitDialog").activeSelf);
		// No closes it; the next Escape opens it again.
		Komande("tap NoDugme");
		Assert.False(Objekat("23QuitDialog").activeSelf);
		Komande("key escape", "wait 0.5");
		Assert.True(Objekat("23QuitDialog").activeSelf);
		Komande("tap YesDugme");
		// Yes ends the game and stores an exit time from within the last 5 seconds.
		Assert.True(Igra.Zavrseno);
		Assert.True((DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("StaroVremeIzlaz")))).TotalSeconds < 5);
		// The colouring reminder, due 2 h from now, is never set between 22:00 and 9:00 (a run from 20:00 to 22:00 lands it there).
		int sekunde = int.Parse(Regex.Match(Izlaz, @"\[device\] NotifikacijaStandardna\([^,]*, 103, (\d+)\)").Groups[1].Value);
		// Now plus that delay must land between 9:00 and 21:59.
		Assert.InRange(DateTime.Now.AddSeconds(sekunde).Hour, 9, 21);
	}

	[Fact]
	public void OcenaNaCetvrtomPokretanju()
	{
		// Two starts here and two more below make the fourth start, which opens the rating dialog.
		UDnevnuSobu();
		PonovoPokreni("wait 5");
		// A tap on the canvas behind the open dialog does nothing.
		PonovoPokreni("wait 5", "tap Platno", "wait 1");
		Assert.Equal(1, Engine.Scena);
		Komande("tap HappyDugme", "tap YesDugme");
		Assert.Contains("[device] RazneFunkcije(RateUS", Izlaz);
		// The session counter reads 5 after rating.
		Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
		PonovoPokreni("wait 5");
		// Once the game is rated, the dialog stays closed at the next start.
		Assert.False(Objekat("0Rate1Dialog").activeSelf);
	}

	[Fact]
	public void NagradaPosleDesetDanaOdsustva()
	{
		// Ten days away bring the reward dialog and 500 more coins, for 1000.
		KasnijiStart(() => PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddDays(-10).ToBinary().ToString()), "wait 2");
		Assert.True(Objekat("6RewardDialog").activeSelf);
		Assert.Equal(1000, CoinsKontroler.brojKoina);
		Komande("tap OKDugme");
		Assert.False(Objekat("6RewardDialog").activeSelf);
	}

	[Fact]
	public void PranjeZubaDajeCisteZubeIPoene()
	{
		KasnijiStart(() => { PlayerPrefs.SetInt("EnergijaKupatilo", 50); PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 5); PlayerPrefs.SetInt("TrenutniLevel", 9); },
			"tap KupatiloSobaDugme", "wait 1", "tap UmivaoniciKolider", "wait 1", "press Cetkica");
		int poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		// The brush passes over all six mouth zones in turn.
		foreach (string zona in new[] { "UstaKolDoleLevo", "UstaKolDoleDesno", "UstaKolDoleSredina", "UstaKolGoreLevo", "UstaKolGoreDesno", "UstaKolGoreSredina" })
			Komande("move " + zona, "wait 0.5");
		Komande("release");
		Assert.True(Objekat("CloseDugme").activeSelf);
		Komande("tap CloseDugme", "wait 1");
		Assert.Equal(2, KontrolaProtokaKrozEkrane.kojaSoba);
		// Brushing takes teeth cleanliness from 5 to 25 and adds 25 points; closing returns to
		// room 2.
		Assert.Equal(25, Skripta<KontrolaEnergija>().VratiEnergijuCistoceZuba());
		Assert.Equal(poeni + 25, PlayerPrefs.GetInt("TrenutniPoeni"));
	}

	[Fact]
	public void TusSapunPaIspiranjeDajuCistocuPoeneIKoine()
	{
		KasnijiStart(() => { PlayerPrefs.SetInt("EnergijaKupatilo", 50); PlayerPrefs.SetInt("trenutnaVrednostCistoce", 3); PlayerPrefs.SetInt("TrenutniLevel", 9); },
			"tap KupatiloSobaDugme", "wait 1", "tap TusKabinaKolider", "wait 1", "press Sapunce");
		int poeni = PlayerPrefs.GetInt("TrenutniPoeni"), koini = PlayerPrefs.GetInt("brojKoina");
		// 220 moves alternating between two points scrub with the soap.
		for (int i = 0; i < 220; i++) Komande(i % 2 == 0 ? "move 100 100" : "move 300 120");
		// The shower is then held over each foam clone until none is left.
		Komande("release", "wait 2", "press TUSSS");
		while (Objekat("Pena(Clone)") != null) Komande("move Pena(Clone)", "wait 0.2");
		Komande("wait 2", "release", "wait 1");
		// Cleanliness goes from 3 to 25, with 25 points and 20 coins added.
		Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		Assert.Equal(poeni + 25, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(koini + 20, PlayerPrefs.GetInt("brojKoina"));
		Komande("tap CloseDuggme", "wait 1");
		Assert.Equal(2, KontrolaProtokaKrozEkrane.kojaSoba);
		Assert.Equal(25, Skripta<KontrolaEnergija>().VratiEnergijuCistoce());
	}

	[Fact]
	public void ObavestenjeOJaciniZvukaKadaGaUredjajTrazi()
	{
		// A start with the device sound down shows the volume dialog; after OK it does not come
		// back at the next start.
		zvukUtisan = true;
		UDnevnuSobu();
		Assert.True(Objekat("8VolumeDialog").activeSelf);
		Komande("tap OkDugme");
		Assert.False(Objekat("8VolumeDialog").activeSelf);
		PonovoPokreni("wait 5");
		Assert.False(Objekat("8VolumeDialog").activeSelf);
	}

	[Fact]
	public void ObavestenjeONovojVerziji()
	{
		UDnevnuSobu();
		// The stand-in server's game list names a newer version of this game.
		using StandinServer s = new StandinServer(SlobodanPort(), 3);
		server = s.Adresa;
		PonovoPokreni("wait 5");
		Assert.True(Objekat("24UpdateDialog").activeSelf);
		// The update button sends the same RazneFunkcije RateUS call and closes the dialog.
		Komande("tap DugmeUpdateGame", "wait 1.5");
		Assert.Contains("[device] RazneFunkcije(RateUS", Izlaz);
		Assert.False(Objekat("24UpdateDialog").activeSelf);
	}
}
