/*
 * Flies this object along a quadratic Bezier curve from its starting position to a slightly random
 * landing point. Start picks the target, Setuj_Bezijera builds the curve, and Update advances it
 * each frame until it lands.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour {

	float BezierTime;
	float ControllX;
	float ControllY;
	float CurveX;
	float CurveY;
	float StartX;
	float StartY;
	float EndX;
	float EndY;

	Vector3 Pocetna;
	float zPozicija;
	float zoffset;
	bool skace;
	Transform tTrans;
	Vector3 krajnja_pozicija;
	float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

	// Use this for initialization
	void Start () {
		tTrans = transform;
		Pocetna = transform.position;

		// The landing spot is x 99 to 101 and y -3.94 to -3.85.
		krajnja_pozicija = new Vector3(100f+ Random.Range(-1f,1f),-4f + Random.Range(0.06f,0.15f),0f);
        Debug.Log("pocinje da skace na "+krajnja_pozicija);
        Setuj_Bezijera();
    }

    void Setuj_Bezijera(){
		BezierTime = 0f;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;
        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;
		// The divisor is negative, so the control x lies between start and end. ControllY rises
		// above the start. StartY 2 with EndY -4 gives 6, which makes an upward arc.
		ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f,-1.7f);
		ControllY = StartY + (StartY - EndY) / 1.5f;
		// Speed multiplier by object name. At 2, BezierTime reaches 1 in 0.5 s.
		if(tTrans.name == "Hrana0(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		}else if(tTrans.name == "Hrana1(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		}else if(tTrans.name == "Hrana2(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		}else if(tTrans.name == "Hrana3(Clone)"){
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}

		skace = true;
	}

	// Update is called once per frame
	void Update () {
		if(skace){
			BezierTime+= normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
			CurveX = (1-BezierTime) * (1-BezierTime) * StartX + 2 * BezierTime * (1-BezierTime) * ControllX + BezierTime * BezierTime * EndX;
			CurveY = (1-BezierTime) * (1-BezierTime) * StartY + 2 * BezierTime * (1-BezierTime) * ControllY + BezierTime * BezierTime * EndY;
			tTrans.position = new Vector3 (CurveX, CurveY, zPozicija);
			// Landing within 0.15 of the target on both axes, or falling below -4.02, snaps the
			// object to the target and stops it.
			if ((Mathf.Abs(transform.position.x-krajnja_pozicija.x)<0.15f && Mathf.Abs(transform.position.y-krajnja_pozicija.y)<0.15f) || transform.position.y<-4.02f)	
			{
                Debug.Log("zavrsio skok");
				skace = false;
				transform.position = krajnja_pozicija;
			}
		}
	}
}
