/*
 * Each frame turns the object to face along the main camera's forward direction flattened onto the
 * horizontal plane, applied after the local rotation captured in Start.
 */
using UnityEngine;

public class Billboard2D_Y : MonoBehaviour
{
	private Quaternion m_FirstRot;
	private bool m_bFirst;
	void Start() {
		m_bFirst = true;
		
		cachedTrans = transform;
		m_FirstRot = cachedTrans.localRotation;
	}

	Transform cameraTrans;
	Transform cachedTrans;
	void Update()
	{
		if( !m_bFirst)
			return;

		if( cameraTrans == null ) {
			if ( Camera.main == null )
				return;
			cameraTrans = Camera.main.transform;
		}

		Vector3 dir = cameraTrans.forward;
		dir.y = 0;
		cachedTrans.localRotation = m_FirstRot*Quaternion.LookRotation( dir, Vector3.up );
	}
}
