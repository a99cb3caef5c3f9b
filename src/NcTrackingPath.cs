/*
 * Carries a thrown effect along the path points given to SetValue, can bounce it at the last
 * point, and releases it destroyTime seconds after it arrives. UpdateMove samples the path through
 * Interp, and throwCurve speeds up or slows down the sample time. Once UpdateMove stops,
 * UpdateBounce moves the effect instead. DestroyEffect releases or hides the range markers and UI
 * indicator that are placed on arrival.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("XXX/Effect/Tracking Path")]
public class NcTrackingPath : NcEffectBehaviour
{
	public float bounceHeight = 2.0f;
	public float segmentTotTime;
	public bool bounceAtMoveEnd = false;
	public eSoundLayer soundLayer = eSoundLayer.SecondPriority;
	public AudioClip bounceSound = null;
	public AudioClip[] hitWallSound;
	public float destroyTime = 3.0f;
	public AnimationCurve throwCurve;
	public bool showCaster = true;
	public bool showAlly = false;
	public bool showEnemy = true;
	public GameObject allyRangeObject = null;
	public GameObject enemyRangeObject = null;
	public GameObject indicatorObject = null;
	public GameObject destroyObject = null;

	public List<Vector3> segments = new List<Vector3>();

	public float remainTime;
	private float updateTime, segmentTime;
	private bool updateMove = true;
	private bool updateBounce = false;
	private GameObject allyRange = null, enemyRange = null;
	private Vector3 prevDir = Vector3.zero;
	private bool playBoundSound = false;

	public static List<NcTrackingPath> effectList = new List<NcTrackingPath>();

	public float bounceUpForce = 8.0f;
	public float bounceForce = 0.1f;
	public float gravityRate = 0.02f;
	/// <summary>
	/// This is the horizontal distance from the last path point beyond which UpdateBounce pushes
	/// the effect back; at 0, any horizontal drift triggers a push.
	/// </summary>
	public float maxRate = 0f;
	private Vector3 bounceDirSpd = Vector3.zero;
	public GameObject[] bounceFlash;

	// Use this for initialization
	public override void Start()
	{
		base.Start();
		effectList.Add(this);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		effectList.Remove(this);
	}

	// Work start
	public override void NcStart()
	{
		base.NcStart();
		if (m_updateValue == null || m_updateValue.casterEntity == null || XEntityController.Entity == null)
		{
			DestroyEffect();
			return;
		}

		updateTime = 0;
		remainTime = destroyTime;
		updateMove = true;
		bounceDirSpd = Vector3.zero;
		playBoundSound = false;

		for(int i=0; i<bounceFlash.Length; i++)
		{
			bounceFlash[i].SetActive(false);
		}
	}

	// Update is called once per frame
	void Update()
	{
		UpdateMove();
		UpdateBounce();
		if (!updateMove)
		{
			remainTime -= Time.deltaTime;
			if (remainTime <= 0)
			{
				DestroyEffect();
			}
		}
	}

	public void SetValue(List<Vector3> _segments, float _totTime)
	{
		segments = _segments;
		segmentTotTime = _totTime;
	}

	private Vector3 Interp(List<Vector3> pts, float t)
	{
		// Each point-to-point section spans 0.1 of t. For example, t = 0.25 gives section 2 with u
		// = 0.5, the midpoint of pts[2] and pts[3]. With five points, any t of 0.4 or more returns
		// the last point.
		int numSections = (int)(t * 10);

		if (pts.Count <= 1) return Vector3.zero;
		if (numSections >= pts.Count - 1)
		{
			return pts[pts.Count - 1];
		}

		float u = t * 10 - (int)(t * 10);	
		return Vector3.Lerp(pts[numSections], pts[numSections+1], u);
	}

	private void UpdateMove()
	{
		if (false == updateMove || segments.Count <= 0 || null == XEntityController.Entity)
			return;

		Vector3 nextSegmentPos = Interp(segments, updateTime);
		Vector3 dir = (nextSegmentPos - transform.position).normalized;
		// A hit-wall sound plays when the path direction turns by more than about 37 degrees (a
		// dot product below 0.8) or switches from falling to rising.
		if (hitWallSound.Length > 0 && hitWallSound.Length > 0 && prevDir != Vector3.zero)
		{
			if (Vector3.Dot(prevDir, dir) < 0.8f || (prevDir.y < 0.0f && dir.y > 0))
			{
				XSoundManager.Instance.PlayFXSound(hitWallSound[Random.Range(0, hitWallSound.Length)], false, transform.position, soundLayer, 1f, 1f, 128);
			}
		}
		transform.position = nextSegmentPos;
		prevDir = dir;

		// rate scales how fast updateTime advances. throwCurve is sampled at the elapsed fraction
		// of segmentTotTime, and with no total time the path plays at rate 1.
		float rate = 1.0f;
		if(segmentTotTime > 0.0f)
		{
			rate = throwCurve.Evaluate(updateTime / segmentTotTime);
		}

		// Exact equality works here because Interp returns the last point itself once the section
		// index runs past the end.
		if (transform.position == segments[segments.Count - 1])
		{
			updateMove = false;
			if ((showCaster && m_updateValue.casterEntity.myHero) ||
				(showAlly && m_updateValue.casterEntity.IsEnemy == false))
			{
				// Table RANGE is scaled by 0.01, so a RANGE of 300 gives a radius of 3.
				float destRange = m_updateValue.actionTable.RANGE * 0.01f;
				if (allyRangeObject != null)
				{
					allyRange = XActionManager.ActionData.GetMPObject(allyRangeObject, true);
					// The marker is parented to the effect's parent, not to the effect, so it
					// stays at the landing point while the effect bounces.
					allyRange.transform.parent = transform.parent;
					XRange range = allyRange.GetComponentInChildren<XRange>();
					if (range != null)
					{
						range.SetPosition(segments[segments.Count - 1] + new Vector3(0.0f, 0.1f, 0.0f));
						range.Radius = destRange;
					}
				}
				if (indicatorObject != null)
				{
					XUIManager.Instance.ShowIndicator(indicatorObject, gameObject, remainTime, destRange, eIndicatorType.ThrowObject, m_updateValue.actionLevel, m_updateValue.casterEntity.IsEnemy);
				}
			}
			if (showEnemy && m_updateValue.casterEntity.IsEnemy)
			{
				float destRange = m_updateValue.actionTable.RANGE * 0.01f;
				if (enemyRangeObject != null)
				{
					enemyRange = XActionManager.ActionData.GetMPObject(enemyRangeObject, true);
					enemyRange.transform.parent = transform.parent;
					XRange range = enemyRange.GetComponentInChildren<XRange>();
					if (range != null)
					{
						range.SetPosition(segments[segments.Count - 1] + new Vector3(0.0f, 0.1f, 0.0f));
						range.Radius = destRange;
					}
				}
				if (indicatorObject != null)
				{
					XUIManager.Instance.ShowIndicator(indicatorObject, gameObject, remainTime, destRange, eIndicatorType.ThrowObject, m_updateValue.actionLevel, m_updateValue.casterEntity.IsEnemy);
				}
			}
		}

		updateTime += (Time.deltaTime * rate);
	}

	private void UpdateBounce()
	{
		if (bounceAtMoveEnd == false|| updateMove == true)
			return;

		if (bounceSound != null && playBoundSound == false)
		{
			XSoundManager.Instance.PlayFXSound(bounceSound, false, transform.position, soundLayer, 1.0f, 1.0f, 128);
			playBoundSound = true;
		}
		// Gravity is scaled by gravityRate. With Physics.gravity at (0, -9.81, 0) and the default
		// 0.02, vertical speed drops by about 0.196 per second.
		bounceDirSpd += Physics.gravity * gravityRate * Time.deltaTime;
		transform.position = transform.position + bounceDirSpd * Time.deltaTime;
		// The effect gets an upward kick whenever it is less than bounceHeight above the end point
		// and not rising. Because bounceDirSpd starts at zero, this fires on the first bounce
		// frame.
		if (transform.position.y - segments[segments.Count - 1].y < bounceHeight
			&& bounceDirSpd.y <= 0)
		{
			if(bounceFlash.Length > 0)
			{
				GameObject flashObject = bounceFlash[0];
				flashObject.SetActive(true);
			}
			bounceDirSpd += (Vector3.up * bounceUpForce);
		}

		Vector3 dirxz = new Vector3(transform.position.x, 0, transform.position.z) - new Vector3(segments[segments.Count - 1].x, 0.0f, segments[segments.Count - 1].z);
		if (Vector3.SqrMagnitude(dirxz) > maxRate * maxRate)
		{
			GameObject bouceTar = null;
			float angle = 360.0f;
			dirxz = dirxz.normalized;
			// The loop starts at 1 because entry 0 is the vertical-bounce flash. It picks the
			// flash whose downward axis is closest in angle to the drift direction.
			for(int i=1; i<bounceFlash.Length; i++)
			{
				GameObject flashObject = bounceFlash[i];
				float ang = Vector3.Angle(-flashObject.transform.up, dirxz);
				if (ang < angle)
				{
					bouceTar = flashObject;
					angle = ang;
				}
			}
			if (bouceTar != null)
			{
				bouceTar.SetActive(true);
				// Subtracting the flash's flattened downward axis pushes the velocity against the
				// drift, back toward the end point.
				bounceDirSpd -= (new Vector3(-bouceTar.transform.up.x, 0.0f, -bouceTar.transform.up.z).normalized * bounceForce);
			}
		}
	}

	// destroy this effect.
	public void DestroyEffect()
	{
		if (destroyObject)
		{
			CreateMPObject(destroyObject, m_updateValue);
		}

		if (allyRange != null)
		{
			GameDesignDataExtend.ReleaseMPObject(allyRange);
			allyRange = null;
		}
		if (enemyRange != null)
		{
			GameDesignDataExtend.ReleaseMPObject(enemyRange);
			enemyRange = null;
		}
		if (indicatorObject != null)
		{
			XUIManager.Instance.HideIndicator(indicatorObject, gameObject);
		}
		
		GameDesignDataExtend.ReleaseMPObject( gameObject );
	}
}
