/*
 * Runs a music room in which touches are raycast through HudCamera. An object named Nota plus a
 * number plays that 1-based note with a string animation and particles. Named buttons close the
 * room, open the coins shop, take a screenshot, record video, or strum a six-note chord.
 * Per-finger arrays, indexed by fingerId, remember each finger's last note, so sliding across
 * notes plays each note once and lifting a finger clears its note. Enable and disable switch the
 * avatar Animator between a set animation and idle.
 */
using UnityEngine;
using System.Collections;

public class SviranjeSoba : MonoBehaviour 
{
	/// <summary>
	/// Indexed by (nota-1)%6, so notes share six string animators.
	/// </summary>
	public Animator[] ziceAnimatori;
	public Gradient gradientPar;
	public ParticleSystem parLevo;
	public ParticleSystem parDesno;
	public Transform HolderPiano;
	string rez;
	public Camera HudCamera;
	public Animator AvatarAnim;
	/// <summary>
	/// Note n plays Note[n-1].
	/// </summary>
	public AudioSource[] Note;
	/// <summary>
	/// Last note played by each fingerId; -1 means none.
	/// </summary>
	int[] pomNote;
	/// <summary>
	/// Slot i holds the fingerId of touch i this frame; -2 marks an unused slot.
	/// </summary>
	int[] pomTouches;
	float duzineNota;
	/// <summary>
	/// Scratch marks rebuilt each frame: 11 for fingerIds currently down, -3 otherwise.
	/// </summary>
	int[] pomZaPrepisivanje;
	private string pom = string.Empty;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	/// <summary>
	/// Set true when the coins shop is opened from this room; static so it can be read without a
	/// reference.
	/// </summary>
	public static bool shopIzSobeSviranje = false;
	public ScreenShotKontroler slikaj;
	void OnEnable()
	{
		animacije.ZaustaviCekanje (1);
		animacije.UgasiSlushanje ();
		Debug.Log ("Prolazi ovde i pali sobu za sviranje");
		// Started by name so OnDisable can stop it by the same name.
		StartCoroutine ("UgasiAnimator");

	}
	IEnumerator UgasiAnimator ()
	{
		// After 0.3 s it sets BrojAnimacije to 50, then after a further 0.2 s it starts playback.
		yield return new WaitForSeconds (0.3f);
		Debug.Log ("Setuje avatar anim");
		AvatarAnim.SetInteger ("BrojAnimacije", 50);
		yield return new WaitForSeconds (0.2f);
		AvatarAnim.StartPlayback ();
	}

	void OnDisable()
	{
		StopCoroutine ("UgasiAnimator");
		AvatarAnim.StopPlayback ();
		// Stops the pending coroutine first so it cannot restart playback after the room is
		// disabled.
		animacije.PustiIdle ("klavirSoba");
	}

	void Start () 
	{
		PodesiScale ();
		// Sized 10 to match the loops in Update; fingerIds index these arrays directly.
		pomNote=new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		for (int i = 0; i < 10; i++) 
		{
			pomNote [i] = -1;
			pomTouches [i] = -2;
			pomZaPrepisivanje [i] = -3;
		}
	}
	
	void PodesiScale ()
	{
		float sirina=Screen.width;
		float visina=Screen.height;
		
		float ekranskiAspekt = sirina/visina;
		float zeljeniAspekt = 9f/16;
		
		float aspektRazlika = (ekranskiAspekt/zeljeniAspekt);
	}
	/// <summary>
	/// Restarts the note's clip, triggers its string, and emits one particle on each side in a
	/// random gradient colour. For example, nota 8 plays Note[7] and animates string 1.
	/// </summary>
	public void PustiNotu(int nota)
	{
			Note [nota - 1].Stop ();
			Note [nota - 1].Play ();
			ziceAnimatori [(nota - 1) % 6].SetTrigger("OkiniZicu");
			// Stopping before starting resets the timer, so rapid notes keep the avatar paused
			// until 0.461 s after the last one.
			StopCoroutine ("CekajAnim");
			StartCoroutine ("CekajAnim");

			parLevo.startColor = gradientPar.Evaluate (Random.Range (0.0f, 1.0f));
			parDesno.startColor = gradientPar.Evaluate (Random.Range (0.0f, 1.0f));
			
			parLevo.Emit (1);
			parDesno.Emit (1);
	}

	IEnumerator CekajAnim() 
	{
		AvatarAnim.StopPlayback ();
		yield return new WaitForSeconds (0.461f);
		AvatarAnim.StartPlayback ();
	}

