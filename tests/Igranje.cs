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

	/// <summary>A start of the game from the start command, then the typed commands.</summary>
	protected void Pokreni(params string[] komande)
	{
		Igra.Pokreni(podaci, server);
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

	protected static GameObject Objekat(string ime) { return Engine.SviObjekti().FirstOrDefault(o => o.name == ime); }
	protected static T Skripta<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public void Dispose()
	{
		Console.SetOut(stari);
		try { Directory.Delete(podaci, true); } catch (IOException) { }
	}
}
