/*
 * Builds scene 11 in two parallel layers, the 3D objects under Sve3D and the screens under HUD,
 * and connects the tutorial scripts that guide the player through them. Each of the five rooms
 * gets a 3D object and a 2D object at the same index, and the 2D one carries that room's script.
 * The flow, energy and room scripts then share the four room buttons, the speech bubbles and one
 * loader. The naming dialog and the level-up reward are wired last because they refer back to the
 * pet, the bedroom and the loader, and both start inactive like the rooms.
 */
using System;
using UnityEngine;
using static Graditelj;

/// <summary>Scene 11, the guided first session: the four rooms and tooth brushing, pet naming, the level-up reward and the loader to the main rooms.</summary>
public static partial class Scene
{
	static partial void Tutorijal()
	{
		Kamera("HudKamera", false);
		GameObject sve3D = O("Sve3D");
		// Each root gets the kameraZaDodir value that matches its layer: Main Camera, which
		// Izgradi adds for scene 11, for the 3D side, and HudKamera for the HUD.
		sve3D.kameraZaDodir = "Main Camera";
		GameObject hud = O("HUD");
		hud.kameraZaDodir = "HudKamera";

		// The pet, with its belly and head colliders; tooth brushing hides it on its own.
		GameObject pas = O("KontrolaAnimacija", typeof(KontrolaAnimacijaTut));
		pas.kameraZaDodir = "Main Camera";
		Deca(pas, "StomakKol", "GlavaKol");
		KontrolaAnimacijaTut animacije = pas.GetComponent<KontrolaAnimacijaTut>();
		animacije.avatarAnimator = O("avatarAnimator", pas).AddComponent<Animator>();
		animacije.trideSve = sve3D;
		animacije.niz_animacija = new KontrolaAnimacijaTut.Animacija[21];
		// All 21 entries, indexed 0 to 20, carry their own index as brojka_animacije and the same
		// duzina_animacije of 3f.
		for (int i = 0; i < 21; i++) animacije.niz_animacija[i] = new KontrolaAnimacijaTut.Animacija { brojka_animacije = i, duzina_animacije = 3f };

		// Rooms by the index KontrolaProtokaKrozEkraneTut gives them.
		Type[] skripte = { typeof(DnevnaSobaTut), typeof(KuhinjaSobaTut), typeof(KupatiloSobaTut), typeof(SpavacaSobaTut), typeof(PranjeZubaSobaTut) };
		// Names and scripts line up with the room index. For example, i = 2 builds
		// 2.KupatiloSoba3D and 2.KupatiloSoba2D, and the 2D object carries KupatiloSobaTut.
		string[] imenaSoba = { "0.DnevnaSoba", "1.KuhinjaSoba", "2.KupatiloSoba", "3.SpavacaSoba", "4.PranjeZuba" };
		KontrolaEkrana3D ekrani3D = O("KontrolaEkrana3D", typeof(KontrolaEkrana3D)).GetComponent<KontrolaEkrana3D>();
		ekrani3D.sve3D = sve3D;
		ekrani3D.TriDModel = pas;
		ekrani3D.sobe3D = new GameObject[5];
		KontrolaEkranaHUDTut ekraniHUD = O("KontrolaEkranaHUDTut", typeof(KontrolaEkranaHUDTut)).GetComponent<KontrolaEkranaHUDTut>();
		ekraniHUD.sobe2D = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			ekrani3D.sobe3D[i] = O(imenaSoba[i] + "3D", sve3D);
			ekraniHUD.sobe2D[i] = O(imenaSoba[i] + "2D", hud, skripte[i]);
			ekrani3D.sobe3D[i].SetActive(false);
			ekraniHUD.sobe2D[i].SetActive(false);
		}
		// The GetComponent calls below depend on that order: sobe[0] carries DnevnaSobaTut,
		// sobe[1] KuhinjaSobaTut, sobe[3] SpavacaSobaTut and sobe[4] PranjeZubaSobaTut.
		GameObject[] sobe = ekraniHUD.sobe2D;

