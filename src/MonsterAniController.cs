/*
 * Wraps a monster's Animator and optional attack area: SetAniState writes the integer State
 * parameter. The two particle methods call ZombieAttackAreaController only when obj_AttackArea was
 * assigned before Awake; otherwise they do nothing.
 */
using UnityEngine;

public class MonsterAniController : _ConstData {

    public GameObject obj_AttackArea;

    ZombieAttackAreaController g_zombieAttackAreaScript;

    Animator anim;

	void Awake ()
    {
        anim = GetComponent<Animator>();

        if(obj_AttackArea != null)
        {
            g_zombieAttackAreaScript = obj_AttackArea.transform.GetComponent<ZombieAttackAreaController>();
        }
	}

	public void SetAniState(int state)
	{
		anim.SetInteger("State", state);
	}

    public void CreateBlownGas()
    {
        if(g_zombieAttackAreaScript != null)
        {
            g_zombieAttackAreaScript.CreateBlownGasParticle();
        }
    }

    public void CreateBloodAcid()
    {
        if(g_zombieAttackAreaScript != null)
        {
            g_zombieAttackAreaScript.CreateBloodAcidParticle();
        }
    }
}
