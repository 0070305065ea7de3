/*
 * Reactivates the Player object one second after it becomes inactive.
 */
using UnityEngine;

public class MA_PlayerSpawnerControl : MonoBehaviour
{
    public GameObject Player = null;
    // Local variables.
    private float nextSpawnTime = 0f;

    void Awake()
    {
        useGUILayout = false;

        // -1 means no respawn is scheduled.
        nextSpawnTime = -1f;
    }

    private bool PlayerActive
    {
        get
        {
            return Player.activeInHierarchy;
        }
    }

    void Update()
    {
        if (PlayerActive == false)
        {
            // The deadline is set only on the first inactive frame; later frames leave it alone
            // until the player is back and the -1 is restored.
            if (nextSpawnTime < 0f)
            {
                nextSpawnTime = Time.time + 1f;
            }

            if (Time.time >= nextSpawnTime)
            {
                Player.SetActive(true);
                nextSpawnTime = -1f;
            }
        }
    }
}
