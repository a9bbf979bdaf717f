using UnityEngine;
using Xunit;

/// <summary>Coins: the HUD counts to the stored balance, and what it shows is what is stored.</summary>
public class KoiniTests : Igranje
{
	[Fact]
	public void ZaradjeniKoiniSeBrojeNaHUDuIPamte()
	{
		UDnevnuSobu();
		Skripta<CoinsKontroler>().PovecajBrojKoina(150);
		Komande("wait 2");
		Assert.Equal(650, PlayerPrefs.GetInt("brojKoina"));
		Assert.Contains("brojCoinaTextovi0: 650", Igra.Prikaz());
	}
}
