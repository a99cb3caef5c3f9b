/*
 * Serializable set of tuning numbers for one weapon: fire interval, ammunition counts, force and
 * range, recoil growth and caps on each axis, z-axis shake and twist, and reload timing. It also
 * holds the shotgun pellet count and scope zoom values. It stores values only and computes
 * nothing. The field initialisers are defaults for new instances; values serialized in the
 * inspector replace them.
 */
using System;
using UnityEngine;

[Serializable]
public class XWeaponValue
{
	public float m_interval = 0.1f;

	public float shotAnimLength = 2.0f;
	public bool shotAnimCancel = true;

	public int bullet_In = 30;
	public int bullet_Out = 60;

	public float bulletForce = 500;

	public float weaponRange=100f;

	//자동사격시 공격조준치가 증가
	public float autoFireAimValue=1f;
	public float autoFireWaitTime = 0f;


	//도탄 범우
	[Header("BULTTER REBOUND RANGE")]
	public float range_First = 0.3F;
	public float range_Add = 0.1F;
	public float range_Max = 1.0F;
	//도탄 이펙트 속도
	public float rebound_back =4f;
	public float rebound_blend = 20f;

	//첫 총알 이펙트 발사 거리
	public float initDist = 0.05f;



	[Header("REBOUND")]

	public float rebound_X_Start_Dist = 1.2f;
	public float rebound_X_Add = 0.2f;
	public float rebound_X_Extra = 1f;

	public float rebound_Y_Add = 1.5f;
	public float rebound_Y_Extra = .5f;
	
	public float rebound_X_Max = 1.2f;
	public float rebound_Y_Max = 2f;
	
#region z축 흔드는 관련 값   
	public bool z_ReboundFoward = false;
	public float z_ReboundAdd = 0.1f;
	public float z_ReboundMaxAdd = 1.2f;
	public float z_returnSpeed = 10f;

	[Header("Z_ANGLE")]
	public float twistBulletCount = 5f;
	public float z_AngleAdd = 1f;
	public float z_AngleAddMax = 15f;
	public float z_AngleReturnSpeed = 1f;
#endregion
	
#region Reload  
   
	public float reloadSpeed = 3f;
	public float reloadAnimLength = 3f;
#endregion

	[Header("ShotGunOnly")]
	public int one_Shot_At_a_Time = 8;  // 리볼버, 샷건

	[Header("ScopeOnly")]
	public float normalFOV = 48f;
	public float zoomTime = 0.33f;
	public float zoomInFOV = 10;
	public float zoomInMove = 0.5f;

}
