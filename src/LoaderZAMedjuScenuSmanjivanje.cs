/*
 * Frees unused assets, then loads the PozicijePandePoSobama.indeksGlavneSceneMali scene
 * asynchronously while slika drains from full to empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoaderZAMedjuScenuSmanjivanje : MonoBehaviour
{
	public Image slika;
	AsyncOperation async; 
	int sceneForLoad = PozicijePandePoSobama.indeksGlavneSceneMali; 
	int i_test=1;
	float procenat;
	void OnEnable()
	{
		Resources.UnloadUnusedAssets();
		slika.fillAmount = 1;
		StartCoroutine("UcitajScenu");
	}

	IEnumerator UcitajScenu()
	{
		slika.fillAmount = 1;
		async = Application.LoadLevelAsync(sceneForLoad);
        yield return async;  
        gameObject.SetActive(false);
	}

	void Update()
	{
		// Fill is 1 minus progress, so 0.6 loaded leaves 0.4 filled.
		slika.fillAmount = 1 - async.progress;
	}

}
