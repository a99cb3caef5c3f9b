/*
 * Destroys its object after delay seconds; on destruction it spawns newObject at the world origin.
 */
using UnityEngine;

public class XDestroy : MonoBehaviour {
    public GameObject newObject;
    public float delay = 5.0f;

	// Use this for initialization
	void Start () {
        Destroy(gameObject, delay);
    }

    void OnDestroy()
    {
        if(newObject != null)
        {
            Instantiate(newObject, Vector3.zero, Quaternion.identity);
        }
    }
}
