using UnityEngine;

/// <summary>
/// On an instantiated effect object: removes the object itself after a delay.
/// </summary>
public class ParticleController : MonoBehaviour
{
    public void RemoveParticleSelf(float delay)
    {
        Destroy(gameObject, delay);
    }
}
