/*
 * Explodes once hitpoints, lowered by Damaged, reach zero. On the next Update it spawns
 * spawnobject and the explosion effect, then applies explosion force to every Rigidbody within
 * radius of its position. Finally it destroys itself.
 */
using UnityEngine;

public class XExplosive : MonoBehaviour
{
    public Transform spawnobject;
    public GameObject explosion;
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

            if (explosion != null)
            {
                Instantiate(explosion, transform.position, Quaternion.identity);
            }

			Vector3 pos = transform.position;
			Collider[] colliders = Physics.OverlapSphere(pos, radius);

			foreach (Collider hit in colliders)
			{
				// Colliders without a Rigidbody are skipped; each remaining one is pushed with
				// upward modifier 3.
				if (hit.GetComponent<Rigidbody>() != null)
				{
					Rigidbody rigidbody = hit.GetComponent<Rigidbody>();

					rigidbody.AddExplosionForce(power, pos, radius, 3.0F);
				}
			}

			Destroy(gameObject);
        }
    }
    void Damaged(float damage)
    {
        hitpoints -= damage;
    }
}
