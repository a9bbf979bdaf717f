/*
 * A MonoBehaviour whose Start and Update run no code.
 */
using UnityEngine;

public class TempScriptTouchClickRotatation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () 
	{
	
	}
}
