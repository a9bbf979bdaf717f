/*
 * Upward counterpart of kretanjeMajmunaDole, with the same pinned y, flag-gated motion, collider
 * resizing and boundary bounce. It also clears kontrolaMajmuni.prviUdario near x = 0. On
 * start-stop levels, each touch of the left boundary can freeze all normal motion for a while
 * through the shared zastaniStartStop flag, which both movement classes check.
 */
using UnityEngine;
using System.Collections;

public class kretanjeMajmunaGore : MonoBehaviour {

	public GameObject majmun;

	public static float brzinaMajmunaGore = 1;

	public bool desno = true;
	public bool levo;

	private int smer = 1;

	private float korigovanjeBrzine = 1;

	public bool DrugaVarijanta;

	private bool bombaPogodak;
	private float alpha;

	public BoxCollider2D kolMajmun;

	
	public SpriteRenderer bomba;

	private float pozY;
	private bool stani;

	private bool smanjen;

	// Use this for initialization
	void Awake () {
		pozY = transform.position.y;
	}
	
	void Start () {
		bombaPogodak = false;
		alpha = 0;
		bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,0);

		if(levo  && !desno)
			smer = -1;
		else if(desno && !levo)
			smer = 1;
	}
	
	void FixedUpdate () {
		transform.position = new Vector3(transform.position.x,pozY,0);

		// The shared zastaniStartStop flag stops this object and also every kretanjeMajmunaDole
		// object.
		if(kontrolaMajmuni.KretanjeMajmuna  && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop)
			majmun.transform.Translate(Vector3.right * smer * brzinaMajmunaGore * korigovanjeBrzine * Time.deltaTime);

		if(kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre)
			majmun.transform.Translate(Vector3.right * smer * 6 * Time.deltaTime);

		
		// This uses the position of this component's own object, not majmun's, and clears the flag
		// only inside the open range from -0.1 to 0.1.
		if(gameObject.transform.position.x > -0.1f && gameObject.transform.position.x < 0.1f)
			kontrolaMajmuni.prviUdario  = false;


		if(bombaPogodak)
		{
			alpha += Time.deltaTime;
			if(alpha > 1)
				alpha = 1;
			
			bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,alpha);
		}
	}

	/// <summary>
	/// "smanji" gives a 0.9-wide collider and a speed factor of about 1.159; anything else gives
	/// 1.6 and 1. Both are ignored when DrugaVarijanta is set.
	/// </summary>
	public void PodesiBrzinuGore(string arg)
	{
		if(!DrugaVarijanta)
		{
			if(arg == "smanji")
			{
				kolMajmun.size = new Vector2(0.9f,0.35f);
				korigovanjeBrzine = 1.15909090909f;
				smanjen = true;
			}
			else
			{
				kolMajmun.size = new Vector2(1.6f,0.35f);
				korigovanjeBrzine = 1;
				smanjen = false;
			}
		}
	}

	public void Stopiraj()
	{
		if(!DrugaVarijanta)
			stani = true;
	}
	
	public void NastaviKretnju()
	{
		if(!DrugaVarijanta)
			stani = false;
	}
	
	//GRANICE LEVO I DESNO/
	void OnTriggerEnter2D(Collider2D collider)
	{
		
		if(collider.gameObject.name.Contains("KolGranicaLevo"))
		{

			smer = 1;
			if(smanjen)
				korigovanjeBrzine = 1.15909090909f;

			// Only the left boundary can start a random stop, and only on start-stop levels.
			if(kontrolaMajmuni.StartStopNivo)
				StartCoroutine(Zaustavi());
		}
		else if(collider.gameObject.name.Contains("KolGranicaDesno"))
		{

			smer = -1;
			if(smanjen)
				korigovanjeBrzine = 1.15909090909f;
		}
		
	}


	IEnumerator Zaustavi()
	{
		
		// With float bounds the wait is anywhere from 0.4 to 1 second before the stop is rolled.
		float rand = Random.Range(0.4f,1);
		yield return new WaitForSeconds(rand);
		StartStopSistem();
		
	}
	private void StartStopSistem()
	{
		// Values run from 0 to 99, so 0 to 9 gives a 10 percent chance of stopping for 1.5
		// seconds. Any other roll clears the flag, which can end a stop that is still running
		// early.
		int broj = Random.Range(0,100);
		
		if(broj < 10)
		{
			kontrolaMajmuni.zastaniStartStop = true;
			StartCoroutine(NastaviKretanje());
		}
		else
			kontrolaMajmuni.zastaniStartStop = false;
	}
	
	IEnumerator NastaviKretanje()
	{
		yield return new WaitForSeconds(1.5f);
		kontrolaMajmuni.zastaniStartStop = false;
	}
}
