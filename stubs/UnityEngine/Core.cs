// Stand-in for the Unity engine (not Unity itself): Time, Debug, Input, Physics raycasts, Camera, Screen,
// Application, PlayerPrefs (a file in the data folder), Resources (files under Resources/), attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Sums the frame steps that the host feeds in, so it moves only as frames run; in Unity it
		/// is real time since startup, which keeps counting between frames and while the game is
		/// paused.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Napreduj(float dt)
		{
			unscaledDeltaTime = dt; unscaledTime += dt;
			deltaTime = dt * timeScale; time += deltaTime;
			frameCount++;
		}
		internal static void Resetuj() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0f; frameCount = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		/// <summary>Where the log goes: standard output unless the host points it elsewhere.</summary>
		public static Action<string> Izlaz = s => Console.WriteLine(s);
		public static void Log(object o) { Izlaz(o == null ? "Null" : o.ToString()); }
		public static void Log(object o, Object c) { Log(o); }
		public static void LogWarning(object o) { Log(o); }
		public static void LogError(object o) { Izlaz("Error: " + o); }
		public static void LogException(Exception e) { Izlaz("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace); }
	}

	public enum KeyCode { None, Escape, Space, A, D, F, L, R, S, W, X, Y, Z, Return, Backspace, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	/// <summary>The pointer, touches and keys of the current frame, set by the host.</summary>
	public static class Input
	{
		internal static bool dole, gore, drzi;
		internal static Vector3 pozicija = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		internal static Vector3 prethodna;
		internal static readonly HashSet<KeyCode> tasteriDole = new HashSet<KeyCode>();
		/// <summary>The object that the pointer is on, and the camera that sees it (null: any camera).</summary>
		public static GameObject Meta;
		public static string MetaKamera;
		/// <summary>The texture coordinate that a ray hits on the object (the host sets it for painting).</summary>
		public static Vector2 KoordinataTeksture = new Vector2(0.5f, 0.5f);

		/// <summary>
		/// Only button 0 is ever reported here; Unity also answers for the right and middle buttons
		/// (1 and 2).
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && dole; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && gore; }
		public static bool GetMouseButton(int b) { return b == 0 && (drzi || dole); }
		public static Vector3 mousePosition { get { return pozicija; } }
		public static bool GetKeyDown(KeyCode k) { return tasteriDole.Contains(k); }
		/// <summary>
		/// GetKeyUp and GetKey give the same answer as GetKeyDown: a key counts only on the frame
		/// that the host names it. In Unity GetKeyUp is true on the frame the key is released, and
		/// GetKey on every frame while it is held.
		/// </summary>
		public static bool GetKeyUp(KeyCode k) { return tasteriDole.Contains(k); }
		public static bool GetKey(KeyCode k) { return tasteriDole.Contains(k); }
		public static bool anyKeyDown { get { return tasteriDole.Count > 0 || dole; } }
		public static bool multiTouchEnabled = true;

		/// <summary>Host: a second finger at this screen point while the pointer is down (null: none), for pinch and twist.</summary>
		public static Vector3? DrugiPrst;
		static Vector3? drugiPrethodni;

		public static int touchCount { get { return dole || gore || drzi ? (DrugiPrst.HasValue ? 2 : 1) : 0; } }
		public static Touch GetTouch(int i)
		{
			if (i >= touchCount) throw new ArgumentException("Index out of bounds.");
			if (i == 1)
				return new Touch { fingerId = 1, position = DrugiPrst.Value, deltaPosition = DrugiPrst.Value - (drugiPrethodni ?? DrugiPrst.Value),
					phase = drugiPrethodni == null ? TouchPhase.Began : DrugiPrst != drugiPrethodni ? TouchPhase.Moved : TouchPhase.Stationary, tapCount = 1 };
			return new Touch
			{
				fingerId = 0,
				position = pozicija,
				deltaPosition = pozicija - prethodna,
				phase = dole ? TouchPhase.Began : gore ? TouchPhase.Ended : pozicija != prethodna ? TouchPhase.Moved : TouchPhase.Stationary,
				tapCount = 1
			};
		}

		/// <summary>Host: the pointer goes down on this frame.</summary>
		public static void Pritisni() { dole = true; drzi = true; }
		/// <summary>Host: the pointer comes up on this frame.</summary>
		public static void Pusti() { gore = true; drzi = false; }
		/// <summary>Host: the pointer moves to a screen point.</summary>
		public static void Pomeri(Vector3 p) { pozicija = p; }
		public static void Taster(KeyCode k) { tasteriDole.Add(k); }
		internal static void KrajFrejma() { dole = gore = false; tasteriDole.Clear(); prethodna = pozicija; drugiPrethodni = DrugiPrst; }
		internal static void Resetuj() { DrugiPrst = null; KrajFrejma(); drzi = false; Meta = null; MetaKamera = null; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
		public Vector2 textureCoord;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The ray hits the active object that the pointer is on, from the camera that sees it.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		/// <summary>
		/// The ray's direction and the distance limit are ignored, and no collider is tested. The
		/// hit is the object that the host names as being under the pointer, unlike Unity, which
		/// casts the ray against the colliders in the scene.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			GameObject meta = Input.Meta;
			if (meta == null || !meta.activeInHierarchy) return false;
			string kamera = Input.MetaKamera;
			for (Transform t = meta.transform; kamera == null && t != null; t = t.parent) kamera = t.gameObject.kameraZaDodir;
			// An open dialog or full screen (the last made in front) takes its camera's ray aimed under it, as its backdrop does.
			GameObject pozadina = null;
			foreach (GameObject go in Engine.SviObjekti())
				if (ray.kamera != null && go.pozadinaZaDodir == ray.kamera.name && go.activeInHierarchy) pozadina = go;
			if (pozadina != null && !meta.transform.IsChildOf(pozadina.transform)) { meta = pozadina; kamera = null; }
			if (kamera != null && ray.kamera != null && ray.kamera.name != kamera) return false;
			hit.transform = meta.transform;
			hit.collider = meta.GetComponent<Collider>();
			hit.point = meta.transform.position;
			hit.distance = ray.kamera == null ? 0f : Vector3.Distance(ray.origin, hit.point);
			hit.textureCoord = Input.KoordinataTeksture;
			return true;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance); }
	}

	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public bool orthographic;
		public float depth;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SviObjekti())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> l = new List<Camera>();
				foreach (GameObject go in Engine.SviObjekti()) foreach (Camera c in go.GetComponents<Camera>()) if (c.isActiveAndEnabled) l.Add(c);
				return l.ToArray();
			}
		}

		float Jedinica { get { return orthographicSize / (Screen.height / 2f); } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			// Every camera uses the orthographic mapping, even one with orthographic off; Unity
			// projects a perspective camera through its fieldOfView.
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(o, transform.forward) { kamera = this };
		}
		/// <summary>A plain orthographic mapping from the camera's position and size.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Jedinica, c.y + (p.y - Screen.height / 2f) * Jedinica, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Jedinica + Screen.width / 2f, (w.y - c.y) / Jedinica + Screen.height / 2f, w.z - c.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 WorldToViewportPoint(Vector3 w) { return ScreenToViewportPoint(WorldToScreenPoint(w)); }
		/// <summary>
		/// Draws nothing, where Unity renders the camera on demand.
		/// </summary>
		public void Render() { }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		/// <summary>
		/// These are the fixed size and density of a portrait phone, while Unity reports the actual
		/// display.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static float dpi { get { return 320f; } }
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool fullScreen = true;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, WindowsEditor = 7, LinuxPlayer = 13 }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		/// <summary>The data folder (the host's setting; default PlayerData/ beside the working folder).</summary>
		public static string persistentDataPath = Path.GetFullPath("PlayerData");
		public static string dataPath { get { return Path.GetFullPath("."); } }
		public static string version = "1.0";
		/// <summary>
		/// Always reports an Android device, whatever machine it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static int targetFrameRate = 30;
		public static bool runInBackground;
		/// <summary>The host's answer: does the device see a network.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		/// <summary>Set when a script quits; the host ends then.</summary>
		public static bool Zavrseno;

		public static int loadedLevel { get { return Engine.trenutnaScena; } }
		public static string loadedLevelName { get { return Engine.imeScene; } }
		public static void LoadLevel(int indeks) { Engine.ZatraziScenu(indeks); }
		public static void LoadLevel(string ime) { LoadLevel(SceneManagement.SceneManager.IndeksScene(ime)); }
		public static AsyncOperation LoadLevelAsync(int indeks) { return Engine.ZatraziScenu(indeks); }
		public static AsyncOperation LoadLevelAsync(string ime) { return LoadLevelAsync(SceneManagement.SceneManager.IndeksScene(ime)); }

		/// <summary>
		/// Only prints the address; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[device] OpenURL(" + url + ")"); }
		public static void Quit()
		{
			Console.WriteLine("[device] Quit");
			Engine.Zatvori();
			PlayerPrefs.Save();
			Zavrseno = true;
		}

		/// <summary>Writes a PNG of the screen (blank: nothing is drawn) where a phone would: relative paths under persistentDataPath.</summary>
		public static void CaptureScreenshot(string putanja) { CaptureScreenshot(putanja, 1); }
		public static void CaptureScreenshot(string putanja, int superSize)
		{
			string puna = Path.IsPathRooted(putanja) ? Path.Combine(persistentDataPath, putanja.TrimStart('/')) : Path.Combine(persistentDataPath, putanja);
			Directory.CreateDirectory(Path.GetDirectoryName(puna));
			Texture2D slika = new Texture2D(Screen.width * Math.Max(1, superSize), Screen.height * Math.Max(1, superSize));
			File.WriteAllBytes(puna, slika.EncodeToPNG());
		}
	}

	/// <summary>PlayerPrefs: a real store, saved to a file in the data folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> vrednosti;
		static string Fajl { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> V
		{
			get
			{
				if (vrednosti != null) return vrednosti;
				vrednosti = new Dictionary<string, object>();
				if (File.Exists(Fajl))
					foreach (string red in File.ReadAllLines(Fajl, Encoding.UTF8))
					{
						string[] d = red.Split('\t');
						if (d.Length < 3) continue;
						string kljuc = Uri.UnescapeDataString(d[1]), v = Uri.UnescapeDataString(d[2]);
						vrednosti[kljuc] = d[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : d[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return vrednosti;
			}
		}

		/// <summary>Forgets the loaded values so that the next read comes from the file (the host, after a restart).</summary>
		public static void Ponovo() { vrednosti = null; }
		public static IEnumerable<string> Kljucevi() { return new List<string>(V.Keys); }

		public static bool HasKey(string k) { return V.ContainsKey(k); }
		public static void DeleteKey(string k) { V.Remove(k); }
		public static void DeleteAll() { V.Clear(); }
		public static void SetInt(string k, int v) { V[k] = v; }
		public static void SetFloat(string k, float v) { V[k] = v; }
		public static void SetString(string k, string v) { V[k] = v ?? ""; }
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int d) { return V.TryGetValue(k, out object v) && v is int i ? i : d; }
		public static float GetFloat(string k) { return GetFloat(k, 0f); }
		public static float GetFloat(string k, float d) { return V.TryGetValue(k, out object v) && v is float f ? f : d; }
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { return V.TryGetValue(k, out object v) && v is string s ? s : d; }
		public static object Vrednost(string k) { return V.TryGetValue(k, out object v) ? v : null; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in V)
			{
				string tip = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				sb.Append(tip).Append('\t').Append(Uri.EscapeDataString(p.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
			}
			File.WriteAllText(Fajl, sb.ToString(), new UTF8Encoding(false));
		}
	}

	public class TextAsset : Object
	{
		readonly string tekst;
		public TextAsset(string text) { tekst = text; }
		public string text { get { return tekst; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(tekst); } }
		public override string ToString() { return tekst; }
	}

	/// <summary>Resources.Load: files under the host's Resources folder; a picture with no file is a blank placeholder.</summary>
	public static class Resources
	{
		public static string Folder = Path.GetFullPath("Resources");

		public static Object Load(string putanja) { return Load(putanja, typeof(Object)); }
		public static T Load<T>(string putanja) where T : Object { return Load(putanja, typeof(T)) as T; }
		public static Object Load(string putanja, Type tip)
		{
			if (Engine.sabloni.TryGetValue(putanja, out GameObject sablon)) return tip.IsAssignableFrom(typeof(GameObject)) ? sablon : sablon.GetComponent(tip);
			string osnova = Path.Combine(Folder, putanja);
			bool slika = typeof(Texture).IsAssignableFrom(tip) || tip == typeof(Sprite);
			if (!slika)
				foreach (string ext in new[] { ".xml", ".txt", ".json", ".bytes" })
					if (File.Exists(osnova + ext)) return new TextAsset(File.ReadAllText(osnova + ext, Encoding.UTF8)) { name = Path.GetFileName(putanja) };
			if (!slika && tip != typeof(Object)) return null;
			Texture2D t = new Texture2D(2, 2) { name = Path.GetFileName(putanja) };
			if (File.Exists(osnova + ".png")) t.LoadImage(File.ReadAllBytes(osnova + ".png"));
			else if (!slika) return null;
			if (tip == typeof(Sprite)) return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
			return t;
		}
		/// <summary>
		/// Reports done at once and frees nothing; in Unity the unload runs over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// The type is dropped, so nothing adds the required component, as Unity does when the script
	/// is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public abstract class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string t) { } }

	public struct LayerMask
	{
		public int value;
		/// <summary>
		/// Only Default and UI get Unity's built-in numbers. Any other name gets a layer from 8 to
		/// 31 taken from its hash, where Unity returns -1 for a name that is not defined.
		/// </summary>
		public static int NameToLayer(string ime) { return ime == "Default" ? 0 : ime == "UI" ? 5 : Math.Abs(ime.GetHashCode()) % 24 + 8; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// The model and memory size are fixed values here, not read from the device as in Unity.
		/// </summary>
		public static string deviceModel { get { return "Stand-in device"; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	public static class Handheld
	{
		/// <summary>
		/// Prints a line instead of making the device vibrate.
		/// </summary>
		public static void Vibrate() { Console.WriteLine("[device] Vibrate"); }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	/// <summary>The on-screen keyboard: its text comes from the host's `type` command.</summary>
	public class TouchScreenKeyboard
	{
		public static bool hideInput;
		public static bool isSupported { get { return true; } }
		/// <summary>The keyboard that is open now, if any.</summary>
		public static TouchScreenKeyboard Otvorena;
		public string text;
		public bool active = true;
		public bool done;
		public bool wasCanceled;

		/// <summary>
		/// The keyboard type and every option are ignored. The text changes only when the host
		/// calls Kucaj.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			Otvorena = new TouchScreenKeyboard { text = text };
			return Otvorena;
		}
		/// <summary>Host: the user types a text and closes the keyboard.</summary>
		public static void Kucaj(string tekst)
		{
			if (Otvorena == null) return;
			Otvorena.text = tekst;
			Otvorena.done = true;
			Otvorena.active = false;
			Otvorena = null;
		}
	}
}
