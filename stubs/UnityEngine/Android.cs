// Stand-in for the Unity engine's Android bridge (not Unity, not a device): AndroidJavaClass/AndroidJavaObject
// stand for the device and its store, ad and sign-in services. Each call to the activity is printed as
// `[device] Method(args)`; it answers, as the device's UnitySendMessage does, only what the scripts wait for:
// a rewarded video is available and watched to the end; installed-app and download checks answer "none
// installed"; a page or app that a call opens (RazneFunkcije, the interstitial of Reklame) sends the game to the
// background and back, as the user's return does; an invite is sent to one friend. On a device whose sound is turned
// down (Player's setting) the host activity starts the game itself, asking for the volume notice. Every purchase
// stays unpaid: no call here ever answers KupioInApp.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call to the activity, in order (the host and tests read it).</summary>
		public static readonly List<string> Pozivi = new List<string>();
		static int proveraDownloada;
		/// <summary>Set by Player at each start on a device whose sound is turned down: at the game's first call the host
		/// activity starts the game (PodesiJezik, then UpaliIgru("pali") for the volume notice); cleared once done.</summary>
		public static bool PokreceIgru;
		protected readonly string klasa;

		public AndroidJavaObject(string className, params object[] args) { klasa = className; }

		public T GetStatic<T>(string polje)
		{
			object o = typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(klasa + "." + polje) : (object)default(T);
			return (T)o;
		}
		public T Call<T>(string metoda, params object[] args) { Call(metoda, args); return default(T); }

		public void Call(string metoda, params object[] args)
		{
			string poziv = metoda + "(" + string.Join(", ", args) + ")";
			Pozivi.Add(poziv);
			Console.WriteLine("[device] " + poziv);
			string arg = args.Length > 0 ? Convert.ToString(args[0]) : "";
			if (PokreceIgru)
			{
				PokreceIgru = false;
				Engine.PosaljiPoruku("Komunikacija", "PodesiJezik", "Engleski");
				Engine.PosaljiPoruku("Komunikacija", "UpaliIgru", "pali");
			}
			switch (metoda)
			{
				case "ProveraVideoReklama":
					Engine.PosaljiPoruku("Komunikacija", "ProverioVideoReklame", "ima");
					break;
				case "PustiVideoReklame":
					Engine.PosaljiPoruku("Komunikacija", "UgasiZvukZaVideoReklame", arg);
					Engine.PosaljiPoruku("Komunikacija", "OdgledaoVideoReklame", arg);
					Engine.PosaljiPoruku("Komunikacija", "UpaliZvukZaVideoReklame", arg);
					break;
				case "ProveriInstaliraneAplikacije":
					foreach (string app in new[] { "Facebook", "Twitter", "vkontakte", "youtube", "instagram", "tumblr" })
						Engine.PosaljiPoruku("Komunikacija", "PodesavamAkoNemaInstalirane", app);
					Engine.PosaljiPoruku("Komunikacija", "PodesiIkoniceNakonProvere", "");
					break;
				case "Reklame":
				case "RazneFunkcije":
					Engine.IzlazakIPovratak();
					if (arg != "CallGoogleInvite") break;
					Engine.PosaljiPoruku("Komunikacija", "Invajtovao", "prijatelj1");
					Engine.PosaljiPoruku("Komunikacija", "UspesanGoogleInvite", "1");
					break;
				case "ProveriDownload":
					proveraDownloada++;
					break;
				case "VratiNakonProvere":
					Engine.PosaljiPoruku("Komunikacija", "VracaNakonProvere", new string('n', proveraDownloada));
					proveraDownloada = 0;
					break;
			}
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
