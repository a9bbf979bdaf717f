using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start command does, in a data folder of its own, and keeps what it printed.</summary>
public abstract class Igranje : IDisposable
{
	protected readonly string podaci = Path.Combine(Path.GetTempPath(), "igra-" + Guid.NewGuid().ToString("N"));
	readonly StringBuilder izlaz = new StringBuilder();
	readonly TextWriter stari = Console.Out;

	protected Igranje()
	{
		Console.SetOut(new StringWriter(izlaz));
		UnityEngine.Random.InitState(1);
	}

	protected string Izlaz { get { return izlaz.ToString(); } }
	/// <summary>The stand-in server's address that the starts point the scripts' hosts at (none: offline).</summary>
	protected string server;
	/// <summary>The device's sound is turned down (the start command's DEVICE_SOUND_DOWN).</summary>
	protected bool zvukUtisan;

	/// <summary>A start of the game from the start command, then the typed commands.</summary>
	protected void Pokreni(params string[] komande)
	{
		Igra.Pokreni(podaci, server, zvukUtisan);
		Komande(komande);
	}

	/// <summary>A first start (it goes to the intro), then a later one into the main living room, then the commands.</summary>
	protected void UDnevnuSobu(params string[] komande)
	{
		Pokreni("wait 4");
		PonovoPokreni("wait 5");
		Komande(komande);
	}

	protected void Komande(params string[] komande)
	{
		foreach (string k in komande) Igra.Komanda(k);
	}

	/// <summary>Leaves the game as a user does and starts it again.</summary>
	protected void PonovoPokreni(params string[] komande)
	{
		Igra.Zavrsi();
		Pokreni(komande);
	}

	/// <summary>A free port on this machine's loopback address, for a stand-in server of a test.</summary>
	protected static int SlobodanPort()
	{
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	protected static GameObject Objekat(string ime) { return Engine.SviObjekti().FirstOrDefault(o => o.name == ime); }
	protected static T Skripta<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public void Dispose()
	{
		Console.SetOut(stari);
		try { Directory.Delete(podaci, true); } catch (IOException) { }
	}
}
