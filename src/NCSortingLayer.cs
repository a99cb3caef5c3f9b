/*
 * On each enable, copies one sorting layer name and order onto every mesh, particle and trail
 * renderer on this object and its children, inactive ones included.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NcSortingLayer : MonoBehaviour
{
	public int sortingOrder = 0;
	public string sortingLayer = "Default";

	void OnStart()
	{
	}

	void OnEnable ()
	{
		// Renderers added after enable keep their own sorting until the component is enabled
		// again.
		MeshRenderer[] meshes = transform.GetComponentsInChildren<MeshRenderer> (true);
		for (int i = 0; i < meshes.Length; i++)
		{
			meshes [i].sortingLayerName = sortingLayer;
			meshes [i].sortingOrder = sortingOrder;
		}

		ParticleSystemRenderer[] particels = transform.GetComponentsInChildren<ParticleSystemRenderer> (true);
		for (int i = 0; i < particels.Length; i++)
		{
			particels [i].sortingLayerName = sortingLayer;
			particels [i].sortingOrder = sortingOrder;
		}


		TrailRenderer[] trails  = transform.GetComponentsInChildren<TrailRenderer> (true);
		for (int i = 0; i < trails.Length; i++)
		{
			trails [i].sortingLayerName = sortingLayer;
			trails [i].sortingOrder = sortingOrder;
		}
	}

	void Update ()
	{
		
	}
}
