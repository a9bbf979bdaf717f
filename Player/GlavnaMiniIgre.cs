using UnityEngine;
using static Graditelj;

/// <summary>Mini games in the main scene: the music room, the mini-games list, the too-tired and try-these dialogs.</summary>
public static partial class Scene
{
	static partial void GlavnaMiniIgre(GlavnaScena g)
	{
		// Room 9: six strings a chord, five chords (C, G, D, Am, Em); the piano part pays coins while open.
		GameObject sviranje = g.sobe2D[9];
		for (int i = 1; i <= 30; i++) O("Nota" + i, sviranje).transform.localPosition = new Vector3(i * 0.1f, 0, 0);
		Deca(sviranje, "AccordCDugme", "AccordGDugme", "AccordDDugme", "AccordAmDugme", "AccordEmDugme", "CloseSviranjeDuggme", "CoinsHolderDugme", "ScreenshotDugme", "RecordVideosDugme");
		sviranje.GetComponent<SviranjeSoba>().gradientPar = new Gradient();
		Duzine["SviranjeSoba.Note"] = 30;
		Duzine["SviranjeSoba.ziceAnimatori"] = 6;
		SviranjeKlaviraSoba klavir = g.sobe3D[9].AddComponent<SviranjeKlaviraSoba>();
		klavir.novcic = O("novcic", g.sobe3D[9]);
		O("Novcic", klavir.novcic);
		Duzine["KontrolaZvuka.Zvuci"] = 100;

		// Screen 4: the built-in list (Igra1-16) and the panel of downloaded games, built from the two button prefabs.
		GameObject ekran = g.ekrani[4];
		ekran.AddComponent<KontrolaInstaliranih>();
		GameObject orig = O("sliderHolderOrig", ekran);
		for (int i = 1; i <= 16; i++) O("Igra" + i, orig);
		ekran.GetComponent<MiniGamesEkran>().sliderHolderOrig = orig.transform;
		Deca(ekran, "xMiniDugme", "CoinsHolderDugme");
		foreach (string ime in new[] { "ParnoDugme", "NeparnoDugme" })
		{
			if (Resources.Load("MiniGamesDugmici/" + ime) != null) continue;
			GameObject dugme = O(ime);
			GameObject ikonica = O("Ikonica", O("Okvir", O("Pozadina", dugme)));
			O("Ime", ikonica).AddComponent<TextMesh>();
			O("Slika", ikonica).AddComponent<MeshRenderer>();
			GameObject znak = O("Znak", O("Instalirana", dugme));
			O("Igraj", znak); O("Preuzmi", znak);
			Engine.NapraviSablon("MiniGamesDugmici/" + ime, dugme);
		}

		Deca(g.dijalozi[2], "xDugmeToTired", "PotionDugme");
		O("xDugmeTryThese", g.dijalozi[10]);
	}
}
