/*
 * Animator state behaviour that returns the character to idle after a playing animation. Once
 * enough time has passed in the state, it sends PustiIdle with the argument "izIgranja" to
 * "KontrolaAnimacija", once per entry.
 */
using UnityEngine;

public class SkriptaZaStanjaIgranja : StateMachineBehaviour {

    float entryTime, currentTime, timeSpentInState, durrationOfAnim;

    bool animFinished;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animFinished = false;

        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        Debug.Log("duration of anim is " + durrationOfAnim);
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;

        float tempDurrationTime = durrationOfAnim;

        if (stateInfo.IsName("52.Igranje1_c") || stateInfo.IsName("53.Igranje2_c"))
        {
            // These two named states wait three clip lengths plus half a second instead of one
            // length. A 2 s clip waits 6.5 s.
            tempDurrationTime = durrationOfAnim * 3f + 0.5f;
        }

        if (timeSpentInState >= tempDurrationTime && !animFinished)
        {
            GameObject.Find("KontrolaAnimacija").SendMessage("PustiIdle", "izIgranja");
            animFinished = true;
        }
    }
}
