// Stand-in for the Unity engine (not Unity itself): MonoBehaviour, coroutines, Invoke, the life cycle in
// Unity's order (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), the frame loop and scene
// loading. The host program (Player) builds each scene through Engine.GraditeljScene and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour vlasnik;
		internal readonly Stack<IEnumerator> stek = new Stack<IEnumerator>();
		internal string ime;
		internal object cekanje;
		internal float kraj;
		internal bool gotov;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float sekunde;
		public WaitForSeconds(float seconds) { sekunde = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> korutine = new List<Coroutine>();
		public bool useGUILayout = true;

		public static void print(object o) { Debug.Log(o); }

		public void Invoke(string metoda, float vreme) { Engine.Zakazi(this, metoda, vreme, -1f); }
		public void InvokeRepeating(string metoda, float vreme, float ponavljanje) { Engine.Zakazi(this, metoda, vreme, ponavljanje); }
		public void CancelInvoke() { Engine.Otkazi(this, null); }
		public void CancelInvoke(string metoda) { Engine.Otkazi(this, metoda); }
		public bool IsInvoking(string metoda) { return Engine.Zakazano(this, metoda); }

		public Coroutine StartCoroutine(IEnumerator rutina) { return Engine.Pokreni(this, rutina, null); }
		public Coroutine StartCoroutine(string metoda) { return StartCoroutine(metoda, null); }
		public Coroutine StartCoroutine(string metoda, object vrednost)
		{
			MethodInfo m = Engine.Metoda(GetType(), metoda);
			if (m == null) { Debug.LogError("Coroutine '" + metoda + "' couldn't be started!"); return null; }
			object[] arg = m.GetParameters().Length == 1 ? new[] { vrednost } : null;
			IEnumerator rutina = Engine.Izvrsi(() => m.Invoke(this, arg)) as IEnumerator;
			return rutina == null ? null : Engine.Pokreni(this, rutina, metoda);
		}
		public void StopCoroutine(string metoda) { korutine.RemoveAll(c => c.ime == metoda && (c.gotov = true)); }
		public void StopCoroutine(Coroutine c) { if (c != null) { c.gotov = true; korutine.Remove(c); } }
		public void StopCoroutine(IEnumerator rutina) { korutine.RemoveAll(c => c.stek.Contains(rutina) && (c.gotov = true)); }
		public void StopAllCoroutines() { foreach (Coroutine c in korutine) c.gotov = true; korutine.Clear(); }

		internal override void Unisti() { StopAllCoroutines(); Engine.Otkazi(this, null); base.Unisti(); }
	}

	/// <summary>The engine's loop: the host builds scenes, sets the input of a frame and calls Frame().</summary>
	public static class Engine
	{
		/// <summary>
		/// Each frame advances time by exactly this step, however much real time has passed; Unity
		/// measures each frame's actual duration.
		/// </summary>
		public const float TrajanjeFrejma = 1f / 30f;

		/// <summary>Builds the scene of a build index (the host's scene table). Returns the scene's name.</summary>
		public static Func<int, string> GraditeljScene;
		/// <summary>Gives a built-in component that the scene would hold, when a script asks an object for it.</summary>
		public static Func<GameObject, Type, Component> DopuniKomponentu;
		/// <summary>Exceptions thrown by scripts, logged as Unity does and kept for the host.</summary>
		public static readonly List<Exception> Greske = new List<Exception>();

		internal static int trenutnaScena;
		internal static string imeScene = "";
		static bool gradnja;
		static readonly List<GameObject> objekti = new List<GameObject>();
		static readonly List<Behaviour> zaStart = new List<Behaviour>();
		static readonly List<(MonoBehaviour mb, string metoda, Action akcija, float vreme, float ponavljanje)> zakazano = new List<(MonoBehaviour, string, Action, float, float)>();
		static int sledecaScena = -1;
		static readonly List<AsyncOperation> cekajuUcitavanje = new List<AsyncOperation>();
		static readonly Queue<Action> poruke = new Queue<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> metode = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly Dictionary<string, GameObject> sabloni = new Dictionary<string, GameObject>();

		public static int Scena { get { return trenutnaScena; } }
		public static string ImeScene { get { return imeScene; } }

		/// <summary>Back to a new process's state: no objects, time 0 (the host and tests call it before a start).</summary>
		public static void Resetuj()
		{
			foreach (GameObject go in objekti.ToArray()) go.destroyed = true;
			objekti.Clear(); zaStart.Clear(); zakazano.Clear(); cekajuUcitavanje.Clear(); poruke.Clear(); sabloni.Clear();
			Greske.Clear();
			sledecaScena = -1; trenutnaScena = 0; imeScene = "";
			Time.Resetuj(); Input.Resetuj();
		}

		internal static void Registruj(GameObject go) { objekti.Add(go); }
		internal static void Odjavi(GameObject go) { objekti.Remove(go); }
		public static IEnumerable<GameObject> SviObjekti() { return objekti.ToArray(); }

		/// <summary>Registers an object as an asset that Resources.Load and Instantiate can use: inactive, kept, not in the scene.</summary>
		public static void NapraviSablon(string putanja, GameObject go)
		{
			go.aktivan = false;
			go.trajan = true;
			go.sablon = true;
			sabloni[putanja] = go;
		}

		internal static GameObject Nadji(string ime)
		{
			if (ime.Contains("/"))
			{
				string[] delovi = ime.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in objekti)
					if (go.transform.parent == null && go.name == delovi[0] && go.activeInHierarchy)
					{
						Transform t = go.transform.Find(delovi[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in objekti) if (go.name == ime && go.activeInHierarchy) return go;
			return null;
		}

		internal static Component NedostajucaKomponenta(GameObject go, Type t)
		{
			return DopuniKomponentu == null || t.IsInterface ? null : DopuniKomponentu(go, t);
		}

		// ---- calling scripts ----
		internal static MethodInfo Metoda(Type t, string ime)
		{
			if (metode.TryGetValue((t, ime), out MethodInfo m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				foreach (MethodInfo k in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (k.Name == ime && k.GetParameters().Length <= 1 && !k.IsGenericMethod) { m = k; break; }
			metode[(t, ime)] = m;
			return m;
		}

		internal static object Izvrsi(Func<object> f)
		{
			try { return f(); }
			catch (Exception e)
			{
				Exception u = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Greske.Add(u);
				Debug.LogException(u);
				return null;
			}
		}

		/// <summary>Calls a message method by name; an IEnumerator result runs as a coroutine. False when there is none.</summary>
		internal static bool Pozovi(Component c, string ime, object vrednost = null, bool poruka = false)
		{
			MethodInfo m = Metoda(c.GetType(), ime);
			if (m == null) return false;
			object[] arg = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				arg = new[] { vrednost ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			object r = Izvrsi(() => m.Invoke(c, arg));
			if (r is IEnumerator e && c is MonoBehaviour mb && !c.destroyed) Pokreni(mb, e, ime);
			return true;
		}

		internal static void Dodata(Component c)
		{
			if (c is Behaviour b) zaStart.Add(b);
			if (gradnja || !c.gameObject.activeInHierarchy) return;
			Probudi(c);
		}

		static void Probudi(Component c)
		{
			if (!(c is Behaviour b) || c.destroyed) return;
			if (!b.probudjen)
			{
				b.probudjen = true;
				if (c is MonoBehaviour) Pozovi(c, "Awake");
			}
			if (b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Pozovi(c, "OnEnable");
		}

		internal static void PromenaAktivnosti(GameObject go, bool aktivan)
		{
			if (gradnja) return;
			foreach (Component c in go.komponente.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (aktivan) { if (go.activeInHierarchy) Probudi(c); }
				else if (b.probudjen && b.enabled)
				{
					if (c is MonoBehaviour mb) mb.StopAllCoroutines();
					Pozovi(c, "OnDisable");
				}
			}
			foreach (Transform d in go.transform.deca.ToArray())
				if (d.gameObject.aktivan) PromenaAktivnosti(d.gameObject, aktivan);
		}

		// ---- coroutines and Invoke ----
		static readonly object Nista = new object(), Kraj = new object();

		internal static Coroutine Pokreni(MonoBehaviour mb, IEnumerator rutina, string ime)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { vlasnik = mb, ime = ime };
			c.stek.Push(rutina);
			mb.korutine.Add(c);
			Korak(c);
			return c;
		}

		static void Korak(Coroutine c)
		{
			while (!c.gotov)
			{
				IEnumerator vrh = c.stek.Peek();
				object sledeci = Izvrsi(() => vrh.MoveNext() ? vrh.Current ?? Nista : Kraj);
				if (c.gotov) return;
				if (sledeci == null || sledeci == Kraj)
				{
					c.stek.Pop();
					if (c.stek.Count == 0) { c.gotov = true; c.vlasnik.korutine.Remove(c); return; }
					continue;
				}
				if (sledeci is IEnumerator ugnjezdena && !(sledeci is WWW)) { c.stek.Push(ugnjezdena); continue; }
				c.cekanje = sledeci == Nista ? null : sledeci;
				if (c.cekanje is WaitForSeconds w) c.kraj = Time.time + w.sekunde;
				return;
			}
		}

		static bool Spremna(Coroutine c, bool krajFrejma)
		{
			object w = c.cekanje;
			if (w is WaitForEndOfFrame) return krajFrejma;
			if (krajFrejma) return false;
			if (w is WaitForSeconds) return Time.time >= c.kraj - 0.0001f;
			if (w is Coroutine k) return k.gotov;
			if (w is AsyncOperation a) return a.isDone;
			if (w is WWW www) return www.isDone;
			return true;
		}

		static void KoraciKorutina(bool krajFrejma)
		{
			foreach (GameObject go in objekti.ToArray())
				foreach (Component k in go.komponente.ToArray())
					if (k is MonoBehaviour mb)
						foreach (Coroutine c in mb.korutine.ToArray())
							if (!c.gotov && Spremna(c, krajFrejma)) Korak(c);
		}

		internal static void Zakazi(MonoBehaviour mb, string metoda, float vreme, float ponavljanje)
		{
			zakazano.Add((mb, metoda, null, Time.time + vreme, ponavljanje));
		}
		internal static void Later(float vreme, Action akcija) { zakazano.Add((null, null, akcija, Time.time + vreme, -1f)); }
		internal static void Otkazi(MonoBehaviour mb, string metoda)
		{
			zakazano.RemoveAll(z => z.mb == mb && (metoda == null || z.metoda == metoda));
		}
		internal static bool Zakazano(MonoBehaviour mb, string metoda)
		{
			return zakazano.Exists(z => z.mb == mb && z.metoda == metoda);
		}

		/// <summary>A device's answer (UnitySendMessage): delivered at the start of the next frame.</summary>
		public static void PosaljiPoruku(string objekat, string metoda, string vrednost)
		{
			poruke.Enqueue(() =>
			{
				GameObject go = Nadji(objekat);
				if (go != null) go.SendMessage(metoda, vrednost, SendMessageOptions.DontRequireReceiver);
			});
		}

		/// <summary>The device opened another app: the game pauses and, at the user's return, resumes (next frame).</summary>
		public static void IzlazakIPovratak()
		{
			poruke.Enqueue(() => { Aplikaciji("OnApplicationPause", true); Aplikaciji("OnApplicationPause", false); });
		}

		// ---- scenes ----
		internal static AsyncOperation ZatraziScenu(int indeks)
		{
			sledecaScena = indeks;
			AsyncOperation a = new AsyncOperation();
			cekajuUcitavanje.Add(a);
			return a;
		}

		/// <summary>Unloads every object that DontDestroyOnLoad doesn't keep, builds the scene and wakes it.</summary>
		public static void UcitajScenu(int indeks)
		{
			foreach (GameObject go in objekti.ToArray())
				if (!go.trajan && go.transform.parent == null) go.Unisti();
			zaStart.RemoveAll(b => b.destroyed);
			trenutnaScena = indeks;
			gradnja = true;
			try { imeScene = GraditeljScene == null ? "" : GraditeljScene(indeks); }
			finally { gradnja = false; }
			foreach (GameObject go in objekti.ToArray())
				if (go.scena == indeks && !go.trajan && go.activeInHierarchy)
					foreach (Component c in go.komponente.ToArray()) Probudi(c);
			foreach (GameObject go in objekti.ToArray())
				foreach (Component c in go.komponente.ToArray())
					if (c is MonoBehaviour && go.activeInHierarchy) Pozovi(c, "OnLevelWasLoaded", indeks);
		}

		/// <summary>One frame: device answers, Start, Update, animator states, Invoke, coroutines, LateUpdate, end of frame, a requested scene.</summary>
		public static void Frame()
		{
			// There is no FixedUpdate pass, while Unity calls FixedUpdate on its fixed time step.
			// A coroutine that yields WaitForFixedUpdate here just resumes in the coroutine pass
			// after Update and Invoke.
			Time.Napreduj(TrajanjeFrejma);
			while (poruke.Count > 0) poruke.Dequeue()();
			foreach (Behaviour b in zaStart.ToArray())
			{
				if (b.destroyed) { zaStart.Remove(b); continue; }
				if (b.startovan || !b.probudjen || !b.isActiveAndEnabled) continue;
				b.startovan = true;
				zaStart.Remove(b);
				if (b is MonoBehaviour) Pozovi(b, "Start");
			}
			Svima("Update");
			foreach (GameObject go in objekti.ToArray())
				for (int i = 0; i < go.komponente.Count; i++)
					if (go.komponente[i] is Animator a && a.Stanja.Count > 0 && a.isActiveAndEnabled) a.Korak();
			foreach (var z in zakazano.ToArray())
			{
				if (z.vreme > Time.time + 0.0001f || !zakazano.Contains(z)) continue;
				zakazano.Remove(z);
				if (z.akcija != null) { z.akcija(); continue; }
				if (z.mb.destroyed) continue;
				if (z.ponavljanje >= 0f) zakazano.Add((z.mb, z.metoda, null, z.vreme + Math.Max(z.ponavljanje, TrajanjeFrejma), z.ponavljanje));
				if (!Pozovi(z.mb, z.metoda)) Debug.LogError("Trying to Invoke method: " + z.mb.GetType().Name + "." + z.metoda + " couldn't be called.");
			}
			KoraciKorutina(false);
			Cestice();
			Svima("LateUpdate");
			KoraciKorutina(true);
			// A scene requested through LoadLevelAsync loads whole at the end of this frame, and
			// all its operations complete together. Unity loads it in the background over later
			// frames and holds activation while allowSceneActivation is false; that flag is
			// ignored here.
			if (sledecaScena >= 0)
			{
				int s = sledecaScena;
				sledecaScena = -1;
				List<AsyncOperation> gotove = new List<AsyncOperation>(cekajuUcitavanje);
				cekajuUcitavanje.Clear();
				UcitajScenu(s);
				foreach (AsyncOperation a in gotove) { a.progress = 1f; a.isDone = true; }
			}
			Input.KrajFrejma();
		}

		/// <summary>The particles of every active particle system hit the object the pointer is on, as Raycast hits it.</summary>
		static void Cestice()
		{
			GameObject meta = Input.Meta;
			if (meta == null || !meta.activeInHierarchy) return;
			foreach (GameObject go in objekti.ToArray())
				if (go != meta && go.activeInHierarchy && go.komponente.Exists(c => c is ParticleSystem) && meta.activeInHierarchy)
					meta.SendMessage("OnParticleCollision", go, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Each script that is on when the pass begins; one switched on during the pass waits for the next frame, as in Unity.</summary>
		static void Svima(string metoda)
		{
			List<MonoBehaviour> ukljuceni = new List<MonoBehaviour>();
			foreach (GameObject go in objekti.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.komponente)
						if (c is MonoBehaviour mb && mb.enabled && mb.startovan && !mb.destroyed) ukljuceni.Add(mb);
			foreach (MonoBehaviour mb in ukljuceni)
				if (mb.isActiveAndEnabled && !mb.destroyed) Pozovi(mb, metoda);
		}

		/// <summary>The app quits: OnApplicationQuit to every script, then each script that is on gets OnDisable, as in Unity.</summary>
		public static void Zatvori()
		{
			// Scripts get no OnDestroy here, which Unity sends to every object as the app quits.
			Aplikaciji("OnApplicationQuit", null);
			foreach (GameObject go in objekti.ToArray())
				if (go.transform.parent == null && go.activeInHierarchy) PromenaAktivnosti(go, false);
		}

		/// <summary>Sends OnApplicationPause / OnApplicationQuit to every script, as the host does when the app leaves.</summary>
		public static void Aplikaciji(string metoda, object vrednost)
		{
			foreach (GameObject go in objekti.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.komponente.ToArray())
						if (c is MonoBehaviour) Pozovi(c, metoda, vrednost);
		}

		// ---- Instantiate ----
		internal static Object Kopiraj(Object original, Transform roditelj)
		{
			GameObject izvor = original is Component c ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			GameObject kopija = KopirajObjekat(izvor, mapa);
			kopija.name = izvor.name + "(Clone)";
			if (izvor.sablon) kopija.aktivan = true;
			if (roditelj != null) kopija.transform.SetParent(roditelj, false);
			foreach (KeyValuePair<Object, Object> p in mapa)
				if (p.Key is Component k && !(k is Transform)) PrepisiPolja(k, (Component)p.Value, mapa);
			if (!gradnja && kopija.activeInHierarchy)
				foreach (KeyValuePair<Object, Object> p in mapa)
					if (p.Value is Component nova && nova.gameObject.activeInHierarchy) Probudi(nova);
			return mapa[original];
		}

		static GameObject KopirajObjekat(GameObject izvor, Dictionary<Object, Object> mapa)
		{
			GameObject go = new GameObject(izvor.name) { tag = izvor.tag, layer = izvor.layer, aktivan = izvor.aktivan, kameraZaDodir = izvor.kameraZaDodir };
			mapa[izvor] = go;
			Transform t = go.transform;
			t.localPosition = izvor.transform.localPosition; t.localRotation = izvor.transform.localRotation; t.localScale = izvor.transform.localScale;
			mapa[izvor.transform] = t;
			foreach (Component k in izvor.komponente)
			{
				if (k is Transform) continue;
				Component n = (Component)Activator.CreateInstance(k.GetType());
				n.go = go;
				go.komponente.Add(n);
				if (n is Behaviour nb) { nb.enabled = ((Behaviour)k).enabled; zaStart.Add(nb); }
				mapa[k] = n;
			}
			foreach (Transform d in izvor.transform.deca)
				KopirajObjekat(d.gameObject, mapa).transform.SetParent(t, false);
			return go;
		}

		static void PrepisiPolja(Component izvor, Component cilj, Dictionary<Object, Object> mapa)
		{
			for (Type t = izvor.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Copies every public field and every [SerializeField] one, whatever its type.
					// Unity clones only serializable fields, so a [NonSerialized] public field or
					// a Dictionary keeps its initializer value in a Unity clone, but here it takes
					// the source's value.
					if (f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Assembly != typeof(Engine).Assembly)) continue;
					f.SetValue(cilj, Preslikaj(f.GetValue(izvor), mapa));
				}
		}

		static object Preslikaj(object v, Dictionary<Object, Object> mapa)
		{
			if (v is Object o) return mapa.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a && !a.GetType().GetElementType().IsPrimitive)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Preslikaj(a.GetValue(i), mapa), i);
				return b;
			}
			if (v is Array p) return p.Clone();
			// A List or any other non-array collection falls through to here, so the clone shares
			// the very same instance. Unity gives a clone its own copy of a serialized list.
			return v;
		}
	}
}
