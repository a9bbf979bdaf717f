/*
 * The guided session is replayed from a first start using fixed command arrays. DoTutorijala
 * reaches scene 11. DoKupatila presses the belly, feeds in the kitchen and opens the bathroom.
 * DoImenovanja brushes the teeth and uses the bedroom lamp until naming is reached. Tests check
 * that each room button appears only after its step, that skipping lands in scene 1 at 500 coins,
 * and how the name is handled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The guided first session (scene 11): its steps in order, skipping it, naming the pet and the reward.</summary>
public class TutorijalTests : Igranje
{
	static readonly string[] DoTutorijala = { "wait 4", "wait 11", "tap Intro", "wait 2" };
	/// <summary>
	/// The food must be dragged onto Usta before the bathroom button appears.
	/// </summary>
	static readonly string[] DoKupatila = { "press StomakKol", "release", "wait 3", "tap KuhinjaSobaDugme", "press Hrana1", "move Usta", "release", "wait 2", "tap KupatiloSobaDugme" };
	/// <summary>
	/// Both the lower and upper middle of the mouth are brushed, and the lamp is tapped twice
	/// around a 9 second wait.
	/// </summary>
	static readonly string[] DoImenovanja = { "wait 7", "tap ZubiCol", "press Cetkica", "move UstaKolDoleSredina", "wait 2", "move UstaKolGoreSredina", "wait 2", "release",
		"tap CloseDugme", "tap SpavacaSobaDugme", "tap LampaCol", "wait 9", "tap LampaCol", "wait 1.5" };

	/// <summary>
	/// activeInHierarchy is used, so an object under a hidden parent counts as not shown.
	/// </summary>
	static bool Aktivan(string ime) { return Objekat(ime).activeInHierarchy; }

	void DoSpavace() { Pokreni(DoTutorijala.Concat(DoKupatila).Concat(DoImenovanja).ToArray()); }

	[Fact]
	public void TutorijalVodiDoGlavnihSobaINePonavljaSe()
	{
		DoSpavace();
		// The first tap on the level-up screen keeps scene 11. Another tap three seconds later
		// moves on.
		Komande("type Bubi", "tap OkDugme", "wait 1", "tap LevelUpEkranTut", "wait 1");
		Assert.Equal(11, Engine.Scena);
		Komande("wait 3", "tap LevelUpEkranTut", "wait 3");
		Assert.Equal(1, Engine.Scena);
		Assert.Equal("Bubi", PlayerPrefs.GetString("imePande"));
		Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
		// The restart goes straight to scene 1, so the tutorial is not shown again.
		PonovoPokreni("wait 5");
		Assert.Equal(1, Engine.Scena);
	}

	[Theory]
	[InlineData("tap SkipDugme")]
	[InlineData("press StomakKol", "release", "wait 3", "tap KuhinjaSobaDugme", "key escape")]
	[InlineData("press StomakKol", "release", "wait 3", "tap KuhinjaSobaDugme", "press Hrana1", "move Usta", "release", "wait 2", "tap KupatiloSobaDugme", "key escape")]
	public void PreskakanjeIzSobeVodiUGlavneSobeBezNagrade(params string[] komande)
	{
		// Each case skips at a different point: the skip button, Back in the kitchen, or Back in
		// the bathroom. Every case ends with PrikazaoReward set and the coins left at 500.
		Pokreni(DoTutorijala.Concat(komande).Append("wait 3").ToArray());
		Assert.Equal(1, Engine.Scena);
		Assert.True(PlayerPrefs.HasKey("PrikazaoReward"));
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void SledecaSobaSeOtvaraTekKadJeKorakGotov()
	{
		Pokreni(DoTutorijala);
		// At 2.5 seconds after the belly press the kitchen button is still hidden. By 3.1 seconds
		// it can be tapped.
		Komande("press StomakKol", "release", "wait 2.5");
		Assert.False(Aktivan("KuhinjaSobaDugme"));
		Komande("wait 0.6", "tap KuhinjaSobaDugme", "press Hrana1", "release", "wait 3");
		Assert.True(Aktivan("Hrana1"));
		// Food released away from the mouth returns to (0, -3, 0) and stays active.
		Assert.Equal(new Vector3(0, -3, 0), Objekat("Hrana1").transform.position);
		Assert.False(Aktivan("KupatiloSobaDugme"));
		Komande("press Hrana1", "move Usta", "release", "wait 2");
		Assert.False(Aktivan("Hrana1"));
		Assert.True(Aktivan("KupatiloSobaDugme"));
	}

	[Fact]
	public void PranjeSeZavrsavaTekKadSuSviZubiCistiIVracaUKupatiloBezPiskenja()
	{
		Pokreni(DoTutorijala.Concat(DoKupatila).ToArray());
		Komande("wait 7", "tap ZubiCol", "press Cetkica", "move UstaKolDoleSredina", "wait 2", "release");
		// Brushing only the lower half leaves the close button hidden.
		Assert.False(Aktivan("CloseDugme"));
		Komande("press Cetkica", "move UstaKolGoreSredina", "wait 2", "release", "tap CloseDugme");
		Assert.True(Aktivan("SpavacaSobaDugme"));
	}

	[Fact]
	public void ImeSeSkracujeIliVracaNaPodrazumevanoANagradaIdeSamoJednom()
	{
		DoSpavace();
		Komande("type Ime duze od trinaest");
		// A 22-character name is cut to its first 13 characters.
		Assert.Equal("Ime duze od t", PlayerPrefs.GetString("imePande"));
		Komande("tap EditDugme", "wait 0.2", "type ");
		// An empty name falls back to Charlie, which is also shown on screen.
		Assert.Equal("Charlie", PlayerPrefs.GetString("imePande"));
		Assert.Contains("imeSlonaTXT: Charlie", Igra.Prikaz());
		// A tutorial played again (from How to play) has shown its reward before: closing goes to the rooms.
		PlayerPrefs.SetString("PrikazaoReward", "sadsa");
		Komande("tap xDugme", "wait 3");
		Assert.Equal(1, Engine.Scena);
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
	}
}
