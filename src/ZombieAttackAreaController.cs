using UnityEngine;

/// <summary>
/// The attack area of a gas or blood zombie: its animation events blow gas or spit acid here.
/// </summary>
public class ZombieAttackAreaController : _ConstData
{
    private ParticleManager g_ParticleManagerScript;

    void Awake()
    {
        if (GameObject.Find("ParticleManager") != null)
        {
            g_ParticleManagerScript = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();
        }
    }

    public void CreateBlownGasParticle()
    {
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_CARTOON_GAS, transform.position, 1f);
    }

    public void CreateBloodAcidParticle()
    {
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_BLOOD_ACID, transform.position, 1f);
    }
}
