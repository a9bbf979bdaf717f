/*
 * Holds a KontrolaAnimacijaTusiranje reference set in the inspector; Start and Update are empty.
 */
using UnityEngine;

public class AnimatorBinder : MonoBehaviour {
	public KontrolaAnimacijaTusiranje kontrolaAnimacijaTusiranje;
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
