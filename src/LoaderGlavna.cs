/*
 * Resolves which scene to enter and sends the request through scene index 12 by way of
 * MedjuScenaLoader.sceneForLoadMedjuscena. OnEnable picks a logo index from the saved language,
 * then replaces sceneForLoad if it matches either Glavna constant or either Tusiranje constant.
 * The replacement is the value from the matching vratiIndeks method on PozicijePandePoSobama. It
 * then starts UcitajScenu, which zeroes the bar, hides Ugasi, stores the resolved index in the
 * static field and loads scene 12 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoaderGlavna : MonoBehaviour
{                        
	public Transform loader_bar;             /// assign the loader bar
	public GameObject Ugasi;
	public GameObject[] logoi;
	AsyncOperation async;               /// the wait handle    
	public int sceneForLoad = 1;                 /// the scene index of the next level
	public bool Unity_pro=true;
	float procenat;
	int i_test=1;
	void OnEnable ()
	{
		string jezik=PlayerPrefs.GetString("jezik", "Engleski");
		if(jezik=="Arapski")
		{
			UpaliLogo(0);	
		}
		else if(jezik=="Francuski")
		{
			UpaliLogo(1);	
		}
		else if(jezik=="Portugalski")
		{
			UpaliLogo(2);	
		}
		else if(jezik=="Ruski")
		{
			UpaliLogo(3);	
		}
		else
		{
			UpaliLogo(4);	
		}

		// Both Glavna indices go to the same lookup, and likewise both Tusiranje indices, so a
		// caller may set either one. Any other index passes through unchanged.
		if(sceneForLoad == PozicijePandePoSobama.indeksGlavneSceneMali || sceneForLoad == PozicijePandePoSobama.indeksGlavneSceneVeliki)
        {
        	sceneForLoad = PozicijePandePoSobama.vratiIndeksZaUcitavanjeScene_Glavna();
        }
        else if(sceneForLoad == PozicijePandePoSobama.indeksTusiranjeSceneMali || sceneForLoad == PozicijePandePoSobama.indeksTusiranjeSceneVeliki)
        {
        	sceneForLoad = PozicijePandePoSobama.vratiIndeksZaUcitavanjeScene_Tusiranje();
        }
        StartCoroutine("UcitajScenu");
	}
	
	void UpaliLogo(int arg)
	{
	}
	
	
	IEnumerator UcitajScenu()
	{  	loader_bar.transform.localScale = new Vector3(0, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);   
		if(Ugasi!=null)
		{
			Ugasi.SetActive(false);
		}
        
        // This is written before the load starts, so a MedjuScenaLoader enabled afterwards reads
        // this resolved index and not an earlier one.
        MedjuScenaLoader.sceneForLoadMedjuscena = sceneForLoad;                                                                                                                
		async = Application.LoadLevelAsync(12);                        /// load loading  scene         
        yield return async;                                              /// wait    
        Debug.Log ("Loading complete");                                 /// information log
        
        gameObject.SetActive(false);
	}
}
