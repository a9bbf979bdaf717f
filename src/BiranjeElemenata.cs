using UnityEngine;

/// <summary>
/// Shared part of the dress-up screen and the four room-decor screens, which sit on the
/// InterfejsSkripta object of their HUD. Slajder_i_Kliker forwards the category tabs, taps on the
/// elements of the open category store the choice in the category's PlayerPrefs key, and the colour
/// wheel (SliderClickerRotational) is shown while the open category has colours.
/// </summary>
public abstract class BiranjeElemenata : MonoBehaviour
{
	public Camera HudCamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public PozicijePandePoSobama pozPandePoSobama;

	/// <summary>
	/// One holder per category tab, in tab order. Its children are the element buttons: child i is
	/// element i of the category.
	/// </summary>
	public Transform[] kategorije;

	/// <summary>
	/// The colour wheel; it may stay empty on a screen without colours.
	/// </summary>
	public SliderClickerRotational bojeSlajder;

	protected int kategorija;
	private string rez2dKamera;

	/// <summary>
	/// The key of each category that stores its chosen element.
	/// </summary>
	protected abstract string[] Kljucevi { get; }

	/// <summary>
	/// The palette of the open category, or null when it has no colours.
	/// </summary>
	protected virtual Color[] Paleta() { return null; }

	/// <summary>
	/// The key that stores the colour picked for the open category.
	/// </summary>
	protected virtual string KljucBoje() { return null; }

	/// <summary>
	/// A tiling table of broj patterns that all tile once (scale 1).
	/// </summary>
	protected static float[] Jedinice(int broj)
	{
		float[] niz = new float[broj];
		for (int i = 0; i < broj; i++)
		{
			niz[i] = 1f;
		}
		return niz;
	}

	protected void OnEnable()
	{
		KliknutoKategorijaDugme(0);
	}

	public void KliknutoKategorijaDugme(int indeks)
	{
		kategorija = indeks;
		for (int i = 0; i < kategorije.Length; i++)
		{
			kategorije[i].gameObject.SetActive(i == indeks);
		}
		PodesiBoje();
	}

	/// <summary>
	/// Sent by the colour wheel when it stops on a colour.
	/// </summary>
	public void ObojiElement(int boja)
	{
		PlayerPrefs.SetInt(KljucBoje(), boja);
		Promenjeno();
	}

	protected void PodesiBoje()
	{
		if (bojeSlajder == null)
			return;
		Color[] paleta = Paleta();
		bojeSlajder.gameObject.SetActive(paleta != null);
		if (paleta != null)
			bojeSlajder.Setuj_Vrednosti(paleta, PlayerPrefs.GetInt(KljucBoje(), 0));
	}

	protected virtual void IzabranElement(int element)
	{
		PlayerPrefs.SetInt(Kljucevi[kategorija], element);
		Promenjeno();
	}

	/// <summary>
	/// The room shows the new decor at once (PozicijePandePoSobama sets the rooms up again, as on its
	/// Start), and back in it the pet is happy about it.
	/// </summary>
	protected virtual void Promenjeno()
	{
		KontrolaAnimacija.RadujeSeZbogPromeneDekora = true;
		pozPandePoSobama.SendMessage("Start");
	}

	protected virtual void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeSoba")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
			return;
		}
		Transform elementi = kategorije[kategorija];
		for (int i = 0; i < elementi.childCount; i++)
		{
			if (elementi.GetChild(i).name == imeObjekta)
			{
				kojiZvuk.PustiZvuk(0);
				IzabranElement(i);
				return;
			}
		}
	}

	protected void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !KontrolaDijaloga.aktivanDijalog)
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// A tap counts when press and release hit the same object and no dialog is open over
			// the screen.
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			if (rez != string.Empty && rez == rez2dKamera && !KontrolaDijaloga.aktivanDijalog)
			{
				KlikNa2DObjekat(rez);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
