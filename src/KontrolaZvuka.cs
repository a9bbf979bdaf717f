using UnityEngine;
using System.Collections;

public class KontrolaZvuka : MonoBehaviour {

	public AudioSource[] Zvuci;

	public void PustiZvuk(int zvuk){ //ovo je opste pustanje zvuka


		// Sounds listed here play over whatever is already playing; all others stop every sound
		// first.
		if(zvuk!=66 && zvuk!=68 && zvuk!=26 && zvuk!=23 && zvuk!=22 && zvuk!=83 && zvuk!=84 && zvuk!=27 && zvuk!=90 && zvuk!=71 && zvuk!=34 && zvuk!=42 && zvuk!=43 && zvuk!=44 && zvuk!=37 && zvuk!=40 && zvuk!=36 && zvuk!=5 && zvuk!=19 && zvuk!=16 && zvuk!=15  && zvuk!=87  && zvuk!=93 ){//ovde ne diramo

			ZaustaviSveZvuke();
		}
		else if(zvuk==15){
			MuteSound(19);
			MuteSound(18);
		}
		else if(zvuk==66  || zvuk==68  ){// ako je posebna igrica (tj nisu muzika), pusti muziku (tj. nemoj da se zaustavljaju) i pusti pevanje
			// 66 and 68 also start 67 alongside them.
			PustiZvuk (67);
		}

		Debug.Log ("Pustam zvukhhhhh "+zvuk);
		// While a dialog is active only sound 0 may play.
		if(KontrolaDijaloga.aktivanDijalog == false){
			if(Zvuci[zvuk]!=null){
				Zvuci[zvuk].Play();
			}
		}
		else{
			if(zvuk == 0){ //ovde pustamo samo loop
				if(Zvuci[zvuk]!=null){
					Zvuci[zvuk].Play();
				}
			}
		}
	}
	
	public void PustiLoop(int zvuk){ //ovo je opste pustanje zvuka
		Debug.Log("-----------------------PustiLoop--------------------------- "+zvuk);
		if(Zvuci[zvuk]==null){
			return;
		}
		// Starts the loop only if not already playing, so repeated calls don't restart it.
		if(!Zvuci[zvuk].isPlaying && KontrolaDijaloga.aktivanDijalog == false ){
			if(Zvuci[zvuk]!=null){
				Zvuci[zvuk].Play();
			}
			
		}
	}


	public void ZaustaviJedanZvuk(int zvuk){
		Debug.Log("--------------------------ZaustaviJedanZvuk------------------------");
		
			if(Zvuci[zvuk]!=null){
				Zvuci[zvuk].Stop();
			}

	}
	public void ZaustaviSveZvuke(){

		Debug.Log("------------------------Zaustavljam ZVUKE--------------------------");
		for(int i=0; i<Zvuci.Length; i++){
			if(Zvuci[i]!=null){
				Zvuci[i].Stop();
			}
		}

	}


	//METODE ZA FADE OUT MUZIKE KADA PUSTIM MALO ZVUKA

	public void MuteSound(int zvuk){
		if(Zvuci[zvuk]!=null){
			Zvuci[zvuk].volume = 0f;
		}
	}
	public void UnMuteSound(int zvuk){
		if(Zvuci[zvuk]!=null){
			Zvuci[zvuk].volume = 1f;
		}
	}
	public void FadeOut(int zvuk){
		StartCoroutine("FadeOutCor",zvuk);
	}

	
	/// <summary>
	/// Volume drops linearly from 1 to 0 over about one second, then the source stops and volume is
	/// restored for next use.
	/// </summary>
	IEnumerator FadeOutCor(int zvuk){
		float t = 1f;
		while(t>0){
			t-=Time.deltaTime;
			Zvuci[zvuk].volume =  t;
			yield return new WaitForSeconds(0);
		}
		Zvuci[zvuk].Stop();
		Zvuci[zvuk].volume = 1f;
	}
}