		// The room buttons with their meters and the skip button, shared by the rooms.
		GameObject zajednicko = O("ZajednickoZaSobe", hud);
		O("SkipDugme", zajednicko);
		// Only the first four rooms get buttons. This one array, in the order of imena, supplies
		// the meter transforms, the four fields of the energy script and protok.ZajednickoZaSobe.
		DugmeSoba[] dugmad = new DugmeSoba[4];
		string[] imena = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
		for (int i = 0; i < 4; i++) dugmad[i] = O(imena[i], zajednicko, typeof(DugmeSoba)).GetComponent<DugmeSoba>();
		O("DugmiciSredinaTut", zajednicko, typeof(DugmiciSredinaTut)).GetComponent<DugmiciSredinaTut>().dugmiciEnergija = Array.ConvertAll(dugmad, d => d.transform);
		KontrolaEnergijaTut energija = O("KontrolaEnergija", hud, typeof(KontrolaEnergijaTut)).GetComponent<KontrolaEnergijaTut>();
		energija.dnevnaDugme = dugmad[0]; energija.kuhinjaDugme = dugmad[1]; energija.kupatiloDugme = dugmad[2]; energija.spavacaDugme = dugmad[3];

		// One loader to PozicijePandePoSobama.indeksGlavneSceneMali, shared by the flow script,
		// the naming dialog and the reward screen.
		GameObject loader = LoaderScene("loader", null, PozicijePandePoSobama.indeksGlavneSceneMali);

		KontrolaProtokaKrozEkraneTut protok = O("KontrolaProtokaKrozEkraneTut", hud, typeof(KontrolaProtokaKrozEkraneTut)).GetComponent<KontrolaProtokaKrozEkraneTut>();
		protok.ZajednickoZaSobe = Array.ConvertAll(dugmad, d => d.gameObject);
		protok.SpeechBubbles = new GameObject[6];
		// There are six bubbles, indexed 0 to 5. The rooms below take bubbles 0, 2 and 5, and the
		// others are reached only through protok.
		for (int i = 0; i < 6; i++) protok.SpeechBubbles[i] = O("SpeechBubble" + i, hud);
		protok.rukaKuhinja = O("rukaKuhinja", zajednicko, typeof(RukaPozicija));
		protok.rukaKupatilo = O("rukaKupatilo", zajednicko, typeof(RukaPozicija));
		protok.rukaKuhinja.SetActive(false);
		protok.rukaKupatilo.SetActive(false);
		protok.lodaer = loader;

		// Living room: petting hint and the canvas with the picture in its third child.
		sobe[0].GetComponent<DnevnaSobaTut>().BubbleMazenja = protok.SpeechBubbles[0];
		GameObject platno = O("platno", sobe[0]);
		Deca(platno, "Ram", "Podloga", "Slika");
		sobe[0].GetComponent<DnevnaSobaTut>().platno = platno;

		// Kitchen: the food to drag to the mouth.
		KuhinjaSobaTut kuhinja = sobe[1].GetComponent<KuhinjaSobaTut>();
		kuhinja.buubleKuhinja = protok.SpeechBubbles[2];
		kuhinja.avatarAnim = animacije.avatarAnimator;
		kuhinja.pozicijaUsta = O("Usta", sobe[1]).transform;
		kuhinja.pozicijaUsta.gameObject.kameraZaDodir = "HudKamera";
		O("Hrana1", sobe[1]).transform.position = new Vector3(0, -3, 0);

		O("ZubiCol", sobe[2]);
		O("LampaCol", sobe[3]);
		GameObject probudi = O("BubbleProbudi", hud);
		probudi.SetActive(false);
		// The bedroom holds bubble 5 and BubbleProbudi, and BubbleProbudi starts hidden.
		sobe[3].GetComponent<SpavacaSobaTut>().bubbles = new[] { protok.SpeechBubbles[5], probudi };

