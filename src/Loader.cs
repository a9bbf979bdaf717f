/*
 * Starts an asynchronous load of the scene index in sceneForLoad when the object starts, hiding
 * Ugasi first if it is assigned, and widens loader_bar along x as the load advances. OnEnable maps
 * the saved "jezik" key (default "Engleski") to an index from 0 to 4 for UpaliLogo, and any value
 * not listed gives 4.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour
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
	}
	
	void UpaliLogo(int arg)
	{
	}
	
	
	IEnumerator  Start ()
	{     
		if(Ugasi!=null)
		{
			Ugasi.SetActive(false);
		}
        
		async = Application.LoadLevelAsync(sceneForLoad);
        yield return async;                                               /// wait    
        Debug.Log ("Loading complete");                                  /// information log
		
	}

    void Update()
    {
    	// Width is four times progress, so half loaded gives an x scale of 2 and fully loaded
    	// gives 4. async is already set, because Unity runs Start before the first Update.
    	procenat = async.progress*4;
		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
    }
}
