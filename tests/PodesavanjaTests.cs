/*
 * Tests reach the settings panel on a later start through UPodesavanjima and check what its
 * buttons do: PlayerPrefs values, AudioListener.volume, the screens shown and the [device] lines
 * written to Izlaz. Several tests restart to show that a choice is kept. The save tests write the
 * pet to a slot, change the coins, restart and load the slot back. One test blocks the slot file
 * path with a directory to make a save fail.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Settings: the switches, the language, the legal screens, and the pet saved to a cloud slot and loaded back.</summary>
public class PodesavanjaTests : Igranje
{
	/// <summary>A later start, in the living room, with the settings open.</summary>
	void UPodesavanjima(params string[] komande)
	{
		Pokreni("wait 4");
		// The first start is played through before the restart, so the second start lands in the
		// living room like a returning player's would.
		PonovoPokreni("wait 5", "tap SettingsDugme");
		Komande(komande);
	}

	[Fact]
	public void PrekidaciSePamteIDrugiPut()
	{
		UPodesavanjima("tap ZvuciDugme", "tap NotifikacijeDugme", "tap WidgetDugme", "tap MoreGamesDugme", "tap xSettingsDugme");
		// Turning sound off sets the volume to 0 and MuzikaOn to 2. Notifications off stores 2,
		// and widget on stores 1.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("WidgetOn"));
		Assert.Contains("[device] PodesiChatHead(UpaliHead)", Izlaz);
		Assert.Contains("[device] RazneFunkcije(MoreGames, Engleski)", Izlaz);
		Assert.True(Objekat("0.DnevnaSoba2D").activeSelf);

		// A restart reads the stored switches back: the music and notification checks are hidden
		// and the widget check is shown.
		PonovoPokreni("wait 5", "tap SettingsDugme");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Objekat("checkMuzika").activeSelf);
		Assert.False(Objekat("checkNotif").activeSelf);
		Assert.True(Objekat("checkWidget").activeSelf);
		// The output must hold no missing-receiver line for Komunikacija.
		Assert.DoesNotContain("no receiver! (Komunikacija)", Izlaz);
	}

	[Fact]
	public void IzabraniJezikSePamtiITekstoviSeCitajuPonovo()
	{
		UPodesavanjima("tap JezikDugme", "tap JezikDugme14");
		TextMesh tekst = Skripta<xmlParser>().Tekstovi[0];
		Assert.Equal("Tajlandski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("taiFont", tekst.font.name);
		// The text is cleared first, so getting Text 0 back after choosing Arabic shows that the
		// texts are read again.
		tekst.text = "";
		Komande("tap JezikDugme6", "tap xDugme");
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("Text 0", tekst.text);
		Assert.Equal("ObicanFont", tekst.font.name);
		Assert.Contains("imeJezika: العربية", Igra.Prikaz());
	}

	[Fact]
	public void PravnoPrivatnostZaslugeIUputstvo()
	{
		UPodesavanjima("tap LegalAndSupportDugme", "tap ContactDugme", "tap FAQDugme", "tap PrivacyDugme", "tap CreditsDugme");
		Assert.True(Objekat("11CreditsEkran").activeSelf);
		// The privacy screen has no opener in the scripts (the device's privacy page would open it).
		Komande("tap xDugmeCredits");
		Skripta<KontrolaProtokaKrozEkrane>().UpaliPrivacy();
		Komande("tap Facebook", "tap xDugmePrivacy", "tap xDugmeLegalAndSupport", "tap HowToDugme", "wait 1");
		Assert.Contains("[device] RazneFunkcije(ContactUs, Engleski)", Izlaz);
		Assert.Contains("[device] CallFAQ(Engleski)", Izlaz);
		Assert.Contains("[device] RazneFunkcije(PrivacyPolicy, Engleski)", Izlaz);
		Assert.Contains("[device] OpenURL(https://www.facebook.com/policy.php)", Izlaz);
		// HowToDugme replays the tutorial in scene 11.
		Assert.Equal(11, Engine.Scena);
	}

	[Fact]
	public void LjubimacSeCuvaUSlotIVracaIzNjegaPosleNovogStarta()
	{
		UPodesavanjima("tap SaveDugme", "tap EmptyDugme1");
		Assert.True(Objekat("16SuccessfulSaveDialog").activeSelf);
		// The filled slot shows the 500 coins that were saved.
		Assert.Equal("500", Skripta<SaveGameEkran>().brojKoina[0].text);
		Komande("tap OKDugme", "tap xAboutDugme", "tap xSettingsDugme");
		// Adding 150 coins after saving lets the load be seen to bring back 500.
		Skripta<CoinsKontroler>().PovecajBrojKoina(150);
		Komande("wait 2");
		// After a restart no one is signed in: Load signs in first, then opens the saved slots.
		PonovoPokreni("wait 5", "tap SettingsDugme", "tap LoadDugme", "tap Dugme1", "tap YesDugme", "wait 3");
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Contains("brojCoinaTextovi0: 500", Igra.Prikaz());
	}

	[Fact]
	public void BezSacuvanogNemaLoadaGreskaSeJavljaSlotSePrepisuje()
	{
		UPodesavanjima("tap SaveDugme", "tap xAboutDugme", "tap LoadDugme");
		// With nothing saved, the Load button is found inactive.
		Assert.False(Objekat("LoadDugme").activeSelf);

		string oblak = Path.Combine(podaci, "CloudSave1.txt");
		// A directory at the slot file's path makes writing the save fail.
		Directory.CreateDirectory(oblak);
		Komande("tap SaveDugme", "tap EmptyDugme1");
		// Social.Authenticate appears exactly once in the output up to this point.
		Assert.Single(Regex.Matches(Izlaz, "Social.Authenticate"));
		Assert.True(Objekat("14ErrorSavingDialog").activeSelf);
		Assert.False(PlayerPrefs.HasKey("imeUredjaja1"));

		Directory.Delete(oblak);
		// With the directory gone the save succeeds. Tapping the now filled slot 1 then asks
		// before overwriting.
		Komande("tap OKDugme", "tap EmptyDugme1", "tap OKDugme", "tap Dugme1");
		Assert.True(Objekat("OverWriteDijalog").activeSelf);
		// The file is deleted first, so its return shows that Yes writes it again.
		File.Delete(oblak);
		Komande("tap YesDugme");
		Assert.True(File.Exists(oblak));
		Assert.True(Objekat("16SuccessfulSaveDialog").activeSelf);
	}
}
