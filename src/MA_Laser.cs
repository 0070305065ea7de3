/*
 * Moves a laser up at 10 units a second, destroys it above y = 7, and on hitting an enemy destroys
 * both.
 */
using UnityEngine;

public class MA_Laser : MonoBehaviour
{
    // Cached transform.
    private Transform trans = null;

    void Awake()
    {
        useGUILayout = false;

        trans = transform;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Instantiated copies are named after their prefab plus "(Clone)", so enemies spawned from
        // a prefab named Enemy pass this test.
        if (collision.gameObject.name.StartsWith("Enemy(") == true)
        {
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
    }

    void Update()
    {
        float moveSpeed = 10 * Time.deltaTime;
        Vector3 pos = trans.position;

        pos.y += moveSpeed;

        trans.position = pos;

        if (trans.position.y > 7f)
        {
            Destroy(gameObject);
        }
    }
}
