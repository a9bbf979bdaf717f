using UnityEngine;

/// <summary>
/// Tells the scene controller, once per entry, that the chewing animation has ended.
/// </summary>
public class SkriptaZaStanjeZvakanja : StateMachineBehaviour {
	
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
		
		// While scene index 11 is loaded, the message is never sent and the flag stays false. The
		// check is then repeated every frame.
		if (interval >= durrationOfAnim-0.01f && animFinished == false && Application.loadedLevel != 11)
		{
			GameObject.Find("KontrolaAnimacija").SendMessage ("ReakcijaNakonZvakanja");
			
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
