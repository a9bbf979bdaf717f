using UnityEngine;
using static Graditelj;

/// <summary>
/// The photo part of the main scene: the screenshot controller, the living room's selfie mode, the camera
/// photo room (12), the share/gallery screen (7) and the video recording control.
/// </summary>
public static partial class Scene
{
	static partial void GlavnaSlike(GlavnaScena g)
	{
		// The share screen's main quad shows what the screenshot and the selfie draw into one material.
		ShareSlikeEkran share = g.ekrani[7].GetComponent<ShareSlikeEkran>();
		share.matGlavni = new Material { name = "SlikanaSlika1" };
		share.slika = O("slika", g.ekrani[7]);
		share.StrelicaLevo = O("StrelicaLevoDugme", g.ekrani[7]);
		share.StrelicaDesno = O("StrelicaDesnoDugme", g.ekrani[7]);
		Deca(g.ekrani[7], "xDugme", "DeleteDugme", "InstagramDugme", "TwitterDugme", "FaceDugme", "TumblrDugme", "DefaultDugme");

		// Selfie: the button in the living room's HUD, the selfie screen with its camera button in the 3D room.
		DnevnaSoba dnevna = g.sobe2D[0].GetComponent<DnevnaSoba>();
		GameObject selfieDugme = O("TakeASelfieDugme", g.sobe2D[0]);
		dnevna.SlikanaSlika1 = share.matGlavni;
		dnevna.selfieModeScreen = O("selfieModeScreen", g.sobe3D[0]);
		O("SelfieCameraButtonCollider", dnevna.selfieModeScreen);

		ScreenShotKontroler ss = O("ScreenShotKontroler", g.hud, typeof(ScreenShotKontroler)).GetComponent<ScreenShotKontroler>();
		ss.zajednickoZaSobe = g.zajednicko;
		ss.slika = share.slika;
		ss.SlikanaSlika1 = share.matGlavni;
		ss.DugmiciDnevnaZagasenje = new[] { selfieDugme };

		// The pet's animations last a few seconds; the selfie (9) stays until the selfie is taken, and its state
		// tells when to hold the pose.
		KontrolaAnimacija ka = g.ljubimac;
		ka.niz_animacija[9].brojka_animacije = 9;
		ka.niz_animacija[9].vraca_se_u_idle = false;
		Stanje(ka.avatarAnimatorKuce, "BrojAnimacije", 9, new SkriptaZAStanjeTakeASelfie());

		// Room 12: the camera backdrop's buttons, and the pet that one finger drags and two pinch and twist.
		SlikanjeSaKameru kamera = g.sobe2D[12].GetComponent<SlikanjeSaKameru>();
		kamera.switchCameraDugme = O("SwitchCameraDugme", g.sobe2D[12]);
		Deca(g.sobe2D[12], "DonePhotoDugme", "BackDugme", "HelpDugme", "ResetDugme");
		KontrolaModelaSlikanje model = O("KontrolaModelaSlikanje", g.sobe3D[12], typeof(KontrolaModelaSlikanje)).GetComponent<KontrolaModelaSlikanje>();
		model.modelCollider = O("3DModelKol", model.gameObject);
		model.avatarAnimator = ka.avatarAnimatorKuce;

		// Video recording: the shared record button shows when the service is ready.
		EveryPlayKontrola snimanje = O("EveryPlayKontrola", g.hud, typeof(EveryPlayKontrola)).GetComponent<EveryPlayKontrola>();
		snimanje.recordDugme = g.zajednicko.transform.Find("RecordVideosDugme").gameObject;
		snimanje.recordDugme.AddComponent<RecordCamkordDugme>().everyPlay = snimanje;
	}
}
