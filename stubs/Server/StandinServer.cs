// Stand-in server for the hosts that the scripts name (the newsletter and the mini-games feed), not those
// services: it listens on 127.0.0.1 only. Start: `dotnet run --project stubs/Server -- PORT [VERSION]` (VERSION: the
// game version that the mini-games feed names, default 1), then start the game with STANDIN_SERVER=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

public sealed partial class StandinServer : IDisposable
{
	readonly HttpListener slusalac = new HttpListener();
	/// <summary>Path → handler giving the status, the content type and the body.</summary>
	readonly Dictionary<string, Func<HttpListenerRequest, (int status, string tip, byte[] telo)>> rute = new Dictionary<string, Func<HttpListenerRequest, (int, string, byte[])>>();
	public string Adresa { get; private set; }

	partial void DodajNewsletter();
	partial void DodajMiniIgre(int verzija);

	public StandinServer(int port, int verzija = 1)
	{
		DodajNewsletter();
		DodajMiniIgre(verzija);
		Adresa = "http://127.0.0.1:" + port;
		slusalac.Prefixes.Add(Adresa + "/");
		slusalac.Start();
		new Thread(Slusaj) { IsBackground = true }.Start();
	}

	void Slusaj()
	{
		while (slusalac.IsListening)
		{
			HttpListenerContext k;
			try { k = slusalac.GetContext(); }
			catch (Exception) { return; }
			(int status, string tip, byte[] telo) odgovor = rute.TryGetValue(k.Request.Url.AbsolutePath, out var ruta) ? ruta(k.Request) : (404, "text/plain", Encoding.UTF8.GetBytes("not found"));
			Console.WriteLine("[server] " + k.Request.HttpMethod + " " + k.Request.Url.AbsolutePath + " -> " + odgovor.status);
			k.Response.StatusCode = odgovor.status;
			k.Response.ContentType = odgovor.tip;
			k.Response.OutputStream.Write(odgovor.telo, 0, odgovor.telo.Length);
			k.Response.Close();
		}
	}

	public void Dispose() { slusalac.Close(); }

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
		using (StandinServer s = new StandinServer(port, args.Length > 1 ? int.Parse(args[1]) : 1))
		{
			Console.WriteLine("Stand-in server on " + s.Adresa + " (Ctrl+C stops it)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
