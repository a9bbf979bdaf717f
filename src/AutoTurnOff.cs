/*
 * Deactivates its own GameObject timeOfDeath seconds after each time it is enabled.
 */
using UnityEngine;

public class AutoTurnOff : MonoBehaviour {
public float timeOfDeath=3.2f;

	void OnEnable () {
		Invoke ("TurnOfYourself", timeOfDeath);
	}

	void TurnOfYourself(){
		gameObject.SetActive (false);
	}


}
