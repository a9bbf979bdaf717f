using UnityEngine;

/// <summary>
/// Tells the scene controller, once per entry, that the swallowing animation has ended, so it can
/// react.
/// </summary>
public class SkriptaZaStanjeGutanja : StateMachineBehaviour {

	private float entryTime; 
	private float exitTime; 
	private float durrationOfAnim; 
	private bool animFinished;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		// The flag is reset on every entry so each pass through the state reports its end again.
		animFinished = false;
		entryTime = Time.time;
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		float interval = exitTime - entryTime;
		
		// stateInfo.length is read every frame. The 0.01 s margin lets the message fire just
		// before the clip ends, and the flag stops repeats until the state is entered again.
		if (interval >= durrationOfAnim-0.01f && animFinished == false)
		{
			GameObject.Find("KontrolaAnimacija").SendMessage ("ReakcijaNakonGutanja");
			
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
