using UnityEngine;

/// <summary>
/// Fires a one-shot callback to the scene controller when this animator state has played through
/// once.
/// </summary>
public class SkriptaZaStanjeFuunyHeadPunch : StateMachineBehaviour {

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
		
		// The 0.01 s margin lets the check pass on the last frame before the clip ends. The flag
		// keeps the message to one send per entry into the state.
		if (interval >= durrationOfAnim-0.01f && animFinished == false)
		{
			GameObject.Find("KontrolaAnimacija").SendMessage ("PokreniLoopFunnyHeadPunch");
			
			animFinished = true;
		}
	}
}
