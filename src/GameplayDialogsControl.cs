/*
 * Holds a set of dialog objects and shows one by index or hides all, skipping empty slots in the
 * array.
 */
using UnityEngine;
public class GameplayDialogsControl : MonoBehaviour {


	public GameObject []dialogs;

	public static bool dialogActive = false;

	public void EnableDialog(int arg)
	{

		for(int i=0; i<dialogs.Length; i++)
		{
			if(dialogs[i]!=null)
				dialogs[i].SetActive(false);
		}

		// Only the loop skips null entries; an index that points at a null slot still fails here.
		dialogs[arg].SetActive(true);
	}

	public void TurnOffAllDialogs()
	{
		for(int i=0; i<dialogs.Length; i++)
		{
			if(dialogs[i]!=null)
				dialogs[i].SetActive(false);
		}
	}



}
