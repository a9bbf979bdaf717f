using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds scene objects and fills the inspector fields that the scene table leaves empty, as Unity's scene
/// loading would: GameObject → a new child named after the field; a Unity component → a new child with it
/// (cameras: the scene's HUD or main camera); a game script → the scene's one object of that type, else a new
/// child with it; a string → ""; a [Serializable] class → a new instance; an array or list → the length the
/// table gives (Duzine), else empty.
/// </summary>
public static class Graditelj
{
	static readonly Assembly igra = typeof(Komunikacija).Assembly;
	static readonly Assembly unity = typeof(GameObject).Assembly;

	/// <summary>Array lengths that the scripts index: "Klasa.polje" → length.</summary>
	public static readonly Dictionary<string, int> Duzine = new Dictionary<string, int>();

	/// <summary>A new object with the given scripts, under a parent when one is given.</summary>
	public static GameObject O(string ime, GameObject roditelj, params Type[] skripte)
	{
		GameObject go = new GameObject(ime);
		if (roditelj != null) go.transform.SetParent(roditelj.transform, false);
		foreach (Type t in skripte) go.AddComponent(t);
		return go;
	}
	public static GameObject O(string ime, params Type[] skripte) { return O(ime, null, skripte); }

	/// <summary>Several objects with names only, under one parent.</summary>
	public static void Deca(GameObject roditelj, params string[] imena)
	{
		foreach (string ime in imena) O(ime, roditelj);
	}

	/// <summary>An inactive loader of scene `scena`, through the loader scene 12.</summary>
	public static GameObject LoaderScene(string ime, GameObject roditelj, int scena)
	{
		GameObject l = O(ime, roditelj, typeof(LoaderGlavna));
		l.GetComponent<LoaderGlavna>().sceneForLoad = scena;
		l.SetActive(false);
		return l;
	}

	/// <summary>A state of the animator that carries a state behaviour, as the controller asset attaches it: it runs
	/// while the integer parameter has the value; `ime` is the name the behaviour tests.</summary>
	public static void Stanje(Animator a, string parametar, int vrednost, StateMachineBehaviour ponasanje, string ime = null, float duzina = 3f)
	{
		a.Stanja.Add(new AnimatorStanje { ime = ime, parametar = parametar, vrednost = vrednost, duzina = duzina, ponasanja = new[] { ponasanje } });
	}

	/// <summary>A camera object; the main one is tagged MainCamera.</summary>
	public static Camera Kamera(string ime, bool glavna)
	{
		GameObject go = O(ime);
		if (glavna) go.tag = "MainCamera";
		go.transform.localPosition = new Vector3(0, 0, -10);
		Camera c = go.AddComponent<Camera>();
		c.orthographic = true;
		return c;
	}

	/// <summary>A text field as Unity makes one: with its placeholder and text children.</summary>
	public static UnityEngine.UI.InputField Polje(string ime, GameObject roditelj)
	{
		UnityEngine.UI.InputField polje = O(ime, roditelj).AddComponent<UnityEngine.UI.InputField>();
		polje.placeholder = O("Placeholder", polje.gameObject).AddComponent<UnityEngine.UI.Text>();
		polje.textComponent = O("Text", polje.gameObject).AddComponent<UnityEngine.UI.Text>();
		return polje;
	}

	/// <summary>The built-in component a scene object carries when a script asks for it (renderers, texts, animators, audio...).</summary>
	public static Component UgradjenaKomponenta(GameObject go, Type t)
	{
		if (t.Assembly != unity || !typeof(Component).IsAssignableFrom(t) || t == typeof(Camera) || t == typeof(Transform)) return null;
		return go.AddComponent(Konkretan(t));
	}

	static Type Konkretan(Type t)
	{
		if (t == typeof(Renderer)) return typeof(MeshRenderer);
		if (t == typeof(Collider)) return typeof(BoxCollider);
		if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
		if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return typeof(MeshRenderer);
		if (t == typeof(UnityEngine.UI.Graphic)) return typeof(UnityEngine.UI.Image);
		return t;
	}

