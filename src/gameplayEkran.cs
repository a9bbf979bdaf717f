/*
 * Gameplay overlay. Start finds the sound holder and the Komunikacija object, starts sound loop 2
 * and logs an event. Three things lead to UpaliPauzu: the Escape key, a completed tap on
 * PauzaDugme, and the app going to the background. UpaliPauzu stops the loop and asks the parent's
 * kontrolerEkrana to show screen 2. When the app comes back, the loop is restarted.
 */
using UnityEngine;

public class gameplayEkran : MonoBehaviour {
	kontrolaZvukaRedHands holderZvuci;
	private Komunikacija kom;
	private string rez = string.Empty;
	private string pom = string.Empty;
	// Use this for initialization
	void Start () 
	{
		if(GameObject.Find("SVIZVUCIRedHads") != null){
		
			holderZvuci = GameObject.Find("SVIZVUCIRedHads").GetComponent<kontrolaZvukaRedHands>();

		}

		if(holderZvuci != null)
			holderZvuci.PustiLoop(2);

		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
			
		if(kom != null)
			kom.LogujFlurryDogadjaj("GamePlay Ekran Red Hands");
	}
	
	// Update is called once per frame
	void Update () {
		// GameObject.Find only finds active objects, so Escape works only while no active
		// PauzaEkran is found; this keeps it from pausing again while paused.
		if(Input.GetKeyDown(KeyCode.Escape) && GameObject.Find("PauzaEkran") == null)
		{
			if(Komunikacija.Chartboost)
				kom.SkloniChartboost();
			else
				UpaliPauzu();
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			Debug.Log(rez);
			if(rez != string.Empty)
			{
				AnimacijaDugmeta(rez,0);
				
			}
			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(rez1 == "PauzaDugme")
					{
						UpaliPauzu();
					}
	
				}
			}
			
			AnimacijaDugmeta(rez,1);
		}
	}
	
	/// <summary>
	/// Loop 2 stops even after the game has ended (kontrolaRuku.KrajIgre), but the pause screen
	/// opens only while play is still running.
	/// </summary>
	private void UpaliPauzu()
	{
		if(holderZvuci != null)
			holderZvuci.ZaustaviLoop(2);
		
		if(!kontrolaRuku.KrajIgre)
			transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran2(2);
	}
	
	/// <summary>
	/// On return from the background, loop 2 restarts whether or not the game is still paused or
	/// over.
	/// </summary>
	void OnApplicationPause(bool arg)
	{
		if(arg)
			UpaliPauzu();
		else if(!arg && holderZvuci != null){
		
			holderZvuci.PustiLoop(2);

		}
	}
	
	/// <summary>
	/// When on is 0 the name is kept in pom and its Animator bool is set; any other value clears
	/// the bool on the kept object.
	/// </summary>
	private void AnimacijaDugmeta(string arg ,int on)
	{
		
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);			
			}		
		}
		else 
		{
			
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);			
			}
		}
		
		
	}
	
	
	private string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray myRay = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		
		if( Physics.Raycast( myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		else return string.Empty;
		
	}
}
