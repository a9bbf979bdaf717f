using UnityEngine;
using Xunit;

/// <summary>Pet care in the main rooms, driven as a user does from a later start.</summary>
public class NegaTests : Igranje
{
	void UDnevnuSobu(params string[] komande)
	{
		Pokreni("wait 4");
		PonovoPokreni("wait 5");
		Komande(komande);
	}

	/// <summary>A later start with the given stored values, as a previous session left them.</summary>
	void SaVrednostima(string kljucevi, params int[] vrednosti)
	{
		Pokreni("wait 4");
		Igra.Zavrsi();
		string[] k = kljucevi.Split(' ');
		for (int i = 0; i < k.Length; i++) PlayerPrefs.SetInt(k[i], vrednosti[i]);
		PlayerPrefs.Save();
		Pokreni("wait 5");
	}

	[Fact]
	public void DugmiciSobaMenjajuSobe()
	{
		UDnevnuSobu("tap KuhinjaSobaDugme", "wait 1");
		Assert.True(Objekat("1.KuhinjaSoba2D").activeInHierarchy);
		Assert.False(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		Komande("tap SpavacaSobaDugme", "wait 1");
		Assert.True(Objekat("3SobaSpavaca3d").activeInHierarchy);
		Komande("tap KupatiloSobaDugme", "wait 6");
		Assert.Equal(2, KontrolaProtokaKrozEkrane.kojaSoba);
		Komande("tap DnevnaSobaDugme", "wait 1");
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
	}

	[Fact]
	public void MazenjePodizeIgruIPoene()
	{
		UDnevnuSobu("press StomakKol", "wait 0.5");
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		int igra = e.VratiEnergijuDnevna(), poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		Assert.True(DnevnaSoba.mazisGa);
		Komande("wait 20", "release");
		Assert.Equal(igra + 3, e.VratiEnergijuDnevna());
		Assert.Equal(poeni + 3, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(DnevnaSoba.mazisGa);
		Komande("tap GolickanjePercetomDugme");
		Assert.True(Objekat("PerceZaGolickanje").activeSelf);
		Komande("press MedaNaPodu", "wait 0.5");
		Assert.False(Objekat("MedaNaPodu").activeSelf);
	}

	[Fact]
	public void HranjenjeUKuhinji()
	{
		UDnevnuSobu("tap KuhinjaSobaDugme", "wait 1");
		KontrolaEnergija e = Skripta<KontrolaEnergija>();
		int glad = e.VratiEnergijuKuhinja(), wc = e.VratiEnergijuKupatilo(), zubi = e.VratiEnergijuCistoceZuba(), cisto = e.VratiEnergijuCistoce(), poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		Komande("press HranaDrinks1", "move pozicijaUsta", "release", "wait 0.5");
		Assert.Equal(glad + 10, e.VratiEnergijuKuhinja());
		Assert.Equal((wc - 2, zubi - 3, cisto - 1), (e.VratiEnergijuKupatilo(), e.VratiEnergijuCistoceZuba(), e.VratiEnergijuCistoce()));
		Assert.Equal(poeni + 10, PlayerPrefs.GetInt("TrenutniPoeni"));
		Komande("wait 1");
		Assert.True(Objekat("HranaDrinks1").activeSelf);
	}

	[Fact]
	public void NeceDaJedeSitPunaBesikaIliBolestan()
	{
		foreach (string kljuc in new[] { "EnergijaKuhinja", "EnergijaKupatilo", "trenutnaVrednostZdravlja" })
		{
			SaVrednostima("EnergijaKuhinja EnergijaKupatilo trenutnaVrednostZdravlja " + kljuc, 50, 50, 24, kljuc == "EnergijaKuhinja" ? 100 : kljuc == "EnergijaKupatilo" ? 5 : 2);
			Komande("tap KuhinjaSobaDugme", "wait 1");
			int glad = Skripta<KontrolaEnergija>().VratiEnergijuKuhinja();
			Komande("press HranaDrinks1", "move pozicijaUsta", "release");
			Assert.Equal(glad, Skripta<KontrolaEnergija>().VratiEnergijuKuhinja());
			Assert.True(Objekat("HranaDrinks1").activeSelf);
		}
	}
}
