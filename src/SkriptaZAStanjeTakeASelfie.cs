/*
 * Animator state behaviour that marks a selfie animation as running through two static flags that
 * other code can read. Once the time since entry reaches the clip length minus two seconds, it
 * sends ZakociUSelfieMod to the object named "KontrolaAnimacija" and clears the escape flag, once
 * per entry. The active flag is cleared only on state exit.
 */
using UnityEngine;

public class SkriptaZAStanjeTakeASelfie : StateMachineBehaviour {

	float entryTime, exitTime, durrationOfAnim;

    bool animFinished; 

    public static bool aktivnaAnimSelfie = false;
    public static bool zabraniEscapeDoDrugogDelaAnima = false;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animFinished = false;

        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;

        aktivnaAnimSelfie = true;
        zabraniEscapeDoDrugogDelaAnima = true;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        exitTime = Time.time;

        float exec = exitTime - entryTime;

        // With a 5 s clip the message goes out at 3 s, and a clip shorter than 2 s sends it on the
        // first update. animFinished limits it to one send per entry.
        if (exec >= durrationOfAnim - 2f && !animFinished)
        {
            Debug.Log("Pozvao zakoci u selfie mod iz skripte");
            GameObject.Find("KontrolaAnimacija").SendMessage("ZakociUSelfieMod");

            zabraniEscapeDoDrugogDelaAnima = false;
            animFinished = true;
        } 
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        aktivnaAnimSelfie = false;
    }

    override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
