/*
 * Holds a set of dialog objects and lets callers show exactly one of them by index, or hide them
 * all.
 */
using UnityEngine;

public class DialogsControlChcicken : MonoBehaviour {


	public GameObject []dialogs;

	public static bool dialogActive = false;

	public void EnableDialog(int arg)
	{

		for(int i=0; i<dialogs.Length; i++)
		{
			dialogs[i].SetActive(false);
		}

		dialogs[arg].SetActive(true);
	}

	public void TurnOffAllDialogs()
	{
		for(int i=0; i<dialogs.Length; i++)
		{
			dialogs[i].SetActive(false);
		}
	}
}
