/*
 * Animator state behaviour that sends VratiSenkuNaPocetnu to "KontrolaAnimacija" once per entry
 * after a fixed time in one of two named states: 7.78 s or 8.03 s. No other state triggers it.
 */
using UnityEngine;

public class SkriptaZaStanjeExtendedUdaracUGlavu : StateMachineBehaviour {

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

        float exec = exitTime - entryTime;

        // These waits are fixed numbers and are not read from stateInfo.length, so they only match
        // the clips while the clips keep their lengths.
        if (stateInfo.IsName("2.UdaracUGlavuExt1_c") && exec >= 7.78f && !animFinished)
        {
            animFinished = true;
            GameObject.Find("KontrolaAnimacija").SendMessage("VratiSenkuNaPocetnu");
        }
        else if ((stateInfo.IsName("3.UdaracUGlavuExt2_c")) && exec >= 8.03f && !animFinished)
        {
            animFinished = true;
            GameObject.Find("KontrolaAnimacija").SendMessage("VratiSenkuNaPocetnu");
        }
    }
}
