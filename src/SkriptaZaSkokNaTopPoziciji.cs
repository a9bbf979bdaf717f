/*
 * Animator state behaviour that sends ZavrsioSkokNaTopPoziciji to the "KontrolaAnimacija" object,
 * once per state entry, when the time since entry reaches the clip length minus 0.01 s.
 */
using UnityEngine;

public class SkriptaZaSkokNaTopPoziciji : StateMachineBehaviour {

    float entryTime, exitTime, durrationOfAnim;

    bool animFinished;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animFinished = false;

        entryTime = Time.time;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        exitTime = Time.time;
        // The length is read again on every update instead of once on entry, so the threshold
        // always follows the current stateInfo.
        durrationOfAnim = stateInfo.length;

        float exec = exitTime - entryTime;

        if (exec >= durrationOfAnim - .01f && !animFinished)
        {
            GameObject.Find("KontrolaAnimacija").SendMessage("ZavrsioSkokNaTopPoziciji");
            animFinished = true; 
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
       
    }
}
