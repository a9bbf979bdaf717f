/*
 * Checks how coins are earned, spent, counted on screen and kept across restarts: the fridge, the
 * coin shop's free rewards, video chests, store requests, the special offer, subscription and
 * invites. UDnevnoj starts in the living room and clears the recorded device calls, so assertions
 * on AndroidJavaObject.Pozivi see only what the test's own commands sent. CoinsKontroler.brojKoina
 * is the target balance. The saved brojKoina key, read through Koini, can lag above that target
 * while the displayed number counts down.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Coins, the fridge, the coin shop, videos for coins, the (unpaid) store, the special offer, subscribe, invites.</summary>
public class EkonomijaTests : Igranje
{
	/// <summary>A later start in the living room with the 500 coins of the first start.</summary>
	void UDnevnoj(params string[] komande)
	{
		UDnevnuSobu();
		// Without this, the calls from the two starts would still be in the list.
		AndroidJavaObject.Pozivi.Clear();
		Komande(komande);
	}

	/// <summary>
	/// Searches every object, inactive ones included, and never throws on a missing name.
	/// </summary>
	static bool Aktivan(string ime) { return Engine.SviObjekti().Any(o => o.name == ime && o.activeInHierarchy); }
	static string Tekst(string ime) { return Objekat(ime).GetComponent<TextMesh>().text; }
	static int Koini { get { return PlayerPrefs.GetInt("brojKoina"); } }

	[Fact]
	public void TrosenjeSpustaPrikazanBrojDoCiljaBezPadaIspodNjega()
	{
		// Potions 1 and 0 together take 300 of the 500 coins.
		UDnevnoj("tap KuhinjaSobaDugme", "wait 1", "tap PotionsDugme", "wait 1", "tap Hrana1", "tap Hrana0");
		Assert.Equal(200, CoinsKontroler.brojKoina);
		// Sixty steps of 0.03 s sample the saved balance while the display counts down; it may lag
		// above 200 but must never drop below it.
		for (int i = 0; i < 60; i++)
		{
			Komande("wait 0.03");
			Assert.True(Koini >= 200, "saved " + Koini);
		}
		Komande("tap xDugme", "wait 1");
		Assert.Equal(200, Koini);
		Assert.Contains("brojCoinaTextovi0: 200", Igra.Prikaz());
		// Leaving the game while the number still counts keeps the new balance.
		Komande("tap PotionsDugme", "wait 1", "tap Hrana0");
		PonovoPokreni("wait 5");
		// Potion 0 costs 100, so 200 minus 100 is kept even though the count was still running at
		// exit.
		Assert.Equal(100, Koini);
	}

	[Fact]
	public void FriziderProdajeNapitakZaCenuINaManjakKoinaVodiUShop()
	{
		UDnevnoj("tap KuhinjaSobaDugme", "wait 1", "tap PotionsDugme", "wait 1");
		Assert.Contains("ceneProizvoda3: 3000", Igra.Prikaz());
		Komande("tap Hrana0", "wait 2");
		Assert.Equal(400, CoinsKontroler.brojKoina);
		// The bought potion is spawned as a clone into the basket holder.
		Assert.Equal("Hrana0(Clone)", Objekat("HolderKorpa").transform.GetChild(0).name);
		// The potion bought just before leaving the game is there at the next start.
		PonovoPokreni("wait 5");
		// The count for each potion after the restart; slot 0 holds the one just bought.
		Assert.Equal(new[] { 1, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Komande("tap KuhinjaSobaDugme", "wait 1", "tap PotionsDugme", "wait 1", "tap Hrana3", "wait 1");
		// Potion 3 costs 3000, more than the 400 left, so the dialog opens and the balance stays.
		Assert.True(Aktivan("3NotEnoughCoinsDialog"));
		Assert.Equal(400, CoinsKontroler.brojKoina);
		Komande("tap GoDugme", "wait 1");
		Assert.True(Aktivan("6ShopZaCoinsEkran"));
	}

	[Fact]
	public void DrustveneNagradePlacajuJednomIDugmiciShopaOtvarajuEkrane()
	{
		UDnevnoj("tap CoinsHolderDugme", "wait 1");
		// The YouTube button shows only after the device reports the app.
		Assert.False(Aktivan("item8YouTube"));
		Komande("tap item6Share", "tap xDugme", "wait 2");
		Assert.Contains("RazneFunkcije(CallShareGame, Engleski)", AndroidJavaObject.Pozivi);
		// Sharing pays 200, so 500 becomes 700.
		Assert.Contains("brojCoinaTextovi0: 700", Igra.Prikaz());
		// The device answers that YouTube is installed: its button shows and pays 150.
		Objekat("Komunikacija").SendMessage("PodesavamAkoImaInstalirane", "youtube");
		Komande("tap CoinsHolderDugme", "wait 1", "tap item8YouTube", "wait 2");
		Assert.Equal(850, Koini);
		// After a restart both one-time rewards are hidden and the balance stays 850, which is 700
		// plus 150.
		PonovoPokreni("wait 5", "tap CoinsHolderDugme", "wait 1");
		Assert.False(Aktivan("item6Share") || Aktivan("item8YouTube"));
		Assert.Equal(850, Koini);
		// Each shop button opens its screen, and Escape closes it before the next one is tried.
		foreach (var (dugme, ekran) in new[] { ("item9PlayGames", "4MiniGamesEkran"), ("item11InApp", "15BuyFullGameEkran"), ("item14Subscribe", "19SubscribeEkran") })
		{
			Komande("tap " + dugme, "wait 1");
			Assert.True(Aktivan(ekran), ekran);
			Komande("key escape", "wait 1", "tap CoinsHolderDugme", "wait 1");
		}
	}

	[Fact]
	public void KovcegDajeVideoZaStoKoinaNajviseDvaputPoSesijiIVideoIzShopa()
	{
		// Visiting the mini games and coming back brings the chest up after a few seconds.
		UDnevnoj("tap MiniGamesDugme", "wait 1", "key escape", "wait 3");
		for (int i = 1; i <= 2; i++)
		{
			Komande("tap KovcegCeoDugme", "wait 1", "tap WatchDugme", "wait 1");
			Assert.Equal("+100", Tekst("rewardText"));
			// Two watched videos give 600 and then 700; after the second one the chest is gone for
			// the session.
			Assert.Equal(500 + 100 * i, CoinsKontroler.brojKoina);
			Komande("tap OKDugme", "wait 5");
		}
		Assert.False(Aktivan("KovcegCeoDugme"));
		Assert.Equal(700, Koini);
		// The shop video pays 100 on its own, taking the target from 700 to 800.
		Komande("tap CoinsHolderDugme", "wait 2", "tap item0Video", "wait 1");
		Assert.True(Aktivan("6RewardDialog"));
		Assert.Equal(800, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void ProdavnicaSePitaINistaNeDajeBezPotvrde()
	{
		UDnevnoj("tap CoinsHolderDugme", "wait 1", "tap pile_of_coins_dog2", "tap chest_of_coins_dog2", "tap double_coins_dog2",
			"tap item11InApp", "wait 1", "tap BuyFullGameDugme", "wait 1");
		// Only these four purchase requests go out, in tap order, and none of them adds coins or
		// keys by itself.
		Assert.Equal(new[] { "KupiConsumableInApp(PileOfCoins)", "KupiConsumableInApp(ChestOfCoins)", "BuyDoubleCoins(DoubleCoins)", "BuyFullGame(InAppFullGame)" },
			AndroidJavaObject.Pozivi.Where(p => p.StartsWith("Kupi") || p.StartsWith("Buy")));
		Assert.Equal(500, CoinsKontroler.brojKoina);
		Assert.False(PlayerPrefs.HasKey("KupioIgru") || PlayerPrefs.HasKey("DoubleCoins"));
		// What the store's confirmation would unlock.
		Skripta<Komunikacija>().KupioInApp("InAppFullGame");
		Komande("wait 1");
		// The confirmation adds 20000 to the 500.
		Assert.Equal(20500, CoinsKontroler.brojKoina);
		Assert.True(PlayerPrefs.HasKey("KupioIgru") && Aktivan("21PosleKupovineDialog"));
		Assert.Equal(201, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[2]);
	}

	[Fact]
	public void SpecijalnaPonudaStizeNaPetomNivouTraje30MinutaINestajeKadIstekne()
	{
		Pokreni("wait 4");
		// Level 4 is stored before a restart, and then 5000 points push the game to level 5, which
		// starts the offer.
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		PonovoPokreni("wait 5");
		AndroidJavaObject.Pozivi.Clear();
		Skripta<LevelKontroler>().PovecajPoene(5000);
		Komande("wait 5");
		Assert.Equal(5, LevelKontroler.level);
		// The countdown shows 29:5x, just under 30 minutes.
		Assert.StartsWith("29:5", Tekst("vreme"));
		PonovoPokreni("wait 5");
		Assert.True(Aktivan("DiscountDugme"));
		Komande("tap DiscountDugme", "wait 1", "tap BuySpecialDugme");
		// Opening the offer asks the store for prices first and then requests the special offer.
		Assert.Equal(new[] { "ProveriCene(sss)", "SpecialOffer(InAppSpecialOffer)" }, AndroidJavaObject.Pozivi.Where(p => p.Contains("Cene") || p.StartsWith("Special")));
		Assert.Equal("$3.99", Tekst("cenaSaPopustom"));
		Assert.False(PlayerPrefs.HasKey("KupioIgru"));
		// Moving the stored end time to now makes the offer expired at the next start.
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString());
		PonovoPokreni("wait 5");
		Assert.False(Aktivan("DiscountDugme") || PlayerPrefs.HasKey("UpaliSpecialOffer"));
	}

	[Fact]
	public void PretplataOdbijaLosuFormuIPlacaSamoKadFormaStigne()
	{
		using StandinServer s = new StandinServer(SlobodanPort());
		// Points the game at a server on a free loopback port, so the form is actually posted.
		server = s.Adresa;
		UDnevnoj("tap CoinsHolderDugme", "wait 1", "tap item14Subscribe", "wait 1", "tap SendDugme");
		Assert.True(Aktivan("errorName") && Aktivan("errorEmail"));
		// A name clears its error, but an email with no dot after the @ keeps the email error.
		Komande("tap NameDugme", "type Ana", "tap EmailDugme", "type ana@example", "tap SendDugme");
		Assert.False(Aktivan("errorName"));
		Assert.True(Aktivan("errorEmail"));
		Komande("tap EmailDugme", "type ana@example.com", "tap SendDugme", "wait 1");
		// Exactly one sign-up reached the server; it pays 200, giving 700.
		Assert.Equal("ana@example.com", s.Prijave.Single()["email"]);
		Assert.Equal(700, CoinsKontroler.brojKoina);
		Komande("tap OKDugme", "wait 1");
		Assert.False(Aktivan("item14Subscribe"));
		// With the server down the form goes nowhere and nothing is added.
		PlayerPrefs.DeleteKey("emailSubscribe");
		s.Dispose();
		PonovoPokreni("wait 5", "tap CoinsHolderDugme", "wait 1", "tap item14Subscribe", "wait 1", "tap NameDugme", "type Ana", "tap EmailDugme",
			"type ana@example.com", "tap SendDugme", "wait 1");
		Assert.Equal(700, CoinsKontroler.brojKoina);
		Assert.False(Aktivan("22SubscribeDialog"));
	}

	[Fact]
	public void PozivanjeJednogPrijateljaDajeNagraduIKoineZaNjega()
	{
		UDnevnoj("tap CoinsHolderDugme", "wait 1", "tap item1InviteFriends", "wait 1");
		Assert.Contains("RazneFunkcije(CallGoogleInvite, Engleski)", AndroidJavaObject.Pozivi);
		// One invite pays 600, so 500 becomes 1100, and the invite counter reads 1.
		Assert.Equal(1100, CoinsKontroler.brojKoina);
		Assert.Equal(1, PlayerPrefs.GetInt("brojacInvajtova"));
		Assert.True(PlayerPrefs.HasKey("GoogleInvite") && Aktivan("6RewardDialog"));
	}
}
