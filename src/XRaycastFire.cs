/*
 * Hitscan firing. Fire casts shootcount rays from fireray's position along its forward vector, up
 * to range, against mask. Hits on enemy or player layers stop there. Hits on object_enemy or
 * object_ally layers send DecalEnable to the hit object. Any other hit places the next decal from
 * a pool of DecalPoolingCount inactive copies created in Start. Callers fill fireray before Fire.
 * Firebullet takes the mask as a parameter, so a caller can pass either mask or enemyMask.
 */
using UnityEngine;

/// <summary>
/// tracer 정보
/// </summary>
public class fireray_t
{
    public GameObject caster;			// hit target
    public Vector3 position;		// Emitter 좌표
    public Vector3 forward;
    public Vector3 up;
    public Vector3 right;		
}

public class XRaycastFire : MonoBehaviour
{
    public GameObject impactNormal;
    [HideInInspector]
    public fireray_t fireray;
    private GameObject[] normalDecal;
    private int normalCnt = 0;

    public int shootcount = 1;  // 한번에 발사 수
    public float inaccuracy = 0.1f; // 부정확도
    public Vector3 dir;
    public Vector3 dstPt;

	public float damage = 50;		// 데미지
	public float range = 100;		// 거리
	public float force = 500;		// 힘

	[HideInInspector]
	public LayerMask mask = ~0;
	[HideInInspector]
	public LayerMask enemyMask = ~0;
    //노멀 데칼 갯수
    public int DecalPoolingCount = 10;

    void Start()
    {
		fireray = new fireray_t();
		// One bit per named layer; mask includes enemy-side layers, and enemyMask includes
		// ally-side layers instead.
		mask = 1 << LayerMask.NameToLayer("wall")
			| 1 << LayerMask.NameToLayer("dummy")
			| 1 << LayerMask.NameToLayer("object_enemy")
			| 1 << LayerMask.NameToLayer("enemy");

		enemyMask = 1 << LayerMask.NameToLayer("wall")
			| 1 << LayerMask.NameToLayer("dummy")
			| 1 << LayerMask.NameToLayer("object_ally")
			| 1 << LayerMask.NameToLayer("ally");

        //데칼 머터리얼들 미리 생성
        DecalCreate();
    }
    public void DecalCreate()
    {
        // Builds the pool once, and only when a prefab is assigned; later calls do nothing.
        if (impactNormal != null && normalDecal == null)
        {
            normalDecal = new GameObject[DecalPoolingCount];
            for (int i = 0; i < DecalPoolingCount; ++i)
            {
                normalDecal[i] = (GameObject)Instantiate(impactNormal);
                normalDecal[i].transform.parent = transform;
                normalDecal[i].SetActive(false);
            }
        }
    }

	public void Fire()
	{
		// Every ray in one Fire uses the same fireray and mask.
		for (int i = 0; i < shootcount; ++i)
		{
			Firebullet(fireray, mask);
		}
	}

	public void Firebullet(fireray_t _fireRay, LayerMask _mask)
	{
		Vector3 fireDir = _fireRay.forward;
		Ray _ray = new Ray(_fireRay.position, fireDir);
		RaycastHit hit;
		hit = new RaycastHit();

		if (Physics.Raycast(_ray, out hit, range, _mask))
        {
            // dir and dstPt are recorded for any hit, including enemy and player hits that return
            // just below.
            dir = force * fireDir;    // 발사 방향
            dstPt = hit.point;

            LayerMask hitLayer = hit.transform.gameObject.layer;
			if (hitLayer == GameDesignDataExtend.GetLayer(eLayer.enemy) ||
                hitLayer == GameDesignDataExtend.GetLayer(eLayer.player))
            {
                return;
			}

			if (hitLayer == GameDesignDataExtend.GetLayer(eLayer.object_enemy) ||
				hitLayer == GameDesignDataExtend.GetLayer(eLayer.object_ally))
			{
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);

				// The receiver gets an object array of hit position and surface-aligned rotation;
				// no error occurs if it lacks the method.
				hit.transform.SendMessage("DecalEnable", new object[] { pos, rot }, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                //데칼 이펙트 갯수만큼 순차적으로 재생
                normalCnt++;

                //데칼 갯수를 넘어서면 초기화
                if (DecalPoolingCount <= normalCnt)
                {
                    // Round-robin: the index increments before use, so with 10 decals the order is
                    // 1 through 9, then 0, then 1.
                    normalCnt = 0;
                }

                if (normalDecal != null)
                {
                    //한번 껏다가 켜줘서 Update 갱신
                    normalDecal[normalCnt].SetActive(false);
                    normalDecal[normalCnt].SetActive(true);

                    normalDecal[normalCnt].transform.parent = this.transform;
                    normalDecal[normalCnt].transform.position = hit.point;
                    normalDecal[normalCnt].transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                    // Adds a random yaw of -90 to 89 degrees (integer Range excludes the upper
                    // bound) so repeated decals differ.
                    normalDecal[normalCnt].transform.localRotation = normalDecal[normalCnt].transform.localRotation * Quaternion.Euler(0.0f, Random.Range(-90, 90), 0.0f);
                    // Scale resets to the prefab's scale in case parenting changed it.
                    normalDecal[normalCnt].transform.localScale = impactNormal.transform.localScale;
                }
            }

        }

    }

}
