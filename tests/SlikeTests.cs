/*
 * Tests take photos with the screenshot, selfie and camera-room buttons. They then check the PNG
 * files under podaci, the brojka counter, the share screen and the [device] or [Everyplay] lines
 * in Izlaz. Photo files are numbered from 1 and located through Slika. The gallery test takes two
 * shots and then walks through them, shares and deletes them. The camera test drives drag and
 * two-finger gestures by setting Input.DrugiPrst alongside the pressed point.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Photos: the screenshot, the selfie, the camera photo room, the gallery with its sharing, video recording.</summary>
public class SlikeTests : Igranje
{
	/// <summary>
	/// For n = 1 this gives the full podaci path followed by /MyTalkingPanda/Photo01.png.
	/// </summary>
	string Slika(int n) { return Path.GetFullPath(podaci) + "/MyTalkingPanda/Photo0" + n + ".png"; }

	[Fact]
	public void ScreenshotSkrivaHUDPiseSlikuIOtvaraShare()
	{
		UDnevnuSobu();
		Komande("tap ScreenshotDugme");
		// The shared room HUD is hidden while the shot is being taken.
		Assert.False(Objekat("ZajednickoZaSobe").activeSelf);
		Komande("wait 1");
		Assert.True(File.Exists(Slika(1)));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.Contains("[device] OsveziGaleriju(" + Slika(1) + ")", Izlaz);
		Assert.True(Objekat("7ShareEkran").activeInHierarchy);
		// The captured texture is as wide as the screen.
		Assert.Equal(Screen.width, Skripta<ShareSlikeEkran>().matGlavni.mainTexture.width);

		// A lost counter never overwrites a photo: the next free number is taken.
		PlayerPrefs.DeleteKey("brojka");
		// With the counter key gone, the second shot still goes to Photo02 rather than over
		// Photo01, and the counter is stored as 2.
		Komande("tap xDugme", "tap ScreenshotDugme", "wait 1");
		Assert.True(File.Exists(Slika(2)));
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
	}

	[Fact]
	public void SelfiePiseSlikuAEscapeIzlaziIzSelfieModa()
	{
		UDnevnuSobu();
		// The first escape leaves selfie mode on and the HUD camera off. Only the second escape
		// exits, and no photo is written.
		Komande("tap TakeASelfieDugme", "key escape", "wait 2");
		Assert.True(Objekat("selfieModeScreen").activeSelf);
		Assert.False(Objekat("HudKamera").activeSelf);
		Komande("key escape", "wait 3");
		Assert.False(Objekat("selfieModeScreen").activeSelf);
		Assert.True(Objekat("HudKamera").activeSelf);
		Assert.False(File.Exists(Slika(1)));

		Komande("tap TakeASelfieDugme", "wait 2", "tap SelfieCameraButtonCollider", "wait 3");
		Assert.True(File.Exists(Slika(1)));
		Assert.True(Objekat("7ShareEkran").activeInHierarchy);
		// posleSelfija is set when the share screen was reached from a selfie.
		Assert.True(ShareSlikeEkran.posleSelfija);
	}

	[Fact]
	public void SlikanjeKameromPomeraModelISlika()
	{
		UDnevnuSobu();
		Komande("tap SlikajSeDugme", "wait 1");
		Assert.True(Objekat("Tutorijal").activeSelf);
		Komande("tap Tutorijal", "tap SwitchCameraDugme", "wait 1");
		Assert.False(Objekat("Tutorijal").activeSelf);
		// A negative y scale means the camera picture is flipped after the switch.
		Assert.True(Skripta<SlikanjeSaKameru>().SlikaPrava.transform.localScale.y < 0);

		KontrolaModelaSlikanje model = Skripta<KontrolaModelaSlikanje>();
		Vector3 p = Camera.main.WorldToScreenPoint(Objekat("3DModelKol").transform.position);
		Vector3 pocetak = model.Avatar.position;
		// Dragging the pressed model 100 pixels to the right moves the avatar to the right.
		Komande("press 3DModelKol", "move " + (p.x + 100) + " " + p.y);
		Assert.True(model.Avatar.position.x > pocetak.x);
		Komande("move " + p.x + " " + p.y);
		// The second finger starts 100 pixels right of the first and then moves to (141.42,
		// 141.42). The gap grows from 100 to about 200, which doubles the scale, and the angle
		// turns from 0 to 45 degrees.
		Input.DrugiPrst = p + new Vector3(100, 0, 0);
		Komande("wait 0.1");
		Input.DrugiPrst = p + new Vector3(141.42f, 141.42f, 0);
		Komande("wait 0.1");
		Assert.Equal(2f, model.AvatarDete.localScale.x, 2);
		Assert.Equal(45f, model.Avatar.rotation.eulerAngles.x, 1);
		// Clearing the second finger ends the pinch before release. Reset then puts the scale back
		// to 1.
		Input.DrugiPrst = null;
		Komande("release", "tap ResetDugme");
		Assert.Equal(1f, model.AvatarDete.localScale.x);

		Komande("tap DonePhotoDugme", "wait 1");
		Assert.True(File.Exists(Slika(1)));
		Assert.True(Objekat("7ShareEkran").activeInHierarchy);
		Komande("tap xDugme", "tap SlikajSeDugme", "wait 1");
		// On the second visit the tutorial does not open by itself.
		Assert.False(Objekat("Tutorijal").activeSelf);
		// Back closes the tutorial first, then leaves the room.
		Komande("tap HelpDugme");
		Assert.True(Objekat("Tutorijal").activeSelf);
		Komande("key escape");
		Assert.False(Objekat("Tutorijal").activeSelf);
		Assert.True(Objekat("12.SlikanjeKamerom2D").activeSelf);
		Komande("key escape", "wait 1");
		Assert.False(Objekat("12.SlikanjeKamerom2D").activeSelf);
		Assert.True(Objekat("0.DnevnaSoba2D").activeSelf);
	}

	[Fact]
	public void GalerijaListaDeliIBriseSlike()
	{
		UDnevnuSobu();
		// Two screenshots make Photo01 and Photo02. The share screen starts on the newer one, so
		// the left arrow goes to photo 1.
		Komande("tap ScreenshotDugme", "wait 1", "tap xDugme", "tap ScreenshotDugme", "wait 1");
		Komande("tap StrelicaLevoDugme", "tap FaceDugme", "wait 1");
		Assert.Contains("[device] ShareSlikeFB(" + Slika(1) + ")", Izlaz);
		// The right arrow returns to photo 2 for the other share targets.
		Komande("tap StrelicaDesnoDugme", "tap TwitterDugme", "tap InstagramDugme", "tap TumblrDugme", "tap DefaultDugme", "wait 1");
		Assert.Contains("[device] ShareSlikeTW(" + Slika(2) + ", Engleski)", Izlaz);
		Assert.Contains("[device] ShareSlikeIN(" + Slika(2) + ")", Izlaz);
		Assert.Contains("[device] TumbrlShareSlike(" + Slika(2) + ", Engleski)", Izlaz);
		Assert.Contains("[device] DefaultShareSlike(" + Slika(2) + ")", Izlaz);

		// Deleting steps to the photo left; with one photo left the arrows go, with none the screen closes.
		Komande("tap DeleteDugme");
		Assert.False(File.Exists(Slika(2)));
		// With one photo left, the left arrow is hidden.
		Assert.False(Objekat("7ShareEkran").transform.Find("StrelicaLevoDugme").gameObject.activeSelf);
		Komande("tap DeleteDugme");
		Assert.False(File.Exists(Slika(1)));
		Assert.False(Objekat("7ShareEkran").activeInHierarchy);
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
	}

	[Fact]
	public void SnimanjeVideaPaDeljenje()
	{
		UDnevnuSobu();
		EveryPlayKontrola snimanje = Skripta<EveryPlayKontrola>();
		Komande("tap RecordVideosDugme");
		Assert.Contains("[Everyplay] StartRecording", Izlaz);
		// The record icon's animator flag snima is set while recording.
		Assert.True(snimanje.recordIco.GetBool("snima"));
		Komande("wait 2", "tap RecordVideosDugme");
		Assert.Contains("[Everyplay] StopRecording", Izlaz);
		// Stopping the recording sets metadata and opens the sharing modal.
		Assert.Contains("[Everyplay] SetMetadata(Name, ", Izlaz);
		Assert.Contains("[Everyplay] ShowSharingModal", Izlaz);
		Assert.False(snimanje.recordIco.GetBool("snima"));
	}
}
