/*
 * Shows each slot's normal or installed icon from a string with one character per slot, where 'i'
 * means installed. On enable, and when the app resumes from pause, it asks the object named
 * Komunikacija, if present, to run ProveriDownloadObican.
 */
using UnityEngine;

public class KontrolaInstaliranih : MonoBehaviour {




	public GameObject[] DecaIkonice;
	public GameObject[] DecaIkoniceInstalirane;

	void Start () {
	
	}
	

	void Update () {

		if(Input.GetKeyUp(KeyCode.R)){
			PodesiIkonice("nnnn");
		}
		if(Input.GetKeyUp(KeyCode.W)){
			PodesiIkonice("iiii");
		}

		
	}

	void OnEnable(){
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican");
		}
	}
	void OnApplicationPause(bool paused){
		if(!paused){
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican");
			}
		}
	}
	

	/// <summary>
	/// poruka needs at least DecaIkonice.Length characters, and DecaIkoniceInstalirane at least as
	/// many entries; any character but 'i' shows the normal icon, so "inin" marks slots 0 and 2
	/// installed.
	/// </summary>
	public void PodesiIkonice(string poruka){
		for(int i=0; i<DecaIkonice.Length; i++){
			if(poruka[i]=='i'){
				DecaIkonice[i].SetActive(false);
				DecaIkoniceInstalirane[i].SetActive(true);
			}
			else{
				DecaIkonice[i].SetActive(true);
				DecaIkoniceInstalirane[i].SetActive(false);
			}
		}
	}



	void ProveriDobitak(string poruka){
		string ostalo = string.Empty;
		int brojac = 0;
		for(int i = 0;i<DecaIkonice.Length; i++){
			if(poruka[i]=='i'){
				// Only slots whose stored flag is still missing or "n" are switched to "i".
				if(PlayerPrefs.GetString("InstaliranaIgrica"+i,"n")=="n"){
					PlayerPrefs.SetString("InstaliranaIgrica"+i,"i");
					brojac++;
					ostalo+="i";
				}
				else{
					ostalo+="n";
				}
			}
			else{
				ostalo+="n";
			}
		}

	}
}
