/*
 * Holds the screen objects in the ekrani array and switches which ones are active. The other
 * screens share state through its static flags. Start opens screen 1 if the scene was reloaded by
 * a restart and screen 3 otherwise, clearing the flag so the next fresh load opens screen 3 again.
 */
using UnityEngine;

public class kontrolerEkrana : MonoBehaviour {
	public GameObject[] ekrani;
	
	public static bool Resteratovano = false;
	public static bool aktivnidodatniEkrani;
	public static bool aktivanNemaInternetEkran;
		
	// Use this for initialization
	void Start () 
	{
		if(Resteratovano)
		{
			Resteratovano = false;
			UpaliEkran(1);
				
		}
		else
			UpaliEkran(3);
		
	}
	
	
	
	/// <summary>
	/// Switches off every screen except index 0, then switches on arg, so screen 0 stays on under
	/// the others.
	/// </summary>
	public void UpaliEkran(int arg)
	{
		for(int i=0;i<ekrani.Length;i++)
		{
			if(i != 0)
			{
				if(ekrani[arg] != null)
					ekrani[i].SetActive(false);
				else
					Debug.Log(" Prevuci Ekran u Skripti");
			}
		}
		if(ekrani[arg] != null)
			ekrani[arg].SetActive(true);
		else
			Debug.Log(" Prevuci Ekran u Skripti");
		
	}

	/// <summary>
	/// Works like UpaliEkran, but index 0 is switched off too.
	/// </summary>
	public void UpaliEkran1(int arg)
	{
		for(int i=0;i<ekrani.Length;i++)
		{
			
			if(ekrani[arg] != null)
				ekrani[i].SetActive(false);
			else
				Debug.Log(" Prevuci Ekran u Skripti");
			
		}
		if(ekrani[arg] != null)
			ekrani[arg].SetActive(true);
		else
			Debug.Log(" Prevuci Ekran u Skripti");
		
	}
	
	/// <summary>
	/// With arg 5 nothing is switched off, so screen 5 opens on top of what is showing; any other
	/// arg behaves like UpaliEkran1.
	/// </summary>
	public void UpaliEkran2(int arg)
	{
		for(int i=0;i<ekrani.Length;i++)
		{
			if(arg != 5)
			{
				if(ekrani[arg] != null)
					ekrani[i].SetActive(false);
				else
					Debug.Log(" Prevuci Ekran u Skripti");
			}
		}
		if(ekrani[arg] != null)
			ekrani[arg].SetActive(true);
		else
			Debug.Log(" Prevuci Ekran u Skripti");
		
	}
}