	/// <summary>Fills the empty inspector fields of every game script in the scene being built.</summary>
	public static void Popuni(int scena)
	{
		Queue<MonoBehaviour> red = new Queue<MonoBehaviour>();
		foreach (GameObject go in Engine.SviObjekti())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (mb.GetType().Assembly == igra) red.Enqueue(mb);
		HashSet<MonoBehaviour> popunjeni = new HashSet<MonoBehaviour>();
		while (red.Count > 0)
		{
			MonoBehaviour mb = red.Dequeue();
			if (!popunjeni.Add(mb)) continue;
			foreach (FieldInfo f in Polja(mb.GetType()))
			{
				object v = f.GetValue(mb);
				if (v is Object o) { if (o != null) continue; }
				else if (v is ICollection kol) { if (kol.Count > 0) continue; }
				else if (v != null) continue;
				object nova = Vrednost(mb, f.Name, f.FieldType, red);
				if (nova != null) f.SetValue(mb, nova);
			}
		}
	}

	static IEnumerable<FieldInfo> Polja(Type t)
	{
		for (; t != null && t.Assembly == igra; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && f.GetCustomAttribute<HideInInspector>() == null)
					yield return f;
	}

	static bool Serijalizovana(Type t)
	{
		return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && t.GetCustomAttribute<SerializableAttribute>() != null
			&& !typeof(Delegate).IsAssignableFrom(t) && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
	}

	static object Vrednost(MonoBehaviour mb, string ime, Type t, Queue<MonoBehaviour> red)
	{
		if (t == typeof(string)) return "";
		if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
		{
			Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
			int n = 0;
			for (Type k = mb.GetType(); k != null && !Duzine.TryGetValue(k.Name + "." + ime, out n); k = k.BaseType) { }
			Array a = Array.CreateInstance(e, n);
			for (int i = 0; i < n; i++) a.SetValue(Vrednost(mb, ime + i, e, red), i);
			if (t.IsArray) return a;
			IList l = (IList)Activator.CreateInstance(t);
			foreach (object x in a) l.Add(x);
			return l;
		}
		if (Serijalizovana(t)) return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
		if (t == typeof(GameObject)) return O(ime, mb.gameObject);
		if (t == typeof(Transform)) return O(ime, mb.gameObject).transform;
		if (t == typeof(Camera))
		{
			string trazi = ime.IndexOf("hud", StringComparison.OrdinalIgnoreCase) >= 0 ? "HudKamera" : null;
			Camera c = Camera.allCameras.FirstOrDefault(k => trazi == null ? k.tag == "MainCamera" : k.name == trazi);
			return c ?? O(ime, mb.gameObject).AddComponent<Camera>();
		}
		if (typeof(Component).IsAssignableFrom(t) && t.Assembly == igra)
		{
			foreach (GameObject go in Engine.SviObjekti())
				if (go.GetComponent(t) is Component postojeca && postojeca.GetType().Assembly == igra) return postojeca;
			Component nova = O(ime, mb.gameObject).AddComponent(t);
			if (nova is MonoBehaviour m) red.Enqueue(m);
			return nova;
		}
		if (t == typeof(UnityEngine.UI.InputField)) return Polje(ime, mb.gameObject);
		if (typeof(Component).IsAssignableFrom(t)) return O(ime, mb.gameObject).AddComponent(Konkretan(t));
		if (t == typeof(Material)) return new Material { name = ime };
		if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(2, 2) { name = ime };
		if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2) { name = ime }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		if (t == typeof(Font)) return new Font { name = ime };
		if (t == typeof(AudioClip)) return new AudioClip { name = ime };
		if (t == typeof(RenderTexture)) return new RenderTexture(512, 512, 24) { name = ime };
		return null;
	}
}
