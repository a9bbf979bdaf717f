// Stand-in for the Unity engine (not Unity itself): textures with real pixels and real PNG; plain stand-ins
// for rendering, text, animation, audio, particles, colliders and the camera device (values kept, nothing drawn or played).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, PVRTC_RGB4 = 32 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		protected int sirina, visina;
		public virtual int width { get { return sirina; } set { sirina = value; } }
		public virtual int height { get { return visina; } set { visina = value; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
		public int anisoLevel;
	}

	public class Texture2D : Texture
	{
		internal Color32[] pikseli;
		public TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			sirina = Math.Max(1, width); visina = Math.Max(1, height);
			this.format = format;
			pikseli = new Color32[sirina * visina];
		}

		public Color GetPixel(int x, int y)
		{
			// Out-of-range coordinates are always clamped, while Unity clamps or repeats according
			// to wrapMode, which is ignored here.
			x = Mathf.Clamp(x, 0, sirina - 1); y = Mathf.Clamp(y, 0, visina - 1);
			return pikseli[y * sirina + x];
		}
		/// <summary>
		/// No filtering: the nearest pixel is returned, so results differ from Unity's bilinear
		/// blend wherever neighbouring pixels differ.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * sirina), (int)(v * visina)); }
		public void SetPixel(int x, int y, Color c)
		{
			if (x < 0 || y < 0 || x >= sirina || y >= visina) return;
			pikseli[y * sirina + x] = c;
		}
		public Color[] GetPixels()
		{
			Color[] r = new Color[pikseli.Length];
			for (int i = 0; i < r.Length; i++) r[i] = pikseli[i];
			return r;
		}
		public Color[] GetPixels(int x, int y, int w, int h)
		{
			Color[] r = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
			return r;
		}
		public Color32[] GetPixels32() { return (Color32[])pikseli.Clone(); }
		public void SetPixels(Color[] c)
		{
			// A longer array is rejected as well as a shorter one, though Unity accepts any array
			// of at least width*height colours, as the message says.
			if (c.Length != pikseli.Length) throw new ArgumentException("Array size must be at least width*height");
			for (int i = 0; i < c.Length; i++) pikseli[i] = c[i];
		}
		public void SetPixels(int x, int y, int w, int h, Color[] c)
		{
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, c[j * w + i]);
		}
		public void SetPixels32(Color32[] c)
		{
			if (c.Length != pikseli.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(c, pikseli, c.Length);
		}
		public bool Resize(int w, int h)
		{
			sirina = Math.Max(1, w); visina = Math.Max(1, h);
			pikseli = new Color32[sirina * visina];
			return true;
		}
		public bool Resize(int w, int h, TextureFormat f, bool mipmap) { format = f; return Resize(w, h); }
		/// <summary>
		/// Pixel writes take effect at once, so Apply does nothing here, while in Unity it uploads
		/// the changes to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool mipmaps) { }
		public void Apply(bool mipmaps, bool makeNoLongerReadable) { }

		/// <summary>Copies pixels of the active render texture (a blank screen when none is active).</summary>
		public void ReadPixels(Rect izvor, int x0, int y0)
		{
			RenderTexture rt = RenderTexture.active;
			if (rt != null) rt.Iscrtaj();
			for (int j = 0; j < (int)izvor.height; j++)
				for (int i = 0; i < (int)izvor.width; i++)
					SetPixel(x0 + i, y0 + j, rt == null ? Color.black : rt.slika.GetPixel((int)izvor.x + i, (int)izvor.y + j));
		}

		/// <summary>Real PNG, rows bottom-up as in Unity.</summary>
		public byte[] EncodeToPNG()
		{
			byte[] rgba = new byte[sirina * visina * 4];
			for (int y = 0; y < visina; y++)
				for (int x = 0; x < sirina; x++)
				{
					Color32 c = pikseli[(visina - 1 - y) * sirina + x];
					int k = (y * sirina + x) * 4;
					rgba[k] = c.r; rgba[k + 1] = c.g; rgba[k + 2] = c.b; rgba[k + 3] = c.a;
				}
			using (MemoryStream ms = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(rgba, sirina, visina, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
				return ms.ToArray();
			}
		}

		public bool LoadImage(byte[] podaci)
		{
			StbImageSharp.ImageResult slika;
			try { slika = StbImageSharp.ImageResult.FromMemory(podaci, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			Resize(slika.Width, slika.Height);
			for (int y = 0; y < visina; y++)
				for (int x = 0; x < sirina; x++)
				{
					int k = (y * sirina + x) * 4;
					pikseli[(visina - 1 - y) * sirina + x] = new Color32(slika.Data[k], slika.Data[k + 1], slika.Data[k + 2], slika.Data[k + 3]);
				}
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		internal Texture2D slika;
		public int depth;
		public RenderTexture(int width, int height, int depth)
		{
			sirina = width; visina = height; this.depth = depth;
			slika = new Texture2D(width, height);
		}
		public override int width { get { return sirina; } set { sirina = value; slika.Resize(sirina, visina); } }
		public override int height { get { return visina; } set { visina = value; slika.Resize(sirina, visina); } }
		public bool Create() { return true; }

		/// <summary>
		/// What a camera that targets it sees, drawn when its pixels are read: over the background colour, the active
		/// sprites (100 pixels a unit, tinted) and meshes (a unit quad with the main texture) of the layers it culls in,
		/// farthest first, unrotated, alpha-blended.
		/// </summary>
		internal void Iscrtaj()
		{
			foreach (Camera k in Camera.allCameras)
			{
				if (k.targetTexture != this) continue;
				Color32[] cilj = slika.pikseli;
				for (int i = 0; i < cilj.Length; i++) cilj[i] = k.backgroundColor;
				List<Renderer> vidljivi = new List<Renderer>();
				foreach (GameObject go in Engine.SviObjekti())
					if (go.activeInHierarchy && (k.cullingMask & (1 << go.layer)) != 0)
						foreach (Renderer r in go.GetComponents<Renderer>()) if (r.enabled) vidljivi.Add(r);
				vidljivi.Sort((a, b) => a.transform.position.z != b.transform.position.z ? b.transform.position.z.CompareTo(a.transform.position.z) : a.sortingOrder.CompareTo(b.sortingOrder));
				float vis = 2 * k.orthographicSize, sir = vis * sirina / visina;
				Vector3 c = k.transform.position;
				foreach (Renderer r in vidljivi)
				{
					SpriteRenderer sr = r as SpriteRenderer;
					Texture2D t = sr != null ? (sr.sprite == null ? null : sr.sprite.texture) : r.material.mainTexture as Texture2D;
					if (t == null) continue;
					Color32 boja = sr != null ? sr.color : Color.white;
					Vector3 s = r.transform.lossyScale, p = r.transform.position;
					float w = Math.Abs(sr != null ? t.width / 100f * s.x : s.x), h = Math.Abs(sr != null ? t.height / 100f * s.y : s.y);
					float x0 = (p.x - w / 2 - c.x + sir / 2) / sir * sirina, y0 = (p.y - h / 2 - c.y + vis / 2) / vis * visina;
					float pw = w / sir * sirina, ph = h / vis * visina;
					for (int y = Math.Max(0, (int)y0); y < Math.Min(visina, (int)Math.Ceiling(y0 + ph)); y++)
						for (int x = Math.Max(0, (int)x0); x < Math.Min(sirina, (int)Math.Ceiling(x0 + pw)); x++)
						{
							int tx = Math.Min(t.width - 1, Math.Max(0, (int)((x + 0.5f - x0) / pw * t.width)));
							int ty = Math.Min(t.height - 1, Math.Max(0, (int)((y + 0.5f - y0) / ph * t.height)));
							Color32 z = t.pikseli[ty * t.width + tx], d = cilj[y * sirina + x];
							int a = z.a * boja.a / 255;
							if (a == 0) continue;
							cilj[y * sirina + x] = new Color32((byte)((z.r * boja.r / 255 * a + d.r * (255 - a)) / 255), (byte)((z.g * boja.g / 255 * a + d.g * (255 - a)) / 255),
								(byte)((z.b * boja.b / 255 * a + d.b * (255 - a)) / 255), (byte)(a + d.a * (255 - a) / 255));
						}
				}
			}
		}
		public void Release() { }
		public bool IsCreated() { return true; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) { return new Sprite { texture = t, rect = r, name = t.name }; }
		/// <summary>
		/// Pivot and pixelsPerUnit are dropped; RenderTexture.Iscrtaj always draws sprites at 100
		/// pixels a unit and centred on the transform.
		/// </summary>
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot, float pixelsPerUnit) { return Create(t, r, pivot); }
	}

	public class Font : Object
	{
		public Material material;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, while Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string ime) { return new Shader { name = ime }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> svojstva = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader s) { shader = s; }
		public Material(Material m) { shader = m.shader; foreach (var p in m.svojstva) svojstva[p.Key] = p.Value; name = m.name; }
		public Material() { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return svojstva.TryGetValue("_MainTex_ST", out object v) ? (Vector2)v : Vector2.one; } set { svojstva["_MainTex_ST"] = value; } }
		public Vector2 mainTextureOffset { get { return svojstva.TryGetValue("_MainTex_Off", out object v) ? (Vector2)v : Vector2.zero; } set { svojstva["_MainTex_Off"] = value; } }
		public Color GetColor(string s) { return svojstva.TryGetValue(s, out object v) ? (Color)v : Color.white; }
		public void SetColor(string s, Color c) { svojstva[s] = c; }
		public float GetFloat(string s) { return svojstva.TryGetValue(s, out object v) ? (float)v : 0f; }
		public void SetFloat(string s, float f) { svojstva[s] = f; }
		public Texture GetTexture(string s) { return svojstva.TryGetValue(s, out object v) ? (Texture)v : null; }
		public void SetTexture(string s, Texture t) { svojstva[s] = t; }
		public void SetTextureScale(string s, Vector2 v) { svojstva[s + "_ST"] = v; }
		/// <summary>
		/// Always true, whatever the name, unlike Unity, which answers false for properties the
		/// shader lacks.
		/// </summary>
		public bool HasProperty(string s) { return true; }
	}

	public class Renderer : Component
	{
		Material materijal;
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material
		{
			get { return materijal ?? (materijal = new Material { name = name }); }
			set { materijal = value; }
		}
		/// <summary>
		/// Both names reach the same instance here, whereas in Unity reading material gives the
		/// renderer its own copy, leaving the shared material unchanged.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		/// <summary>
		/// Only enabled and active are checked, not whether any camera sees the renderer, as
		/// Unity's isVisible does.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> tezine = new Dictionary<int, float>();
		public float GetBlendShapeWeight(int i) { return tezine.TryGetValue(i, out float v) ? v : 0f; }
		public void SetBlendShapeWeight(int i, float v) { tezine[i] = v; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	/// <summary>A 3-D text: a plain value that the host can show.</summary>
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public float characterSize = 1f;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public float lineSpacing = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public Material material;
	}

	public struct AnimatorStateInfo
	{
		internal string stanje;
		public float length;
		public float normalizedTime;
		public bool IsName(string ime) { return stanje == ime || (stanje != null && stanje.EndsWith("." + ime)); }
	}

	/// <summary>A state of the animator's controller that carries state behaviours: it runs while the integer
	/// parameter has the value (the scene table gives these, as the controller asset does); `ime` is its name.</summary>
	public class AnimatorStanje
	{
		public string ime;
		public string parametar;
		public int vrednost;
		public float duzina = 1f;
		public StateMachineBehaviour[] ponasanja;
	}

	/// <summary>Animator: keeps its parameters and the state last played; steps the states that carry behaviours and says when it enters or leaves one.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parametri = new Dictionary<string, object>();
		public readonly List<AnimatorStanje> Stanja = new List<AnimatorStanje>();
		AnimatorStanje tekuce;
		public string Stanje { get; private set; } = "";
		float brzina = 1f;
		/// <summary>The playback speed; a change is printed, as a change of state is.</summary>
		public float speed { get { return brzina; } set { if (value != brzina) Console.WriteLine("[animator] " + name + ": speed " + value); brzina = value; } }
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void Play(string stanje) { Play(stanje, -1, 0f); }
		public void Play(string stanje, int layer) { Play(stanje, layer, 0f); }
		public void Play(string stanje, int layer, float normalizedTime) { Stanje = stanje; }
		public void CrossFade(string stanje, float t) { Stanje = stanje; }
		public void SetBool(string p, bool v) { parametri[p] = v; }
		public bool GetBool(string p) { return parametri.TryGetValue(p, out object v) && v is bool b && b; }
		public void SetFloat(string p, float v) { parametri[p] = v; }
		public float GetFloat(string p) { return parametri.TryGetValue(p, out object v) && v is float f ? f : 0f; }
		public void SetInteger(string p, int v) { parametri[p] = v; }
		public int GetInteger(string p) { return parametri.TryGetValue(p, out object v) && v is int i ? i : 0; }
		public void SetTrigger(string p) { parametri[p] = true; Okidaci.Add(p); }
		public void ResetTrigger(string p) { parametri.Remove(p); Okidaci.Remove(p); }
		/// <summary>The triggers set so far, in order (for the host to show).</summary>
		public readonly List<string> Okidaci = new List<string>();
		public void SetLayerWeight(int layer, float w) { }
		/// <summary>
		/// Weights are not stored: every layer reads 1, even after SetLayerWeight.
		/// </summary>
		public float GetLayerWeight(int layer) { return 1f; }
		public void StartPlayback() { }
		public void StopPlayback() { }
		/// <summary>
		/// Length and normalizedTime are fixed at 1, so callers waiting for the clip to end see it
		/// as finished at once.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { stanje = Stanje, length = 1f, normalizedTime = 1f }; }

		/// <summary>Each frame after Update: leaves and enters states as the parameters say, else updates the one it is in.</summary>
		internal void Korak()
		{
			AnimatorStanje novo = Stanja.Find(s => GetInteger(s.parametar) == s.vrednost);
			if (novo == tekuce)
			{
				if (novo != null) foreach (StateMachineBehaviour b in novo.ponasanja) b.OnStateUpdate(this, Info(novo), 0);
				return;
			}
			AnimatorStanje s = novo ?? tekuce;
			Console.WriteLine("[animator] " + name + ": " + (novo?.ime ?? s.parametar + " " + GetInteger(s.parametar)));
			if (tekuce != null) foreach (StateMachineBehaviour b in tekuce.ponasanja) b.OnStateExit(this, Info(tekuce), 0);
			tekuce = novo;
			if (novo != null) foreach (StateMachineBehaviour b in novo.ponasanja) b.OnStateEnter(this, Info(novo), 0);
		}

		static AnimatorStateInfo Info(AnimatorStanje s) { return new AnimatorStateInfo { stanje = s.ime, length = s.duzina }; }
	}

	public class RuntimeAnimatorController : Object { }
	public class ScriptableObject : Object { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1f, length = 1f;
	}

	/// <summary>The legacy Animation component: the clip last played, nothing moves.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		public string Pusteno { get; private set; }
		public AnimationState this[string ime]
		{
			get
			{
				if (!stanja.TryGetValue(ime, out AnimationState s)) stanja[ime] = s = new AnimationState { name = ime };
				return s;
			}
		}
		public bool Play() { return true; }
		public bool Play(string ime) { Pusteno = ime; this[ime].time = 0f; return true; }
		public AnimationState PlayQueued(string ime) { Pusteno = ime; return this[ime]; }
		public void CrossFade(string ime) { Play(ime); }
		public void Stop() { Pusteno = null; }
		public void Stop(string ime) { if (Pusteno == ime) Pusteno = null; }
		public bool IsPlaying(string ime) { return Pusteno == ime; }
		public bool isPlaying { get { return Pusteno != null; } }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>An audio source: plays nothing, reports isPlaying from Play until Stop.</summary>
	public class AudioSource : Behaviour
	{
		bool pusten;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get { return pusten && isActiveAndEnabled; } }
		public void Play() { pusten = true; }
		public void Play(ulong delay) { pusten = true; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float v) { }
		public void Stop() { pusten = false; }
		public void Pause() { pusten = false; }
		public void UnPause() { pusten = true; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }
		public int Emitovano { get; private set; }
		public void Emit(int n) { Emitovano += n; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Gradient
	{
		/// <summary>
		/// Colour keys are not modelled: every gradient fades from white at 0 to black at 1.
		/// </summary>
		public Color Evaluate(float t) { return Color.Lerp(Color.white, Color.black, t); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one, center; }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }
	public class Collider2D : Behaviour { public bool isTrigger; }
	public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
	public class Rigidbody : Component { public bool isKinematic; public Vector3 velocity; public bool useGravity = true; }
	public class Rigidbody2D : Component { public bool isKinematic; public Vector2 velocity; public float gravityScale = 1f; }

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	/// <summary>The device camera: no camera here, a blank frame of the asked size.</summary>
	public class WebCamTexture : Texture
	{
		/// <summary>
		/// Two fixed devices, the second front-facing, are listed here in place of the real
		/// hardware Unity would list, and their frames are all zero.
		/// </summary>
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Camera 0" }, new WebCamDevice { name = "Camera 1", isFrontFacing = true } }; } }
		public string deviceName;
		public bool isPlaying { get; private set; }
		public int videoRotationAngle { get { return 0; } }
		public bool videoVerticallyMirrored { get { return false; } }
		public bool didUpdateThisFrame { get { return isPlaying; } }
		public WebCamTexture() : this("", Screen.width, Screen.height) { }
		public WebCamTexture(string deviceName, int width, int height) { this.deviceName = deviceName; sirina = width; visina = height; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public Color[] GetPixels() { return new Color[sirina * visina]; }
		public Color32[] GetPixels32() { return new Color32[sirina * visina]; }
	}
}
