/*
 * Destroys its own GameObject on the first frame its attached ParticleSystem reports it is no
 * longer alive.
 */
using UnityEngine;

public class MA_DestroyFinishedParticle : MonoBehaviour
{
    // Cached components.
    ParticleSystem particles = null;

    void Awake()
    {
        useGUILayout = false;

        particles = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (particles.IsAlive() == false)
        {
            Destroy(gameObject);
        }
    }
}
