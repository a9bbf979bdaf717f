using System.Text.RegularExpressions;
using UnityEngine;
using static Graditelj;

/// <summary>The levels part of the main scene: the level screens with their texts and icons, the dress-up and decor screens.</summary>
public static partial class Scene
{
	/// <summary>The icons of a level's rewards, in LevelKontroler.Ikonica order, named as LevelUpEkran takes their taps.</summary>
	static readonly string[] Ikonice = { "0.ZidDnevna", "1.KonzolaGames", "2.Platna", "3.Prozor", "4.Frizider", "5.KuhinjskiElementi", "6.WcSolje",
		"7.Ogledalo", "8.Krevet", "9.Lampe", "10.Kape", "11.Naocare", "12.Skinovi", "13.Kostimi", "14.Oci", "15.Outfit", "16.BradeBrkovi", "17.Bojankice", "18.ProzorSpavaca" };

	static partial void GlavnaNivoi(GlavnaScena g)
	{
		// The level-up screens for growing (17) and for levels past the table (12) are left the same way.
		g.ekrani[12].AddComponent<LevelUpEkran>();
		g.ekrani[17].AddComponent<LevelUpEkran>();
		// The growing pet on the grow screen: its two states hand over to each other until LevelKontroler ends them (2).
		Animator raste = g.level.avatarAnimatorRaste = O("avatarAnimatorRaste", g.ekrani[17]).AddComponent<Animator>();
		Stanje(raste, "AnimaRaste", 0, new SkriptaZaStanjeRasteMaliKarakter(), "RasteMaliKarakterB");
		Stanje(raste, "AnimaRaste", 1, new SkriptaZaStanjeRasteMaliKarakter(), "RasteMaliKarakterA");
		// Each text of LevelKontroler on the screen that shows it; the HUD's level on the level button.
		PostaviNivoe(g.level, g.zajednicko.transform.Find("LevelDugme").gameObject, "LevelNumberGlavaScenaTXT", "LevelNumberGlavaScenaTXTSenka");
		PostaviNivoe(g.level, g.ekrani[2], "LevelUpEkranTekst1", "LevelUpEkranTekst2", "LevelUpEkranTekst3", "NovacTekst", "NovacTekstSenka",
			"LevelNumberLevelUpDesnoTxt", "LevelNumberLevelUpDesnoTxtPozadina", "IkoniceLevelUp1", "IkoniceLevelUp2", "IkoniceLevelUp3");
		PostaviNivoe(g.level, g.ekrani[17], "LevelUpEkranRasteTekst1", "LevelUpEkranRasteTekst2", "LevelUpEkranRasteTekst3", "NovacTekstRaste", "NovacTekstRasteSenka",
			"LevelNumberLevelUpRasteDesnoTxt", "LevelNumberLevelUpRasteDesnoTxtPozadina", "IkoniceLevelUpRaste1", "IkoniceLevelUpRaste2", "IkoniceLevelUpRaste3");
		PostaviNivoe(g.level, g.ekrani[12], "LevelUpNumberPosleNekogNiovaTXT", "LevelUpNumberPosleNekogNiovaTXTPozadina");
		PostaviNivoe(g.level, g.ekrani[3], "trenutniNivoInfoEkran", "trenutniNivoInfoEkranIza", "sledeciNivoInfoEkran", "sledeciNivoInfoEkranIza",
			"InfoEkranTekst1", "InfoEkranTekst2", "InfoEkranTekst3", "IkoniceInfo1", "IkoniceInfo2", "IkoniceInfo3");
		Deca(g.ekrani[3], "xDugmeLevelInfo", "IzaberiImeDugme", "ShowAchivementsDugme");
		// The level map on the info screen: button "Nivo<i>" is level i, a tap on it shows what that level brings.
		LevelInfoMap mapa = g.ekrani[3].AddComponent<LevelInfoMap>();
		GameObject dugmici = O("Mapa", g.ekrani[3]);
		mapa.levels = new Transform[LevelKontroler.maksimalniLevel + 2];
		for (int i = 0; i < mapa.levels.Length; i++)
		{
			GameObject d = O("Nivo" + i, dugmici, typeof(LevelInfoMapButton)), slika = O("Slika", d), broj;
			O("Pozadina", slika, typeof(SpriteRenderer));
			Deca(slika, "Predjen", "Senka", "Okvir", "Trenutni");
			O("Katanac", d);
			broj = O("Broj", d);
			O("BrojSivo", broj, typeof(TextMesh));
			O("Broj", broj, typeof(TextMesh));
			mapa.levels[i] = d.transform;
		}
		mapa.MapButtons = dugmici.transform;
		mapa.JumpingTooth = O("JumpingTooth", g.ekrani[3]).transform;
		O("Animacija", mapa.JumpingTooth.gameObject, typeof(Animator));
		mapa.ElementsHolder = O("ElementsHolder", g.ekrani[3]);
		O("Panel", mapa.ElementsHolder, typeof(Animator));
		mapa.LevelKontrolerT = g.level.transform;
		SliderClickerNoSnap klizac = O("MapaKlizac", g.ekrani[3], typeof(SliderClickerNoSnap)).GetComponent<SliderClickerNoSnap>();
		klizac.objekat_koji_se_pomera = klizac.parent_od_dugmica = dugmici.transform;
		klizac.transformSaSkriptom = g.ekrani[3].transform;
		Deca(g.dijalozi[4], "xDugme", "BuyNowDugme");

		// Dress-up and decor: the elements of each tab, as many as the pet and the rooms have.
		Biranje(g.sobe2D[4], 10, 10, 10, 4, 4);
		Biranje(g.sobe2D[5], 20, 10, 4, 4);
		Biranje(g.sobe2D[6], 22, 10, 10, 10, 0);
		Biranje(g.sobe2D[7], 10, 10, 4, 4);
		Biranje(g.sobe2D[8], 18, 14, 15, 16, 6, 22, 6);
		Color[] ogledala = { Color.white, new Color(1f, 0.8f, 0.4f), new Color(0.6f, 0.8f, 1f), new Color(1f, 0.6f, 0.7f) };
		g.sobe2D[6].GetComponent<DecorKupatiloSoba>().bojeOgledala = ogledala;
		Object.FindObjectOfType<PozicijePandePoSobama>().bojeOgledala = ogledala;
	}

