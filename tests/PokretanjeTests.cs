/*
 * Boot is checked by scene number over time. A first start shows scene 17 and moves on only when
 * Intro is tapped after enough waiting, going into tutorial scene 11. A later start passes through
 * scene 0 into the living room, scene 1, showing 500 coins and level 1.
 */
using UnityEngine;
using Xunit;

/// <summary>The boot chain from scene 0, on a first start and on a later one.</summary>
public class PokretanjeTests : Igranje
{
	[Fact]
	public void PrviStartIdeKrozIntroUTutorijal()
	{
		Pokreni("wait 4");
		Assert.Equal(17, Engine.Scena);
		Komande("tap Intro", "wait 1");
		Assert.Equal(17, Engine.Scena);
		Komande("wait 10", "tap Intro", "wait 1");
		Assert.Equal(11, Engine.Scena);
		Assert.Equal("sss", PlayerPrefs.GetString("tutorijal111"));
	}

	[Fact]
	public void DrugiStartOtvaraDnevnuSobuSaKoinimaILevelom()
	{
		Pokreni("wait 4");
		PonovoPokreni("wait 2");
		Assert.Equal(0, Engine.Scena);
		Komande("wait 3");
		Assert.Equal(1, Engine.Scena);
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		string prikaz = Igra.Prikaz();
		Assert.Contains("brojCoinaTextovi0: 500", prikaz);
		Assert.Contains("LevelNumberGlavaScenaTXT: Level 1", prikaz);
	}
}