	IEnumerator Accord(int rb)
	{
		// Chord rb covers notes (rb-1)*6+1 to rb*6, so rb 3 plays notes 13 to 18, 0.07 s apart.
		int startIndex = (rb - 1) * 6 + 1;
		for (int i = 0; i < 6; i++) 
		{
			Debug.Log("pusta notu : "+startIndex);
			PustiNotu (startIndex);
			startIndex++;
			yield return new WaitForSeconds(0.07f);
		}
	}

	
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!= null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliMiniGames ();
			}

		}

		for (int i = 0; i < Input.touchCount; i++) 
		{
			Touch touch = Input.GetTouch(i);
			int pomFingerID = touch.fingerId;
			pomTouches[i] = pomFingerID;
			if( Input.GetTouch(i).phase == TouchPhase.Began)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if (rez.Contains("Nota"))
				{
					// Parses everything after the first four characters, so "Nota12" gives 12.
					int a = int.Parse (rez.Substring (4));
					// Remembering the note per finger stops the Moved branch from replaying it.
					pomNote[pomFingerID]=a;
					PustiNotu(a);
				}
				else if(rez=="CloseSviranjeDuggme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(0);
					Debug.Log("klik na close");
					kontrolaProtokaKrozEkrane.UpaliMiniGames ();
				}
				else if(rez=="CoinsHolderDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(0);
					shopIzSobeSviranje=true;
					kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
				}
				else if(rez=="ScreenshotDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(76);
					slikaj.Slikaj();
				}
				else if(rez=="RecordVideosDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(76);
					GameObject.Find("EveryPlayKontrola").SendMessage("SnimanjeDugme");
				}
				else if(rez=="AccordCDugme")
				{
					AnimacijaDugmeta(rez,0);
					// Started by name with an argument, so the C chord plays notes 1 to 6.
					StartCoroutine("Accord",1);
				}
				else if(rez=="AccordGDugme")
				{
					AnimacijaDugmeta(rez,0);
					StartCoroutine("Accord",2);
				}
				else if(rez=="AccordDDugme")
				{
					AnimacijaDugmeta(rez,0);
					StartCoroutine("Accord",3);
				}
				else if(rez=="AccordAmDugme")
				{
					AnimacijaDugmeta(rez,0);
					StartCoroutine("Accord",4);
				}
				else if(rez=="AccordEmDugme")
				{
					AnimacijaDugmeta(rez,0);
					StartCoroutine("Accord",5);
				}

			}//end touch.Phase.began
			else if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				rez = RaycastFunct (Input.GetTouch (i).position);
				if (rez.Contains ("Nota")) 
				{
					int a = int.Parse (rez.Substring (4));
					// Plays only when the finger enters a different note. Sliding within Nota5
					// stays silent, and entering Nota6 plays 6.
					if(pomNote[pomFingerID]!=a)
					{
						pomNote[pomFingerID]=a;
						PustiNotu (a);
					}
				}
				// Releases the remembered button in pom whatever rez is, so a press cancels as
				// soon as the finger moves.
				AnimacijaDugmeta (rez, 1);
				
			}//end touch.phase.moved
			else if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
			{
				AnimacijaDugmeta (rez, 1);
			}
		}//end for input.tuchcount i


		// With no touches, every finger's note and mark is cleared.
		if(Input.touchCount == 0)
		{
			for(int i = 0 ; i <10 ; i++)
			{
				pomNote[i]=-1;
				pomTouches[i]=-2;
				pomZaPrepisivanje[i]=-3;
			}//end for loop
		}//end input.touchcount==0
		
		// Clears slots past the current touch count so stale fingerIds are not marked below.
		for (int i = Input.touchCount; i < 10; i++) 
		{
			pomTouches[i] = -2;
		}
		
		for (int i = 0; i < 10; i++) 
		{
			pomZaPrepisivanje[i]=-3;
		}
		
		// Marks each fingerId that is down. With fingers 0 and 2 down, only marks 0 and 2 become
		// 11.
		for (int i = 0; i < Input.touchCount; i++) 
		{
			pomZaPrepisivanje[pomTouches[i]]=11;
		}
		for (int i = 0; i < 10; i++) 
		{
			// A finger that is no longer down forgets its note, so touching the same note again
			// replays it.
			if(pomZaPrepisivanje[i]<0)
			{
				pomNote[i]=-1;
			}
		}
	}
	/// <summary>
	/// Returns the hit transform's name within 30 units, or an empty string, which matches no Nota
	/// or button name.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Vector3 tachNaRavni = tach + Vector3.forward * 4.71f;
		Ray raycastProbni = HudCamera.ScreenPointToRay (tachNaRavni);
		
		if (Physics.Raycast (raycastProbni, out hit, 30f)) 
		{
			return hit.transform.name;
			
		} 
		else 
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// With 0 it remembers arg in pom and presses it; any other value releases the object in pom,
	/// ignoring arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)  // on je za na dole pritisnuo 0 -  ili na gore pustio 1
	{
		if(on == 0)
		{
			pom = arg;
			
			if (GameObject.Find (pom) != null) 
			{
				if(GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if (GameObject.Find (pom) != null) 
			{
				if(GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}//end else if ukloni je pritisnuo
	}
}//end SviranjeSoba
