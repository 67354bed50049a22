/*
 * Spawns pooled effect prefabs through EZ_Pooling and records each one in a_ParticleList. A
 * coroutine despawns each non-looping effect after f_ParticleLifeTime. Looping effects stay until
 * RemoveParticle_Total despawns every listed effect and clears the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EZ_Pooling;

/// <summary>
/// Spawns the effect prefabs by PARTICLE_* code (52101~52122, in that order in array_Particle). A
/// one-shot effect goes back to the pool after f_ParticleLifeTime; a looping one stays until
/// RemoveParticle_Total, which clears every effect left from the last run.
/// </summary>
public class ParticleManager : _ConstData
{
    public GameObject[] array_Particle;

    public float f_ParticleLifeTime = 2.0f;

    private List<Transform> a_ParticleList = new List<Transform>();

    public void SetBoomParticle(int particleType, Vector3 createPos, float scale, bool b_Loop = false, GameObject parent = null, int direction = MOVE_DIRECTION_NULL)
    {
        // The prefab index is the code minus PARTICLE_HIT_RAINBOW_01, so that code itself gives
        // index 0.
        Transform particle = EZ_PoolManager.Spawn(array_Particle[particleType - PARTICLE_HIT_RAINBOW_01].transform, createPos, Quaternion.identity);
        particle.localScale = new Vector3(scale, scale, scale);
        if (parent != null)
        {
            particle.parent = parent.transform;
        }
        switch (direction)
        {
            case MOVE_DIRECTION_FORWARD:
                particle.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case MOVE_DIRECTION_RIGHT:
                particle.localEulerAngles = new Vector3(0, 90, 0);
                break;
            case MOVE_DIRECTION_BACK:
                particle.localEulerAngles = new Vector3(0, 180, 0);
                break;
            case MOVE_DIRECTION_LEFT:
                particle.localEulerAngles = new Vector3(0, 270, 0);
                break;
        }
        a_ParticleList.Add(particle);

        if (!b_Loop)
        {
            StartCoroutine(RemoveParticle(particle));
        }
    }

    IEnumerator RemoveParticle(Transform particle)
    {
        yield return new WaitForSeconds(f_ParticleLifeTime);
        // Remove returns false when RemoveParticle_Total has already despawned and cleared this
        // effect, so the same effect is not despawned twice.
        if (a_ParticleList.Remove(particle))
        {
            EZ_PoolManager.Despawn(particle);
        }
    }

    public void RemoveParticle_Total()
    {
        for (int i = 0; i < a_ParticleList.Count; i++)
        {
            EZ_PoolManager.Despawn(a_ParticleList[i]);
        }
        a_ParticleList.Clear();
    }
}
