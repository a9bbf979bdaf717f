/*
 * Runs the guitar-playing screen. On enable it stops all sounds, places the model and camera by
 * the saved size level, and shows the guitar after 0.4 s. Every 15 s a coin appears with sound 99,
 * a star effect spawns, and 5 coins are added. On disable the guitar and coin are hidden, the
 * repeating reward stops, and 10 energy is added.
 */
using UnityEngine;
using System.Collections;using System;

public class SviranjeKlaviraSoba : MonoBehaviour {
	public Transform Velicina3DModela;
	public Transform Panda3DModel;
	public KontrolaEnergija energije;
	public KontrolaZvuka kojiZvuk;
	public GameObject novcic;
	public GameObject zvezdiceEfekat;
    [HideInInspector]
    private Komunikacija kom;
    public GameObject gitara;


    //POZICIJE PANDE I KAMERE
    void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu ();
	}
	/// <summary>
	/// Every level uses the same position. Levels 3-6 share the Kid scale. A value outside 1-6
	/// leaves position and scale unchanged.
	/// </summary>
	void PodesiModel()
    {
        if (PlayerPrefs.GetInt("VelicinaPande", 1) == 1)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaBaby;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 2)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaTodller;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 3)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 4)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 5)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaKid;
        }
        else if (PlayerPrefs.GetInt("VelicinaPande", 1) == 6)
        {
            Panda3DModel.position = PozicijePandePoSobama.PozMalogPsaGitaraSoba;
            Velicina3DModela.localScale = PozicijePandePoSobama.ScaleMalogPsaGitaraSobaKid;
        }
        Velicina3DModela.eulerAngles = PozicijePandePoSobama.RotacijaMalogPsaGitaraSoba;
    }
	void PodesiKameruZaSobu()
    {
        Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereGitaraSobaMaliPas;
        Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereGitaraSobaMaliPas;
        Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereGitaraSobaMaliPas;
    }

	void OnEnable()
    {
        StartCoroutine("upaliGitaru");

        // The event is logged only when an object named Komunikacija with that component exists.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (kom != null)
        {
            kom.LogujFlurryDogadjaj("SviranjeKlaviraEkran");
        }

        kojiZvuk.ZaustaviSveZvuke ();
		PodesiModelIKameru();
		// First reward after 15 s, then every 15 s until CancelInvoke in OnDisable. Staying 50 s
		// gives ticks at 15, 30 and 45, which is 15 coins.
		InvokeRepeating ("DodajNovcice", 15, 15);
	}

	void OnDisable(){
        StopCoroutine("upaliGitaru");
        gitara.SetActive(false);
		CancelInvoke ("DodajNovcice");
        if (novcic != null)
        {
            novcic.SetActive(false);
        }
		// Adds 10 on every exit, however long the screen was shown.
		energije.DodajEnergijuDnevna (10);
	}

	void DodajNovcice(){
		StartCoroutine ("DajNovcic", .7f);
	}

	/// <summary>
	/// The coin stays visible for the given time (0.7 s from DodajNovcice). Its first child is then
	/// moved to x 100 after the coin is hidden.
	/// </summary>
	IEnumerator DajNovcic(float time)
    {
        novcic.SetActive (true);
		kojiZvuk.PustiZvuk (99);
		yield return new WaitForSeconds (time);
		GameObject zvez = Instantiate (zvezdiceEfekat) as GameObject;
		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);
		CoinsKontroler.brojKoina += 5;
	}

    IEnumerator upaliGitaru()
    {
        yield return new WaitForSeconds(0.4f);
        gitara.SetActive(true);
    }
}
