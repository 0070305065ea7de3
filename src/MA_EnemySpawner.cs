/*
 * While spawnerEnabled is set, drops one or two Enemy copies near this object every 0.3 to 0.7
 * seconds.
 */
using UnityEngine;

public class MA_EnemySpawner : MonoBehaviour
{
    public GameObject Enemy = null;
    public bool spawnerEnabled = false;
    // Cached transform.
    private Transform trans = null;
    // Local variables.
    private float nextSpawnTime = 0f;

    void Awake()
    {
        useGUILayout = false;

        trans = transform;

        nextSpawnTime = Time.time + (Random.Range(0.3f, 0.7f));
    }

    void Update()
    {
        if (spawnerEnabled == false)
        {
            return;
        }

        if (Time.time >= nextSpawnTime)
        {
            Vector3 pos = trans.position;
            // Integer Random.Range leaves out 3, so this is 1 or 2.
            int numberOfEnemiesToSpawn = Random.Range(1, 3);
            for (int i = 0; i < numberOfEnemiesToSpawn; ++i)
            {
                // pos is reused, so a second enemy lands within 6 units of the first enemy's x,
                // not of the spawner's.
                pos.x = Random.Range((pos.x - 6f), (pos.x + 6f));
                Instantiate(Enemy, pos, Enemy.transform.rotation);
            }

            nextSpawnTime = Time.time + (Random.Range(0.3f, 0.7f));
        }
    }
}
