/*
 * Sets the Animator's integer parameter "State", cached in Awake, to choose the animation state.
 */
using UnityEngine;

public class CapsuleAniController : _ConstData
{
    private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void SetAniState(int state)
    {
        anim.SetInteger("State", state);
    }

}
