/*
 * Each time the object is enabled, shows one entry of SelfieCharacters, picked at random from a
 * shared static pool of not-yet-shown indices in Komunikacija, and removes that index so the pool
 * is drawn without replacement.
 */
using UnityEngine;

public class ChooseSelfieCharacter : MonoBehaviour 
{
	public GameObject[] SelfieCharacters;
	void Start ()
	{
		
	}
	
	void OnEnable ()
	{
		int pomLength = SelfieCharacters.Length;
		// Refills the pool only when it is empty; with 3 characters it becomes [0,1,2].
		if(Komunikacija.listOfNotShownShownSelfieCharacters.Count ==0 )
		{
			for(int i=0;i<pomLength;++i)
			{
				Komunikacija.listOfNotShownShownSelfieCharacters.Add(i);
			}
		}
		// The integer Random.Range excludes its upper bound, so the pick is always a valid pool
		// position.
		int pomRandom = Random.Range(0,Komunikacija.listOfNotShownShownSelfieCharacters.Count);
		for(int i=0;i<SelfieCharacters.Length;++i)
		{
			SelfieCharacters[i].SetActive(false);
		}
		SelfieCharacters[Komunikacija.listOfNotShownShownSelfieCharacters[pomRandom]].SetActive(true);
		Komunikacija.listOfNotShownShownSelfieCharacters.RemoveAt(pomRandom);
	}
	
	void Update ()
	{
		
	}
}
