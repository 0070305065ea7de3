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

        // Both speeds are per-frame steps taken from Awake's deltaTime, so later movement scales
        // with frame rate, not time.
        speed = Random.Range((-3), (-8)) * Time.deltaTime;
        horizSpeed = Random.Range((-3), 3) * Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only spawns the effect; the enemy itself stays alive.
        Instantiate(ExplosionParticlePrefab, trans.position, Quaternion.identity);
    }

    void Update()
    {
        Vector3 pos = trans.position;
        {
            pos.x += horizSpeed;
            pos.y += speed;
        }
        trans.position = pos;

        trans.Rotate(Vector3.down * 300f * Time.deltaTime);

        if (trans.position.y < -5f)
        {
            Destroy(gameObject);
        }
    }
}
