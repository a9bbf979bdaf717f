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
}
