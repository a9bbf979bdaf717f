using UnityEngine;

public class DialogsControl : MonoBehaviour {
	/// <summary>
	/// Static so any script can tell a dialog is open, including near the end of a game.
	/// </summary>
	public static bool dialogActive=false;		//global check za dijaloge, jer mogu da se pojave malo pre kraja igrice
	public GameObject[] dialogs;
	/// <summary>
	/// Scroll rects are switched off while a dialog is shown, since scrolling fights with dragging.
	/// </summary>
	public UnityEngine.UI.ScrollRect[] rectScrol;	//konfliktuje scorler sa draganjem OBVEZNO SISTEM VOZI NAMESTITI GORNJE VEZE
	int lastOpened;
	private CommunicationColoringPages com;

	public void Start(){
		if (GameObject.Find ("CommunicationColoringPages") != null)
			com = GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ();
	}


	//LowMemory pauza se gubi posle n vremena ne tu u Start
	public void LowMemoryDialog(string arg){
		EnableDialog (1);
	}

	//iskljuci i ukljuci scroll reak
	public void EnableDialog(int arg){

		for (int i = 0; i < dialogs.Length; i++) {//turns off all dialogs
			dialogs [i].SetActive (false);
		}


		for (int i = 0; i < rectScrol.Length; i++) {//turns off scroll rects
			if(rectScrol[i]!=null)
				rectScrol [i].enabled = false;
		}
		// arg must be a valid index; scroll rects stay off until TurnOffAllDialogs runs.
		dialogs [arg].SetActive (true);	//turns on selected dialog
		lastOpened = arg;

		if (com != null)
			com.TurnOffBanner ();



	}

	//kad se ne koristi ChartBoost vraca se u prosli dijalog, ako je greska
	public void EnableLastDialog(){
		for (int i = 0; i < dialogs.Length; i++) {//turns off all dialogs
			dialogs [i].SetActive (false);
		}
		// lastOpened is set by EnableDialog, so this reopens the dialog shown last.
		dialogs [lastOpened].SetActive (true);
		if (com != null)
			com.TurnOffBanner ();
	}


	//Svi dijalozi su iskljuceni
	public void TurnOffAllDialogs(){
		for (int i = 0; i < dialogs.Length; i++) {//turns off all dialogs
			dialogs [i].SetActive (false);
		}
		// Closing dialogs is the only place that turns scrolling back on.
		for (int i = 0; i < rectScrol.Length; i++) {//turns on scroll rects
			if(rectScrol[i]!=null)
				rectScrol [i].enabled = true;
		}
	}
}
