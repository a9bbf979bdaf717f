using UnityEngine;

/// <summary>
/// Toggles the AnimaRaste parameter when the clip ends, so the two growth states can hand over to
/// each other.
/// </summary>
public class SkriptaZaStanjeRasteMaliKarakter : StateMachineBehaviour {

	private float entryTime; 
	private float exitTime; 
	private float durrationOfAnim; 
	private bool animFinished;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		animFinished = false;
		entryTime = Time.time;
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		exitTime = Time.time;
		durrationOfAnim = stateInfo.length;
		float interval = exitTime - entryTime;
		
		// Fires once per entry, 0.01 s before the clip ends. The value set depends on which of the
		// two named states is playing. Any other state using this behaviour sets nothing.
		if (interval >= durrationOfAnim-0.01f && animFinished == false)
		{
			if(stateInfo.IsName("RasteMaliKarakterB"))
			{
				animator.SetInteger("AnimaRaste",1);
			}
			else if(stateInfo.IsName("RasteMaliKarakterA"))
			{
				animator.SetInteger("AnimaRaste",0);
			}
			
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