	/// <summary>LevelKontroler's fields of one screen: a text, or a holder of the icons.</summary>
	static void PostaviNivoe(LevelKontroler lk, GameObject ekran, params string[] polja)
	{
		foreach (string polje in polja)
		{
			GameObject go = O(polje, ekran);
			if (!polje.StartsWith("Ikonice")) { typeof(LevelKontroler).GetField(polje).SetValue(lk, go.AddComponent<TextMesh>()); continue; }
			GameObject[] ikonice = new GameObject[Ikonice.Length];
			for (int i = 0; i < ikonice.Length; i++) ikonice[i] = O(Ikonice[i], go);
			typeof(LevelKontroler).GetField(polje).SetValue(lk, ikonice);
		}
	}

	/// <summary>
	/// A dress-up or decor screen: per tab a holder of its elements, named after the tab's key ("ZidDnevna3", "Kape5"), a tab strip
	/// ("ZidDnevnaTab"), and the colour wheel ("Boja0".."Boja8").
	/// </summary>
	static void Biranje(GameObject soba, params int[] broj)
	{
		BiranjeElemenata b = soba.GetComponent<BiranjeElemenata>();
		O("xDugmeSoba", soba);
		string[] kljucevi = (string[])b.GetType().GetField("kljucevi").GetValue(null);
		Slajder_i_Kliker tabovi = O("Tabovi", soba, typeof(Slajder_i_Kliker)).GetComponent<Slajder_i_Kliker>();
		tabovi.InterfejsSkripta = soba.transform;
		tabovi.parent_od_dugmica = O("Dugmici", tabovi.gameObject).transform;
		b.kategorije = new Transform[broj.Length];
		for (int k = 0; k < broj.Length; k++)
		{
			string ime = Regex.Replace(kljucevi[k], "^(Selektovana?|[kK]oj[eia])", "");
			O(ime + "Tab", tabovi.parent_od_dugmica.gameObject);
			b.kategorije[k] = O(ime, soba).transform;
			for (int i = 0; i < broj[k]; i++) O(ime + i, b.kategorije[k].gameObject);
		}
		SliderClickerRotational boje = O("BojeSlajder", soba, typeof(SliderClickerRotational)).GetComponent<SliderClickerRotational>();
		boje.InterfejsSkripta = soba.transform;
		boje.parent_od_dugmica = boje.objekat_koji_se_rotira = O("Boje", boje.gameObject).transform;
		for (int i = 0; i < 9; i++) O("Krug", O("Slika", O("Boja" + i, boje.parent_od_dugmica.gameObject, typeof(Animation))), typeof(SpriteRenderer));
		b.bojeSlajder = boje;
	}
}
