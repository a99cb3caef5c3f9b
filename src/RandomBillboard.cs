/*
 * Gives an object a random rotation offset and a uniform random scale each time it is enabled.
 * When billboardAngle is 1 to 3, it also turns the object every frame by one axis of the main
 * camera's rotation, on top of that random angle.
 */
using UnityEngine;

public class RandomBillboard : MonoBehaviour
{
	Vector3		m_vFirstAngle;			// 오브젝트 원래 각도
	Vector3		m_vRandomAngle;			// 처음에 계산된 각도
	Vector3		m_vRot;
	// rotation
	[Header("Random Rotation")]
	[Range(-360f, 360f)] public float rotationMin = 0;
	[Range(-360f, 360f)] public float rotationMax = 0;
	public bool rotationX = false;
	public bool rotationY = false;
	public bool rotationZ = false;
	bool m_bFirst;

	// scale
	[Header("Random Scale")]
	[Range(0,10)] public float scaleMin = 1;
	[Range(0,10)] public float scaleMax = 1;
	Vector3 scale = new Vector3(1,1,1);

	// X,Y,Z
	[Header("Billboard (1:X, 2:Y, 3:Z)")]
	[Range(0, 3)] public int billboardAngle = 0;

	void Start () 
	{
		m_bFirst = true;
		m_vRot = Vector3.zero;
		m_vFirstAngle = this.transform.localEulerAngles;

		// Unity calls OnEnable before Start, while m_bFirst is still false, so that first call
		// returns early. Calling it here applies the random settings once the base angle is known.
		OnEnable ();	
	}
	
	void Update () 
	{
		if (!m_bFirst) return;
		if (Camera.main == null) return;
		
		switch (billboardAngle) 
		{
		case 1:
			m_vRot = Camera.main.transform.rotation.eulerAngles;
			m_vRot.y = 0;
			m_vRot.z = 0;

			// Resetting to the random angle first keeps the camera rotation from adding up frame
			// after frame.
			this.transform.localEulerAngles = m_vRandomAngle;
			this.transform.Rotate (m_vRot);
			break;
		case 2:
			m_vRot = Camera.main.transform.rotation.eulerAngles;
			m_vRot.x = 0;
			m_vRot.z = 0;

			this.transform.localEulerAngles = m_vRandomAngle;
			this.transform.Rotate (m_vRot);
			break;
		case 3:
			m_vRot = Camera.main.transform.rotation.eulerAngles;
			m_vRot.x =0;
			m_vRot.y = 0;

			this.transform.localEulerAngles = m_vRandomAngle;
			this.transform.Rotate (m_vRot);
			break;
		}
	}

	void OnEnable() 	// Do random settings every time enabled.
	{
		if (!m_bFirst) return;
		if(rotationMax>rotationMin){
			m_vRot = Vector3.zero;
			this.transform.localRotation = Quaternion.identity;

			if(rotationX)
				m_vRot.x = Random.Range(rotationMin, rotationMax);
			if(rotationY)
				m_vRot.y = Random.Range(rotationMin, rotationMax);
			if(rotationZ)
				m_vRot.z = Random.Range(rotationMin, rotationMax);

			this.transform.localEulerAngles = (m_vFirstAngle + m_vRot);
			m_vRandomAngle = this.transform.localEulerAngles;		// billboard시 계산에 사용
		}
		else
			m_vRandomAngle = m_vFirstAngle;
		
		if(scaleMax>0){
			// When scaleMax is not above scaleMin, scaleMin is lowered to scaleMax, so a min of 2
			// and a max of 1 gives a scale of 1. A scaleMax of 0 leaves the scale untouched.
			if(scaleMax>scaleMin)
			{
				this.transform.localScale = scale * Random.Range(scaleMin, scaleMax);
			}
			else 
			{
				scaleMin = scaleMax;
				this.transform.localScale = scale * scaleMax;
			}
		}
	}
}
