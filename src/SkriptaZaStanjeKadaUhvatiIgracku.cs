using UnityEngine;

/// <summary>
/// Sends two messages to the scene controller: one when the clip has played through, and one when
/// the state is left.
/// </summary>
public class SkriptaZaStanjeKadaUhvatiIgracku : StateMachineBehaviour {
	
	private float entryTime; 
	private float exitTime; 
	private float durrationOfAnim; 
	private bool animFinished;
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		animFinished = false;
		entryTime = Time.time;
		Debug.Log("Poceo sa stanjem uhvati medu");
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		float interval = exitTime - entryTime;
		
		// Fires at most once per entry, 0.01 s before the clip length is reached.
		if (interval >= durrationOfAnim-0.01f && animFinished == false)
		{
			GameObject.Find("KontrolaAnimacija").SendMessage ("PustiRandomLjubavnuAnimaciju");
			
			animFinished = true;
		}
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		// This runs on every exit, even if the state is left before the clip ends and the message
		// above was never sent.
		Debug.Log("Zavrsio sa stanjem uhvati medu");
		GameObject.Find("KontrolaAnimacija").SendMessage ("PaliMeduNakonHvatanja");
	}

	// OnStateIK is called right after Animator.OnAnimatorIK()
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	}
}
