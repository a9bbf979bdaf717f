using UnityEngine;

/// <summary>
/// Tells the scene controller, once per entry into the state, that this animation has played
/// through.
/// </summary>
public class SkriptaZaStanjeGolicanjePercetom : StateMachineBehaviour {
	
	private float entryTime; 
	private float exitTime; 
	private float durrationOfAnim; 
	private bool animFinished;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		// The flag is reset on every entry, so re-entering the state sends the message again.
		animFinished = false;
		entryTime = Time.time;
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		float interval = exitTime - entryTime;
		
		// Elapsed time is measured from entry with Time.time. For example, with a 2.0 s clip the
		// message goes out on the first frame at 1.99 s or later.
		if (interval >= durrationOfAnim-0.01f && animFinished == false)
		{
			GameObject.Find("KontrolaAnimacija").SendMessage ("PokreniLoopGilickanjePercetom");
			
			animFinished = true;
		}
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	}

	// OnStateIK is called right after Animator.OnAnimatorIK()
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	}
}
