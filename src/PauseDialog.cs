/*
 * Pause menu that raises the shared GameplayDialogsControl.dialogActive flag while it is enabled
 * and reads taps by raycasting through the HUD camera. A press records the name of the hit object
 * and starts its button animation. The release counts as a click only if it lands on the same
 * name, and then it resumes, restarts or exits.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour {

	string rez2dKamera = string.Empty;
	string pom = string.Empty;

	public Camera HudCamera;

	public SoundControlChicken soundCtrl;

	public MainController mainControll;

	public GameObject loaderZaGameplay;
	
	void OnEnable()
	{
		GameplayDialogsControl.dialogActive = true;
	}
	

	void OnDisable()
	{
		GameplayDialogsControl.dialogActive =  false;
	}

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			ResumeTheGame();
		}

		if (Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			ButtonAnim (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			string rez2DKameraMisUp = RaycastFunct2DCamera (Input.mousePosition);

			// Dragging off the pressed button before release cancels the click, but the release
			// animation below still runs.
			if (rez2dKamera == rez2DKameraMisUp) 
			{
				ClickOn (rez2DKameraMisUp);
			}

			ButtonAnim (rez2dKamera, 1);
		}

	}

	void ResumeTheGame()
	{
		mainControll.UnPauseTheGame ();
	}

	void ClickOn(string boxName)
	{
		Debug.Log (boxName);

		// Only names that contain "Button" play the click sound, so CloseButton does and the
		// "Dugme" buttons do not.
		if (boxName.Contains ("Button")) 
		{
			soundCtrl.PustiZvuk (0);
		}

		if (boxName == "CloseButton") 
		{
			ResumeTheGame ();
		} 
		else if (boxName == "RestartDugme") 
		{
			// Reloads the scene that is open now, which restarts the level.
			Application.LoadLevel (Application.loadedLevel);	
		}
		else if (boxName == "ResumeDugme1") 
		{
			ResumeTheGame ();
		}
		else if (boxName == "ExitDugme") 
		{
			Debug.Log ("ucitajMainMenu");
			loaderZaGameplay.SetActive (true);
		}
	}

	void ButtonAnim(string arg, int on)
	{
		if (on == 0) 
		{
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}
		else
		{
			// Uses the name saved in pom at press time, so the button that was pressed is released
			// even if the pointer has moved away.
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo; 

		Ray terRay = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		// Hits are limited to 30 units, and the result is the hit transform's name, or empty when
		// nothing is hit.
		if (Physics.Raycast (terRay, out hitInfo, 30.0f))
		{
			return hitInfo.transform.name ;
		}

		return string.Empty;
	}

}
