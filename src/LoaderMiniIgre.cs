/*
 * Start runs as a coroutine. It hides Ugasi and stores the scene index in
 * MedjuScenaLoader.sceneForLoadMedjuscena before the load begins, then loads sceneForLoad
 * asynchronously and logs when done.
 */
using UnityEngine;
using System.Collections;

public class LoaderMiniIgre : MonoBehaviour {

	public GameObject Ugasi;

	public int sceneForLoad = 1;
	private AsyncOperation async;

	void OnEnable()
	{
	}

	IEnumerator Start()
	{
		if(Ugasi!=null)
		{
			Ugasi.SetActive(false);
		}

		MedjuScenaLoader.sceneForLoadMedjuscena= PozicijePandePoSobama.vratiIndeksZaUcitavanjeScene_Glavna();

		async = Application.LoadLevelAsync(sceneForLoad);
		yield return async;

		Debug.Log("Loading complete MedjuScena");

	}
}
