using UnityEngine;

public class RukaPozicija : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

			GetComponent<Animator>().SetFloat("Pozicija",transform.position.x);


		// Leaving the range −6.2 to 4.65 shifts the hand by 10.85 to the other side.
		if(transform.position.x > 4.65f)
		{
			transform.Translate(-10.85f,0,0);
	
		}
		else if(transform.position.x < -6.2f)
		{
			transform.Translate(10.85f,0,0);

		}

	}
}
