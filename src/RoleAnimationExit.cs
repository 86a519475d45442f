/*
 * When the animator leaves the state that carries this behaviour, it calls the
 * RoleAnimationControler method named MethName on the same object 0.1 seconds later via Invoke.
 */
using UnityEngine;

using Assets.Scripts.Scenes.Animation;

public class RoleAnimationExit: StateMachineBehaviour
{
    public string MethName;
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameObject target = animator.gameObject;
        RoleAnimationControler controler = target.GetComponent<RoleAnimationControler>();
        controler.Invoke(MethName,0.1f);
    }
}
