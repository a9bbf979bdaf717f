using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The snake on its grid (the matrix). A swipe turns it, food makes it longer and scores, the edge or its
/// own body ends the run and opens the revive screen. Its pause button and Back open the pause dialog.
/// </summary>
public class KontrolaMatriceExpert : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkraneZmija kontrolaProtoka;
	public GameObject glava;
	public GameObject telo;
	public GameObject hrana;
	public TextMesh tekstSkora;

	int sirina = 10;
	int visina = 14;
	// Seconds per step.
	float korak = 0.2f;

	// Cells of the snake, head first, and the object shown on each.
	List<Vector2> zmija = new List<Vector2>();
	List<GameObject> delovi = new List<GameObject>();
	Vector2 smer;
	Vector2 polozajHrane;
	float vreme;
	bool ziva;
	Vector3 pocetakSvajpa;

	void Start () {

		// A restart from the pause dialog reloads the scene with time still stopped.
		Time.timeScale = 1f;

		KomunikacijaZmija.trenutanSkor = 0;
		KomunikacijaZmija.brojKoina = 0;
		KomunikacijaZmija.trenutnaDuzina = 1;
		tekstSkora.text = "0";

		telo.SetActive(false);
		zmija.Add(new Vector2(sirina / 2, visina / 2));
		delovi.Add(glava);
		glava.transform.position = Polozaj(zmija[0]);
		NovaHrana();
		ziva = true;
	}

	void Update () {

		// Nothing moves and no input counts while the snake is dead or time stands (the pause, and the
		// frame in which it ends).
		if (!ziva || Time.deltaTime == 0f)
			return;

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Pauza();
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			pocetakSvajpa = Input.mousePosition;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// A longer move is a swipe; a tap on the pause button pauses.
			Vector3 pomeraj = Input.mousePosition - pocetakSvajpa;
			RaycastHit hit;

			if (pomeraj.magnitude > Screen.width / 20)
			{
				if (Mathf.Abs(pomeraj.x) > Mathf.Abs(pomeraj.y))
					Okreni(new Vector2(Mathf.Sign(pomeraj.x), 0));
				else
					Okreni(new Vector2(0, Mathf.Sign(pomeraj.y)));
			}
			else if (Physics.Raycast(HudCamera.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform.name == "PauzaDugme")
			{
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
				Pauza();
				return;
			}
		}

		// The snake waits for the first swipe, at the start and after a revive.
		if (smer == Vector2.zero)
			return;

		vreme += Time.deltaTime;
		if (vreme >= korak)
		{
			vreme -= korak;
			Pomeri();
		}
	}

	/// <summary>
	/// A turn back onto its own neck does not count.
	/// </summary>
	void Okreni(Vector2 noviSmer)
	{
		if (zmija.Count > 1 && zmija[0] + noviSmer == zmija[1])
			return;
		smer = noviSmer;
	}

	void Pomeri()
	{
		Vector2 novaGlava = zmija[0] + smer;
		bool jede = novaGlava == polozajHrane;

		// The edge, or its own body but for the tail's cell, which the tail leaves in this step (a step that
		// grows it goes onto the food, which is never on the snake).
		int udarac = zmija.IndexOf(novaGlava);
		if (novaGlava.x < 0 || novaGlava.y < 0 || novaGlava.x >= sirina || novaGlava.y >= visina || (udarac >= 0 && udarac < zmija.Count - 1))
		{
			Umri();
			return;
		}

		zmija.Insert(0, novaGlava);
		if (jede)
		{
			GameObject deo = (GameObject)Instantiate(telo);
			deo.SetActive(true);
			delovi.Add(deo);

			KomunikacijaZmija.trenutanSkor += 10;
			KomunikacijaZmija.brojKoina += 1;
			KomunikacijaZmija.trenutnaDuzina = zmija.Count;
			tekstSkora.text = KomunikacijaZmija.trenutanSkor.ToString();
			GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",0);
			NovaHrana();
		}
		else
		{
			zmija.RemoveAt(zmija.Count - 1);
		}

		for (int i = 0; i < zmija.Count; i++)
			delovi[i].transform.position = Polozaj(zmija[i]);
	}

	void Umri()
	{
		ziva = false;
		GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",2);
		kontrolaProtoka.UpaliReviveEkran();
	}

	void Pauza()
	{
		Time.timeScale = 0f;
		kontrolaProtoka.UpaliPauzaDijalog();
	}

	/// <summary>
	/// Food on a free cell at random; the log names its cell and the head's.
	/// </summary>
	void NovaHrana()
	{
		List<Vector2> slobodna = new List<Vector2>();
		for (int x = 0; x < sirina; x++)
			for (int y = 0; y < visina; y++)
				if (!zmija.Contains(new Vector2(x, y)))
					slobodna.Add(new Vector2(x, y));

		if (slobodna.Count == 0)
			return;

		polozajHrane = slobodna[Random.Range(0, slobodna.Count)];
		hrana.transform.position = Polozaj(polozajHrane);
		Debug.Log("Hrana na polju " + polozajHrane + ", glava na " + zmija[0]);
	}

	Vector3 Polozaj(Vector2 polje)
	{
		return new Vector3((polje.x - (sirina - 1) / 2f) * 0.5f, (polje.y - (visina - 1) / 2f) * 0.5f, 0f);
	}

	/// <summary>
	/// Time runs again after the pause, as PauzaEkran's Quit does before leaving.
	/// </summary>
	public void NastaviIzPauze()
	{
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Puts the snake back after a revive: on the cells it had before the fatal step, waiting for a swipe.
	/// </summary>
	public void VratiZmiju()
	{
		smer = Vector2.zero;
		vreme = 0f;
		ziva = true;
	}
}