		// Tooth brushing: the brush, its tip, the six mouth zones and the close button.
		KontrolaPranjaZubaTut2 pranje = sobe[4].AddComponent<KontrolaPranjaZubaTut2>();
		pranje.animacijePranjeZuba = O("KontrolaAnimacijaPranjeZuba", sobe[4], typeof(KontrolaAnimacijaPranjeZubaTut)).GetComponent<KontrolaAnimacijaPranjeZubaTut>();
		pranje.animacijePranjeZuba.animatorPasPranjeZuba = PasPranjeZuba(pranje.animacijePranjeZuba.gameObject);
		GameObject cetkica = O("Cetkica", sobe[4]);
		pranje.CetkicaCelaTransform = cetkica.transform;
		pranje.vrhCetkice = O("vrhCetkice", cetkica, typeof(KolizijaSaStrokomNaZubima)).transform;
		// Builds UstaKolDoleLevo through UstaKolGoreDesno from the six zone names.
		foreach (string zona in new[] { "DoleLevo", "DoleSredina", "DoleDesno", "GoreLevo", "GoreSredina", "GoreDesno" }) O("UstaKol" + zona, sobe[4]);
		Deca(sobe[4], "DesnoOkoKoliderZaKlik", "LevoOkoKoliderZaKlik", "GlavaKoliderZaKlik");
		pranje.closeDugme = O("CloseDugme", sobe[4]);
		pranje.RukaTut2 = O("RukaTut2", sobe[4]);
		pranje.RukaTut2.SetActive(false);
		// The shared button holder is the only entry of DugmiciUgasiti.
		sobe[4].GetComponent<PranjeZubaSobaTut>().DugmiciUgasiti = new[] { zajednicko };

		// Naming the pet, then the reward of the level-up screen.
		GameObject imenovanje = O("NameYourPat", hud, typeof(NameYourPat));
		Deca(imenovanje, "EditDugme", "OkDugme", "xDugme");
		GameObject levelUp = O("LevelUpEkranTut", hud, typeof(LevelUpEkranTut));
		LevelUpEkranTut nagrada = levelUp.GetComponent<LevelUpEkranTut>();
		nagrada.spavacaSoba = sobe[3];
		nagrada.zajednickoZaSobe = zajednicko;
		nagrada.lodaer = loader;
		NameYourPat ime = imenovanje.GetComponent<NameYourPat>();
		ime.kontrolaAnimacije = pas;
		ime.loader = loader;
		ime.RewardDijalog = levelUp;
		sobe[3].GetComponent<SpavacaSobaTut>().upaliNameYourPat = imenovanje;
		imenovanje.SetActive(false);
		levelUp.SetActive(false);

		O("KontrolaZvuka", typeof(KontrolaZvuka));
		O("xmlParserTut", hud, typeof(xmlParserTut));
		O("PozicijePandePoSobamaTut", typeof(PozicijePandePoSobamaTut));
		// Izgradi empties Duzine before building, so these counts cover this scene only. The loop
		// below adds eleven more entries, for example PozicijePandePoSobamaTut.kapeObjekti = 18.
		Duzine["KontrolaZvuka.Zvuci"] = 97;
		Duzine["xmlParserTut.Tekstovi"] = 16;
		foreach (var (polje, n) in new[] { ("konzoleGamesDnevna", 4), ("konzoleVezbanjeDnevna", 4), ("dodaciZaZidove", 10), ("frizideri", 4), ("prozori", 4),
			("bojeOgledala", 4), ("Lampe", 4), ("Kreveti", 4), ("naocareObjekti", 14), ("kapeObjekti", 18), ("odelaObjekti", 13) })
			Duzine["PozicijePandePoSobamaTut." + polje] = n;
	}
}
