/*
 * Passes a hit point, converted to local space, to the material's _HitPos and switches its
 * _HitActive flag on or off.
 */
using UnityEngine;

public class XHit : MonoBehaviour {
	MeshRenderer render;

	void Awake()
	{
		render = gameObject.GetComponent<MeshRenderer>();
	}

	public void SetHitPos(Vector3 pos)
	{
		// Converted into this object's local space before the material receives it.
		Vector3 attackPos = transform.InverseTransformPoint(pos);
		if (render != null && render.material != null)
		{
			render.material.SetFloat("_HitActive", 1);
			render.material.SetVector("_HitPos", attackPos);
		}
	}

	public void HitDisable()
	{
		if (render != null && render.material != null)
		{
			render.material.SetFloat("_HitActive", 0);
		}
	}
}
