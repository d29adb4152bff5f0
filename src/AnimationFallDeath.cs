/*
 * Animator state behaviour whose exit callback, run as a transition leaves the state, does
 * nothing.
 */
using UnityEngine;

public class AnimationFallDeath : StateMachineBehaviour
{

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
