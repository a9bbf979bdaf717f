/*
 * On an end screen, shows the double-coins offer. If the DoubleCoins key is saved, it instead
 * plays an animation that credits the shown coins a second time and counts the label up to double,
 * so 5 becomes 10.
 */
using UnityEngine;
using System.Collections;

public class SmashKrajEkranDoubleCoins : MonoBehaviour {

		public GameObject doubleCoins;
		public GameObject animacija;
		public TextMesh brojKoina;



		void Start () {


			if(PlayerPrefs.HasKey("DoubleCoins"))
			{
				doubleCoins.SetActive(false);
				animacija.SetActive(true);
				StartCoroutine("UpaliAnimaciju");
			}else
			{
				doubleCoins.SetActive(true);
				animacija.SetActive(false);
			}
		}

		IEnumerator UpaliAnimaciju()
		{
			yield return new WaitForSeconds(0.5f);
			
			int pomocni=0;
			
			string pom = brojKoina.text.ToString();
			
			// The label must hold an integer; the parsed count is added to the saved total before
			// the count-up starts.
			int pom2 = int.Parse(pom);
			
			int stariBroj = PlayerPrefs.GetInt("brojKoina");
			
			int noviBroj = stariBroj+pom2;
			
			PlayerPrefs.SetInt("brojKoina",noviBroj);
			
			float cekanje;
			
			// Steps of 1/n seconds keep the count-up near one second; 0 or 1 coins use a 0.2 s
			// step.
			if (pom2>1)
			{
				cekanje=1f/pom2;
			}
			else
			{
				cekanje=0.2f;
			}
			
			pomocni=pom2;
			for (int i = 0; i < pom2; i++)
			{
				
				yield return new WaitForSeconds(cekanje);
				pomocni++;
				brojKoina.text=pomocni.ToString();
				
			}
			
			yield return null;
			
			
			
			
			
		}

		void OnApplicationPause(bool paused)
		{
			if(PlayerPrefs.HasKey("DoubleCoins"))
			{
				doubleCoins.SetActive(false);
			}else
			{
				doubleCoins.SetActive(true);
			}
			
		}

}
