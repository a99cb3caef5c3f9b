/*
 * Spent shell: on enable it resets its lifetime and adds a random yaw. It deactivates when delay
 * runs out, and on collision moves to the lowest layer set in mask.
 */
using UnityEngine;

public class XShell : MonoBehaviour {
	public float delay = 0;
	public float disableDelay;
	public LayerMask mask;

	void OnEnable () {
		disableDelay = delay;
		transform.localRotation = transform.localRotation * Quaternion.Euler(0.0f, Random.Range(-90.0f, 90.0f), 0.0f);
	}
	
	void Update () {
		disableDelay -= Time.deltaTime;
		if (disableDelay <= 0) {
			gameObject.SetActive(false);
		}
	}

    void OnCollisionEnter(Collision collision)
    {
        // Finds the lowest set bit; for example, mask 0b1000 gives layer 3. An empty mask leaves
        // 32, and the layer stays unchanged.
        int layer = 0;
        while (layer < 32 && (mask.value & (1 << layer)) == 0) layer++;
        if (layer < 32 && gameObject.layer != layer)
        {
			gameObject.layer = layer;
        }
    }
}
