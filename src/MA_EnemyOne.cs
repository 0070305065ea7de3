/*
 * Moves an enemy down with sideways drift and a constant spin, spawns an explosion prefab when it
 * collides, and removes itself once below y = -5.
 */
using UnityEngine;

public class MA_EnemyOne : MonoBehaviour
{
    public GameObject ExplosionParticlePrefab = null;
    // Cached transform.
    private Transform trans = null;
    // Local variables.
    private float speed = 0f;
    private float horizSpeed = 0f;

    void Awake()
    {
        useGUILayout = false;

        trans = transform;

        // Both speeds are units a second; Update scales them by each frame's deltaTime.
        speed = Random.Range((-3), (-8));
        // The integer overload leaves out the maximum, so drift is a whole number from -3 to 2.
        horizSpeed = Random.Range((-3), 3);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the explosion is spawned here; MA_Laser removes the enemy when a laser hits it.
        Instantiate(ExplosionParticlePrefab, trans.position, Quaternion.identity);
    }

    void Update()
    {
        Vector3 pos = trans.position;
        {
            pos.x += horizSpeed * Time.deltaTime;
            pos.y += speed * Time.deltaTime;
        }
        trans.position = pos;

        trans.Rotate(Vector3.down * 300f * Time.deltaTime);

        if (trans.position.y < -5f)
        {
            Destroy(gameObject);
        }
    }
}
