/*
 * Each enable sets a uniform random scale between scaleMin and scaleMax. If scaleMax is not above
 * scaleMin, scaleMax is used, and a scaleMax of 0 leaves the scale alone.
 */
using UnityEngine;

public class RandomScale : MonoBehaviour 
{
	[Range(0,10)] public float scaleMin = 1;
	[Range(0,10)] public float scaleMax = 1;
	Vector3 scale = new Vector3(1,1,1);

	void OnEnable()
	{
		if(scaleMax>0)
		{
			if(scaleMax>scaleMin)
			{
				gameObject.transform.localScale = scale * Random.Range(scaleMin, scaleMax);
			}
			else 
			{
				scaleMin = scaleMax;
				gameObject.transform.localScale = scale * scaleMax;
			}
		}
	}
}
