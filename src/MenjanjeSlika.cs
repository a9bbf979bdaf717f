/*
 * Eases the object toward world x 92.5, 107.5 or 100, chosen by stanje; the two ...NaSredinu
 * methods first snap to a side. Disabling sets stanje to 0 and restores the local position from
 * Awake.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {

	private int stanje;
	private Vector3 pocetnapoz;
	private float brzina = 3;
	void Awake () {
		pocetnapoz = transform.localPosition;
	}

	void OnDisable(){
		stanje = 0;
		transform.localPosition = pocetnapoz;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(stanje == 1){
			// Lerp with deltaTime * 3 covers a fraction of the remaining distance each frame,
			// about 5% at 60 fps, so motion slows near the target.
			transform.position = Vector3.Lerp(transform.position, new Vector3(92.5f,0f,0f), Time.deltaTime * brzina);
		}else if(stanje == 2){
			transform.position = Vector3.Lerp(transform.position,  new Vector3(107.5f,0f,0f), Time.deltaTime * brzina);
		}else if(stanje == 3){
			transform.position = Vector3.Lerp(transform.position,  new Vector3(100f,0f,0f), Time.deltaTime * brzina);
		}else if(stanje == 4){
			transform.position = Vector3.Lerp(transform.position,  new Vector3(100f,0f,0f), Time.deltaTime * brzina);
		}
	}

	public void IdleStanje(){
		stanje = 0;
	}

	public void ODSredineNaLevo(){
		stanje = 1;
	}
	
	public void ODSredineNaDesno(){
		stanje = 2;
	}
	public void ODLevoNaSredinu(){
		transform.position = new Vector3(92.5f,0f,0f);
		stanje = 3;
	}
	
	public void ODDesnoNaSredinu(){
		transform.position = new Vector3(107.5f,0f,0f);
		stanje = 4;
	}
}
