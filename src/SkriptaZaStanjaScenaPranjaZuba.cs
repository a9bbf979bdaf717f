/*
 * Animator state behaviour that sends PustiIdle once per state entry when the time since entry
 * reaches the clip length minus 0.01 s. The object that receives the message depends on the index
 * of the loaded scene.
 */
using UnityEngine;

public class SkriptaZaStanjaScenaPranjaZuba : StateMachineBehaviour {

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
        durrationOfAnim = stateInfo.length; 

        float exec = exitTime - entryTime ;

        if (exec >= durrationOfAnim - .01f && !animFinished)
        {
            // In scene index 11 the message goes to "KontrolaAnimacijaPranjeZuba", and in every
            // other scene it goes to "KontrolaAnimacija". The flag is set in both branches, so the
            // message is sent only once.
            if (Application.loadedLevel == 11)
            {
                GameObject.Find("KontrolaAnimacijaPranjeZuba").SendMessage("PustiIdle");
                animFinished = true;
            }
            else
            {
                GameObject.Find("KontrolaAnimacija").SendMessage("PustiIdle");
                animFinished = true;
            }         
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
