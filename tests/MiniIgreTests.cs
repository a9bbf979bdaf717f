using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>Mini games: the music room, the list (built-in and downloaded), the mini-game scenes with their pause and end screens.</summary>
public class MiniIgreTests : Igranje
{
	/// <summary>A first start, then a start into the main rooms (with the stand-in server when one is given).</summary>
	void UGlavnuSobu(string server = null)
	{
		Pokreni("wait 4");
		Igra.Zavrsi();
		Igra.Pokreni(podaci, server);
		Komande("wait 5");
	}

	[Fact]
	public void SviranjeZiceIAkordiSvirajuKoiniRastu()
	{
		UGlavnuSobu();
		Komande("tap MiniGamesDugme", "wait 1", "tap Igra9", "wait 1", "press Nota1", "move Nota2");
		Assert.True(Objekat("Note0").GetComponent<AudioSource>().isPlaying);
		Assert.True(Objekat("Note1").GetComponent<AudioSource>().isPlaying);
		Komande("release", "tap AccordEmDugme", "wait 1");
		Assert.True(Objekat("Note29").GetComponent<AudioSource>().isPlaying);
		Komande("wait 31", "tap CloseSviranjeDuggme", "wait 1", "tap xMiniDugme", "wait 3");
		Assert.True(Objekat("0.DnevnaSoba2D").activeInHierarchy);
		Assert.Equal(510, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void ListaUgradjeneISaServeraUmoranPasDobijaDijalog()
	{
		Pokreni("wait 4");
		Igra.Zavrsi();
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefs.Save();
		Igra.Pokreni(podaci);
		Komande("wait 5", "tap MiniGamesDugme", "wait 1");
		Assert.True(Objekat("Igra11").activeInHierarchy);
		Komande("tap Igra8", "wait 1");
		Assert.True(Objekat("2ToTiredDialog").activeInHierarchy);
		Assert.Equal(1, Engine.Scena);
		TcpListener slobodan = new TcpListener(IPAddress.Loopback, 0);
		slobodan.Start();
		int port = ((IPEndPoint)slobodan.LocalEndpoint).Port;
		slobodan.Stop();
		using (StandinServer server = new StandinServer(port))
		{
			UGlavnuSobu(server.Adresa);
			Komande("tap MiniGamesDugme", "wait 1");
		}
		Assert.False(Objekat("sliderHolderOrig").activeInHierarchy);
		Assert.Contains("Ime: Catch the Puppy", Igra.Prikaz());
	}
}
