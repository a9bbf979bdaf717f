using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity's part of running the game: sets the engine stand-in up, boots scene 0 and turns typed commands
/// into input and frames. Game time moves only by commands, in frames of 1/30 s.
/// </summary>
public static class Igra
{
	public static bool Zavrseno { get { return UnityEngine.Application.Zavrseno; } }

	/// <summary>Starts the game as a new process would: fresh objects and statics, prefs read from the data folder;
	/// `zvukUtisan`: the device's sound is turned down.</summary>
	public static void Pokreni(string podaci = null, string server = null, bool zvukUtisan = false)
	{
		Staticki.Vrati();
		Engine.Resetuj();
		Social.Odjavi();
		UnityEngine.Application.Zavrseno = false;
		UnityEngine.Application.persistentDataPath = Path.GetFullPath(string.IsNullOrEmpty(podaci) ? "PlayerData" : podaci);
		Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
		PlayerPrefs.Ponovo();
		UnityEngine.Resources.Folder = NadjiResources();
		WWW.Preusmerenja.Clear();
		if (!string.IsNullOrEmpty(server))
			foreach (string host in Scene.Hostovi) WWW.Preusmerenja[host] = server;
		UnityEngine.Application.internetReachability = string.IsNullOrEmpty(server) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		AndroidJavaObject.PokreceIgru = zvukUtisan;
		SceneManager.Imena.Clear();
		foreach (KeyValuePair<int, string> s in Scene.Imena) SceneManager.Imena[s.Value] = s.Key;
		Engine.GraditeljScene = Scene.Izgradi;
		Engine.DopuniKomponentu = Graditelj.UgradjenaKomponenta;
		Engine.UcitajScenu(0);
	}

	/// <summary>Ends as the app does when the user leaves it: pause, quit, prefs saved.</summary>
	public static void Zavrsi()
	{
		if (!Zavrseno)
		{
			Engine.Aplikaciji("OnApplicationPause", true);
			Engine.Zatvori();
		}
		PlayerPrefs.Save();
	}

	static string NadjiResources()
	{
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			if (Directory.Exists(Path.Combine(d.FullName, "Resources", "Lokalizacija"))) return Path.Combine(d.FullName, "Resources");
		return Path.GetFullPath("Resources");
	}

	public static void Frejmovi(int n) { for (int i = 0; i < n && !Zavrseno; i++) Engine.Frame(); }
	public static void Cekaj(float sekunde) { Frejmovi(Math.Max(1, (int)Math.Round(sekunde / Engine.TrajanjeFrejma))); }

	/// <summary>One typed command. Says so and goes on when the command or the object is unknown.</summary>
	public static void Komanda(string red)
	{
		string[] d = red.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (d.Length == 0 || d[0].StartsWith("#")) return;
		string ostatak = red.Trim().Substring(d[0].Length).Trim();
		switch (d[0])
		{
			case "tap":
				if (Naciljaj(d)) { Input.Pritisni(); Engine.Frame(); Input.Pusti(); Engine.Frame(); }
				break;
			case "press":
				if (Naciljaj(d)) { Input.Pritisni(); Engine.Frame(); }
				break;
			case "move":
				if (d.Length == 3 && float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(d[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				{ Input.Pomeri(new Vector3(x, y, 0)); Engine.Frame(); }
				else if (Naciljaj(d)) Engine.Frame();
				break;
			case "release":
				Input.Pusti(); Engine.Frame();
				break;
			case "key":
				if (d.Length > 1 && Enum.TryParse(d[1], true, out KeyCode k)) { Input.Taster(k); Engine.Frame(); }
				else Console.WriteLine("Unknown key: " + ostatak);
				break;
			case "type":
				if (TouchScreenKeyboard.Otvorena != null) TouchScreenKeyboard.Kucaj(ostatak);
				else if (UnityEngine.UI.InputField.Fokusirano != null) UnityEngine.UI.InputField.Fokusirano.text = ostatak;
				else { Console.WriteLine("No keyboard or text field is open."); break; }
				Engine.Frame();
				break;
			case "wait":
				if (d.Length > 1 && float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Cekaj(s);
				else Console.WriteLine("wait takes seconds: " + ostatak);
				break;
			case "show":
				Console.WriteLine(Prikaz());
				break;
			case "prefs":
				foreach (string kljuc in PlayerPrefs.Kljucevi().OrderBy(x2 => x2, StringComparer.Ordinal))
					if (d.Length == 1 || kljuc == d[1]) Console.WriteLine(kljuc + " = " + PlayerPrefs.Vrednost(kljuc));
				break;
			case "quit":
				Zavrsi();
				UnityEngine.Application.Zavrseno = true;
				break;
			default:
				Console.WriteLine("Unknown command: " + d[0]);
				break;
		}
	}

	/// <summary>Points the pointer at the named active object (and the camera, when named).</summary>
	static bool Naciljaj(string[] d)
	{
		if (d.Length < 2) { Console.WriteLine(d[0] + " takes an object name"); return false; }
		GameObject go = Engine.SviObjekti().FirstOrDefault(o => o.name == d[1] && o.activeInHierarchy);
		if (go == null)
		{
			Console.WriteLine(Engine.SviObjekti().Any(o => o.name == d[1]) ? d[1] + " is not active" : "No object named " + d[1]);
			return false;
		}
		Input.Meta = go;
		Input.MetaKamera = d.Length > 2 ? d[2] : null;
		string ime = Input.MetaKamera;
		for (Transform t = go.transform; ime == null && t != null; t = t.parent) ime = t.gameObject.kameraZaDodir;
		Camera kamera = Camera.allCameras.FirstOrDefault(c => c.name == ime) ?? Camera.main;
		Input.Pomeri(kamera == null ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : kamera.WorldToScreenPoint(go.transform.position));
		return true;
	}

	/// <summary>The scene, then each active object that has a text, with its text.</summary>
	public static string Prikaz()
	{
		List<string> redovi = new List<string> { "scene " + Engine.Scena + " " + Engine.ImeScene };
		foreach (GameObject go in Engine.SviObjekti())
		{
			if (!go.activeInHierarchy) continue;
			foreach (Component c in go.GetComponents<Component>())
			{
				string tekst = c is TextMesh tm ? tm.text : c is UnityEngine.UI.Text t ? t.text : c is GUIText g ? g.text : null;
				if (tekst != null) redovi.Add("  " + go.name + ": " + tekst.Replace("\n", " / "));
			}
		}
		return string.Join(Environment.NewLine, redovi);
	}

	/// <summary>The static fields of the game's classes as a new process has them, to start again in one process.</summary>
	static class Staticki
	{
		static List<(FieldInfo polje, object vrednost)> pocetne;

		public static void Vrati()
		{
			if (pocetne == null)
			{
				pocetne = new List<(FieldInfo, object)>();
				foreach (Type t in typeof(Komunikacija).Assembly.GetTypes())
				{
					if (t.IsGenericTypeDefinition) continue;
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) pocetne.Add((f, Kopija(f.GetValue(null))));
				}
				return;
			}
			foreach ((FieldInfo f, object v) in pocetne) f.SetValue(null, Kopija(v));
		}

		static object Kopija(object v)
		{
			if (v is Array a) return a.Clone();
			if (v is System.Collections.IList l && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), l);
			return v;
		}
	}
}
