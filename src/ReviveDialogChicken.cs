using UnityEngine;

/// <summary>
/// Revive dialog of the catching game (3ReviveDialogChickenLevel): Yes plays a video ad and the game goes on
/// when Komunikacija reports it watched, No ends the game.
/// </summary>
public class ReviveDialogChicken : MonoBehaviour {

	string rez2dKamera = string.Empty;
	public Camera HudCamera;
	public SoundControlChicken soundCtrl;
	public MainController mainControll;

	void OnEnable()
	{
		GameplayDialogsControl.dialogActive = true;
	}

	void OnDisable()
	{
		GameplayDialogsControl.dialogActive = false;
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0) && rez2dKamera == RaycastFunct2DCamera (Input.mousePosition)) 
		{
			soundCtrl.PustiZvuk (0);
			if (rez2dKamera == "YesDugme" && GameObject.Find ("Komunikacija") != null) 
			{
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
			}
			else if (rez2dKamera == "NoDugme") 
			{
				mainControll.ShowGameOver ();
			}
		}
	}

	/// <summary>
	/// Sent by Komunikacija when the video was watched to the end.
	/// </summary>
	public void VideoCompleted(string arg)
	{
		mainControll.gameDialogs.TurnOffAllDialogs ();
		mainControll.ReviveTheGame ();
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo; 
		Ray terRay = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (terRay, out hitInfo, 30.0f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
