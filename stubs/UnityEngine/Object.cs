// Stand-in for the Unity engine (not Unity itself): the scene graph that the game's scripts call.
// Objects, components, the active state, the hierarchy, SendMessage by reflection, Instantiate, Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum HideFlags { None }

	public class Object
	{
		internal bool destroyed;
		string ime;

		public virtual string name { get { return ime; } set { ime = value; } }
		public HideFlags hideFlags;

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool Nema(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Nema(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (Nema(a) && Nema(b)) return true;
			return (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (Nema(o)) return;
			Engine.Later(t, () => DestroyImmediate(o));
		}
		/// <summary>Destroy acts after the frame's Update, as in Unity; this one at once.</summary>
		public static void DestroyImmediate(Object o)
		{
			if (Nema(o)) return;
			// A Transform passed here destroys its whole GameObject, while Unity refuses to
			// destroy a Transform component and logs an error instead.
			if (o is GameObject go) go.Unisti();
			else if (o is Transform tr) tr.gameObject.Unisti();
			else if (o is Component c) c.Unisti();
			else o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			if (go != null) go.transform.root.gameObject.trajan = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Kopiraj(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T kopija = (T)Engine.Kopiraj(original, null);
			Transform t = kopija is Component c ? c.transform : ((GameObject)(Object)kopija).transform;
			t.position = position; t.rotation = rotation;
			return kopija;
		}
		public static Object Instantiate(Object original) { return Engine.Kopiraj(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.SviObjekti())
				if (go.activeInHierarchy)
					foreach (Component c in go.komponente)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public Component GetComponent(string t) { return go.GetComponent(t); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string m) { go.SendMessage(m); }
		public void SendMessage(string m, object v) { go.SendMessage(m, v); }
		public void SendMessage(string m, object v, SendMessageOptions o) { go.SendMessage(m, v, o); }
		public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
		public void BroadcastMessage(string m) { go.BroadcastMessage(m); }
		public void BroadcastMessage(string m, object v) { go.BroadcastMessage(m, v); }

		internal virtual void Unisti()
		{
			if (destroyed) return;
			if (this is Behaviour b && b.enabled && go.activeInHierarchy && b.probudjen) Engine.Pozovi(this, "OnDisable");
			if (this is MonoBehaviour mb && mb.probudjen) Engine.Pozovi(this, "OnDestroy");
			destroyed = true;
			go.komponente.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;
		internal bool probudjen, startovan;
		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen == value) return;
				ukljucen = value;
				if (go != null && go.activeInHierarchy && probudjen) Engine.Pozovi(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return ukljucen && go != null && go.activeInHierarchy; } }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> komponente = new List<Component>();
		internal bool aktivan = true, trajan, sablon;
		internal int scena;
		/// <summary>Host setting: the camera whose ray hits this object and its children in a tap that names none.</summary>
		public string kameraZaDodir;
		/// <summary>Host setting: the camera on which this dialog or full screen has a backdrop; while it is open, that camera's rays aimed at what lies under it hit it.</summary>
		public string pozadinaZaDodir;
		Transform tr;

		/// <summary>
		/// Any string can be set as the tag here, while Unity throws when the tag is not defined in
		/// its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			komponente.Add(tr);
			scena = Engine.trenutnaScena;
			Engine.Registruj(this);
		}
		public GameObject(string name, params Type[] tipovi) : this(name)
		{
			foreach (Type t in tipovi) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivan; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && aktivan && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (destroyed) return;
			bool pre = activeInHierarchy;
			aktivan = value;
			bool posle = activeInHierarchy;
			if (pre != posle) Engine.PromenaAktivnosti(this, posle);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.go = this;
			komponente.Add(c);
			Engine.Dodata(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in komponente) if (c is T t) return t;
			Component dodata = Engine.NedostajucaKomponenta(this, typeof(T));
			return dodata is T d ? d : default(T);
		}
		public Component GetComponent(Type t)
		{
			foreach (Component c in komponente) if (t.IsInstanceOfType(c)) return c;
			return Engine.NedostajucaKomponenta(this, t);
		}
		public Component GetComponent(string ime)
		{
			foreach (Component c in komponente) if (c.GetType().Name == ime) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in komponente) if (c is T t) l.Add(t);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] sve = GetComponentsInChildren<T>();
			return sve.Length > 0 ? sve[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<T> l = new List<T>();
			Skupi(tr, l);
			return l.ToArray();
		}
		static void Skupi<T>(Transform t, List<T> l)
		{
			if (!t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.komponente) if (c is T x) l.Add(x);
			foreach (Transform d in t.deca) Skupi(d, l);
		}

		public static GameObject Find(string ime) { return Engine.Nadji(ime); }
		/// <summary>
		/// A tag that no object carries gives null here whether or not it is defined, while Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.SviObjekti()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string m) { SendMessage(m, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, object v) { SendMessage(m, v, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, SendMessageOptions o) { SendMessage(m, null, o); }
		public void SendMessage(string m, object v, SendMessageOptions o)
		{
			if (!activeInHierarchy) return;
			bool primljeno = false;
			foreach (Component c in komponente.ToArray())
				if (c is MonoBehaviour && !c.destroyed) primljeno |= Engine.Pozovi(c, m, v, true);
			if (!primljeno && o == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + m + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string m) { BroadcastMessage(m, null); }
		/// <summary>
		/// No error is ever logged here for a missing receiver, because each object is sent
		/// DontRequireReceiver. Unity's BroadcastMessage defaults to RequireReceiver and logs an
		/// error when nothing in the hierarchy has the method.
		/// </summary>
		public void BroadcastMessage(string m, object v)
		{
			if (!activeInHierarchy) return;
			SendMessage(m, v, SendMessageOptions.DontRequireReceiver);
			foreach (Transform d in tr.deca.ToArray()) d.gameObject.BroadcastMessage(m, v);
		}

		internal void Unisti()
		{
			if (destroyed) return;
			foreach (Transform d in tr.deca.ToArray()) d.gameObject.Unisti();
			if (activeInHierarchy)
				foreach (Component c in komponente.ToArray())
					if (c is Behaviour b && b.enabled && b.probudjen) Engine.Pozovi(c, "OnDisable");
			foreach (Component c in komponente.ToArray())
				if (c is MonoBehaviour mb && mb.probudjen) Engine.Pozovi(c, "OnDestroy");
			foreach (Component c in komponente) c.destroyed = true;
			destroyed = true;
			if (tr.parent != null) tr.parent.deca.Remove(tr);
			Engine.Odjavi(this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform roditelj;
		internal readonly List<Transform> deca = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return roditelj; }
			set { SetParent(value); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool pre = go.activeInHierarchy;
			Vector3 poz = position; Quaternion rot = rotation;
			if (roditelj != null) roditelj.deca.Remove(this);
			roditelj = p;
			if (p != null) p.deca.Add(this);
			if (worldPositionStays) { position = poz; rotation = rot; }
			if (p != null && p.go.trajan) go.trajan = true;
			bool posle = go.activeInHierarchy;
			if (pre != posle) Engine.PromenaAktivnosti(go, posle);
		}
		public Transform root { get { Transform t = this; while (t.roditelj != null) t = t.roditelj; return t; } }
		public int childCount { get { return deca.Count; } }
		public Transform GetChild(int i) { return deca[i]; }
		public IEnumerator GetEnumerator() { return deca.ToArray().GetEnumerator(); }
		/// <summary>
		/// A root transform gives 0 here, while Unity gives its index among the scene's root
		/// objects.
		/// </summary>
		public int GetSiblingIndex() { return roditelj == null ? 0 : roditelj.deca.IndexOf(this); }
		/// <summary>
		/// This does nothing for a root transform, while Unity reorders it among the scene's root
		/// objects; the same holds for SetAsLastSibling.
		/// </summary>
		public void SetAsFirstSibling()
		{
			if (roditelj == null) return;
			roditelj.deca.Remove(this); roditelj.deca.Insert(0, this);
		}
		public void SetAsLastSibling()
		{
			if (roditelj == null) return;
			roditelj.deca.Remove(this); roditelj.deca.Add(this);
		}

		/// <summary>A child by name, or a path of names "a/b".</summary>
		public Transform Find(string putanja)
		{
			Transform t = this;
			foreach (string deo in putanja.Split('/'))
			{
				Transform nadjen = null;
				foreach (Transform d in t.deca) if (d.name == deo) { nadjen = d; break; }
				if (nadjen == null) return null;
				t = nadjen;
			}
			return t;
		}
		public Transform FindChild(string ime) { return Find(ime); }
		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.roditelj) if (t == p) return true;
			return false;
		}

		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return roditelj == null ? localScale : Vector3.Scale(roditelj.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space prostor) { position += prostor == Space.World ? v : rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(float x, float y, float z, Space prostor) { Translate(new Vector3(x, y, z), prostor); }
		public void Rotate(Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate(Vector3 e, Space prostor)
		{
			Quaternion q = Quaternion.Euler(e);
			if (prostor == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z, Space prostor) { Rotate(new Vector3(x, y, z), prostor); }
		public void LookAt(Vector3 cilj) { rotation = Quaternion.LookRotation(cilj - position); }
		public void LookAt(Transform cilj) { LookAt(cilj.position); }

		internal override void Unisti() { go.Unisti(); }
	}

	public enum Space { World, Self }
}
