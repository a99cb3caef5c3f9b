/*
 * Destructible object: Damaged lowers hitpoints. On the next Update after they reach zero, it
 * spawns spawnobject at its pose, pushes its own Rigidbody, and destroys itself.
 */
using UnityEngine;

public class XCrate : MonoBehaviour
{
    public Transform spawnobject;
    public float hitpoints = 100.0f;
    public float radius = 3.0f;
    public float power = 100.0f;

    // Use this for initialization
    void Start()
    {
	}

    // Update is called once per frame
    void Update()
    {
        if (hitpoints <= 0)
        {
            if (spawnobject != null)
            {
                Instantiate(spawnobject, transform.position, transform.rotation);
            }

            Rigidbody rb = gameObject.GetComponent<Rigidbody>();
            if (rb != null)
            {
                // The upward modifier of 3 lifts the force's origin so the push has an upward
                // component.
                rb.AddExplosionForce(power, transform.position, radius, 3.0F);
            }

            Destroy(gameObject);
        }
    }
    void Damaged(float damage)
    {
        hitpoints -= damage;
    }
}
