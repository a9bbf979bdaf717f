/*
 * Loads the scene whose index another script left in the static sceneForLoadMedjuscena. It frees
 * unused assets and hides Ugasi first, and scales loader_bar to follow progress.
 */
using UnityEngine;
using System.Collections;

public class MedjuScenaLoader : MonoBehaviour
{
	public Transform loader_bar;         
	public GameObject Ugasi;
	public GameObject[] logoi;
	AsyncOperation async;          
	public bool Unity_pro=true;
	float procenat;
    /// <summary>
    /// This is static, so a value written by Intro or LoaderGlavna before a scene change is still
    /// here. It is 1 if nothing has written it.
    /// </summary>
    public static int sceneForLoadMedjuscena = 1; 
	int i_test=1;
    
	void OnEnable ()                               
	{
		Resources.UnloadUnusedAssets();
		StartCoroutine("UcitajScenu");
	}
	
	void UpaliLogo(int arg)
	{
	}
	
	IEnumerator UcitajScenu()
	{
		if(Ugasi!=null)                                          
		{
			Ugasi.SetActive(false);
		}
        
		async = Application.LoadLevelAsync(sceneForLoadMedjuscena);                       
        yield return async;                                              
        Debug.Log ("Loading complete");                                 
        
        gameObject.SetActive(false);
	}

    void Update()
    {
    	// async is already set here, because StartCoroutine in OnEnable runs UcitajScenu up to its
    	// first yield before any Update.
    	procenat = async.progress*4;
		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
    }
}
