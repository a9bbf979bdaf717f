// Stand-in for the Unity engine (not Unity itself): UnityEngine.UI, EventSystems, SceneManagement, Audio and
// the social platform (a local player who signs in on this machine; nothing leaves it).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	/// <summary>A UI text: a plain value that the host can show.</summary>
	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Only an InputField reacts here, by taking the text focus. Unity's Select also makes the
		/// element the EventSystem's current selection.
		/// </summary>
		public virtual void Select() { if (this is InputField f) f.ActivateInputField(); }
	}

	/// <summary>A text field: the host's `type` command fills the focused one.</summary>
	public class InputField : Selectable
	{
		public static InputField Fokusirano;
		public string text = "";
		public Graphic placeholder;
		public Text textComponent;
		public int characterLimit;
		public bool isFocused { get { return Fokusirano == this && isActiveAndEnabled; } }
		public void ActivateInputField() { Fokusirano = this; }
		public void DeactivateInputField() { if (Fokusirano == this) Fokusirano = null; }
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		/// <summary>
		/// Nothing is stored, and true comes back for every name. Unity returns false when the
		/// mixer exposes no parameter by that name.
		/// </summary>
		public bool SetFloat(string ime, float v) { return true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The host's build settings: scene name → build index.</summary>
		public static readonly Dictionary<string, int> Imena = new Dictionary<string, int>();

		internal static int IndeksScene(string ime)
		{
			if (Imena.TryGetValue(ime, out int i)) return i;
			throw new ArgumentException("Scene '" + ime + "' couldn't be loaded because it has not been added to the build settings.");
		}
		public static Scene GetActiveScene() { return new Scene { name = Engine.imeScene, buildIndex = Engine.trenutnaScena }; }
		public static void LoadScene(string ime) { Application.LoadLevel(IndeksScene(ime)); }
		public static void LoadScene(int indeks) { Application.LoadLevel(indeks); }
		public static AsyncOperation LoadSceneAsync(string ime) { return Application.LoadLevelAsync(IndeksScene(ime)); }
		public static AsyncOperation LoadSceneAsync(int indeks) { return Application.LoadLevelAsync(indeks); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>The sign-in service's stand-in: a local player of this machine.</summary>
	public class LokalniIgrac : ILocalUser
	{
		public bool authenticated { get; internal set; }
		public string userName { get { return authenticated ? Environment.UserName : ""; } }
		public string id { get { return authenticated ? "local" : ""; } }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("[device] Social.Authenticate -> signed in as the local player");
			if (callback != null) callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}

namespace UnityEngine
{
	/// <summary>Achievements and scores go to the sign-in service's stand-in: recorded here, shown as device lines.</summary>
	public static class Social
	{
		static SocialPlatforms.LokalniIgrac igrac = new SocialPlatforms.LokalniIgrac();
		public static readonly Dictionary<string, double> Dostignuca = new Dictionary<string, double>();
		public static readonly Dictionary<string, long> Rezultati = new Dictionary<string, long>();
		public static SocialPlatforms.ILocalUser localUser { get { return igrac; } }

		public static void ReportProgress(string id, double progress, Action<bool> callback)
		{
			bool ok = igrac.authenticated;
			if (ok) Dostignuca[id] = Math.Max(progress, Dostignuca.TryGetValue(id, out double p) ? p : 0);
			Console.WriteLine("[device] Social.ReportProgress(" + id + ", " + progress + ")" + (ok ? "" : " -> not signed in"));
			if (callback != null) callback(ok);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = igrac.authenticated;
			if (ok) Rezultati[board] = Math.Max(score, Rezultati.TryGetValue(board, out long s) ? s : 0);
			Console.WriteLine("[device] Social.ReportScore(" + score + ", " + board + ")" + (ok ? "" : " -> not signed in"));
			if (callback != null) callback(ok);
		}
		public static void ShowAchievementsUI() { Console.WriteLine("[device] Social.ShowAchievementsUI"); }
		public static void ShowLeaderboardUI() { Console.WriteLine("[device] Social.ShowLeaderboardUI"); }
		/// <summary>Host and tests: back to no user signed in.</summary>
		public static void Odjavi() { igrac = new SocialPlatforms.LokalniIgrac(); Dostignuca.Clear(); Rezultati.Clear(); }
	}
}
