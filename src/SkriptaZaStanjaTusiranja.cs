/*
 * Animator state behaviour for shower animations that acts through a control object fetched once
 * from the animator's AnimatorBinder. In a standard idle state it asks for an extended idle after
 * two clip lengths. Otherwise, when vracaSeUidle is set, it returns to idle at the end of the
 * clip. animFinished limits each action to once per state entry.
 */
using UnityEngine;

public class SkriptaZaStanjaTusiranja : StateMachineBehaviour {

    float entryTime, currentTime, timeSpentInState, durrationOfAnim;

    bool animFinished;

    public bool vracaSeUidle;

    public bool isThisStandardIdleAnim = false;

    private KontrolaAnimacijaTusiranje kontorlaAnimacijaTusiranje = null;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (kontorlaAnimacijaTusiranje == null)
        {
            // The reference is cached on the first entry, which requires an AnimatorBinder on the
            // animator's GameObject.
            kontorlaAnimacijaTusiranje = animator.gameObject.GetComponent<AnimatorBinder>().kontrolaAnimacijaTusiranje;
            
        }

        animFinished = false;

        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        Debug.Log("duration of anim is " + durrationOfAnim);
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    { 
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;

        if (isThisStandardIdleAnim == true)
        {
            if (timeSpentInState >= (durrationOfAnim * 2f) && !animFinished)
            {
                Debug.Log("PustiOdgovarajuciExtendedIdle");
                kontorlaAnimacijaTusiranje.PustiOdgovarajuciExtendedIdle();
                animFinished = true;          
            } 
        }
        else
        {
            // This branch checks the cached reference for null. While it is null, animFinished
            // stays false and the check runs again on every update.
            if (vracaSeUidle && (timeSpentInState >= durrationOfAnim - .01f && !animFinished))
            {
                if (kontorlaAnimacijaTusiranje != null)
                {
                    kontorlaAnimacijaTusiranje.PustiIdle("neko stanje");
                    animFinished = true;
                }
            }
        }
    }
}
