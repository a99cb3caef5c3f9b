/*
 * A pooled visual effect with a timed lifetime. When enabled, it can snap down onto a surface with
 * a raycast and clear chosen local rotation axes. If any child material has a "Distort" tag, it
 * adds itself to a static count while active. NcStart shows an indicator for the caster, allies or
 * enemies. Update counts down the lifetime, then DestroyEffect may spawn a follow-up object. The
 * effect is then released at once, or after child animators play a "deactive" bool for
 * m_DeactiveAnimLength seconds.
 */
using UnityEngine;
using System;

// Effect script.
[AddComponentMenu("XXX/Effect/Effect")]
public class NcEffect : NcEffectBehaviour
{

	public bool m_FitToFloor = false;	//지형에 맞출건지
	/// <summary>
	/// Shared by all instances and changed only by instances that use distortion, so IsDistort is
	/// true while at least one such effect is enabled.
	/// </summary>
	public static int _distortCount = 0;
	public bool m_InitRotateX = false;
	public bool m_InitRotateY = false;
	public bool m_InitRotateZ = false;
	
	public float m_lifeTime = 5f;//이펙트 마지막 길이
	public GameObject indicatorObject = null;
	public bool showAlly = false;//아군 표시을 보여줄지
	public float showRange = 10f;
	public bool showCaster = true;//시전자를 보여줄지
	public bool showEnemy = true;//적 표시를 보여줄지
	
	/// <summary>
	/// Set in Awake when any child Animator declares a parameter named "deactive". DestroyEffect
	/// then plays that animation before releasing.
	/// </summary>
	bool m_UseDeactiveAnim = false;
	public float m_DeactiveAnimLength = 1f;
	public GameObject m_DestroyObject = null;
	/// <summary>
	/// Rotation with the chosen axes zeroed. Update reapplies it every frame, so those axes stay at
	/// zero while the effect lives.
	/// </summary>
	Quaternion initRotate = new Quaternion();
	/// <summary>
	/// Remaining seconds. It is reset from m_lifeTime in ResetObject and set to infinity after
	/// firing, so DestroyEffect runs once per countdown.
	/// </summary>
	float lifeTime;
	Animator[] anim = null;
	private bool bUseDistort = false;
	public static bool IsDistort
	{
		get
		{
			return _distortCount > 0;
		}
	}
	
	void Awake()
	{
		// If the length is zero or negative, anim stays null and m_UseDeactiveAnim stays false, so
		// DestroyEffect never reads the array. The true argument includes inactive children.
		if (m_DeactiveAnimLength > 0)
		{
			anim = gameObject.GetComponentsInChildren<Animator>(true);

			for (int i = 0; i < anim.Length; ++i)
			{
				if (anim[i] == null)
					continue;
				
				for (int j = 0; j < anim[i].parameters.Length; ++j)
				{
					if (!m_UseDeactiveAnim && anim[i].parameters[j].name.Equals("deactive"))
						m_UseDeactiveAnim = true;
				}
			}			
		}


		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; ++i)
		{
			if (renderers[i] == null)
				continue;

			for (int j = 0; j < renderers[i].sharedMaterials.Length; ++j)
			{
				if (renderers[i].sharedMaterials[j] == null)
					continue;

				// GetTag returns the fallback "Nothing" when the tag is absent, so any other value
				// marks distortion. The search stops at the first match.
				if (!renderers[i].sharedMaterials[j].GetTag("Distort", true, "Nothing").Equals("Nothing"))
				{
					bUseDistort = true;
						
					break;
				}
			}
			if (bUseDistort)
				break;
		}
		
	}
		
	// Use this for initialization
	public override void Start()
	{
		base.Start();	
	}
		
	public override void NcStart()
	{		
		base.NcStart();	

		// The indicator checks below need the caster, so without one no indicator is shown.
		if (m_updateValue == null || m_updateValue.casterEntity == null)
			return;

		if ((showCaster && m_updateValue.casterEntity.myHero) ||
		    (showAlly && !m_updateValue.casterEntity.IsEnemy))
		{
			if (indicatorObject != null)
			{				
				XUIManager.Instance.ShowIndicator(this.indicatorObject, gameObject, m_lifeTime, showRange, eIndicatorType.ThrowObject, m_updateValue.actionLevel, m_updateValue.casterEntity.IsEnemy);
			}
		}

		if (showEnemy && m_updateValue.casterEntity.IsEnemy)
		{
			if (indicatorObject != null)
			{				
				XUIManager.Instance.ShowIndicator(this.indicatorObject, gameObject, m_lifeTime, showRange, eIndicatorType.ThrowObject, m_updateValue.actionLevel, m_updateValue.casterEntity.IsEnemy);
			}
		}
	}

	void OnEnable()
	{
		if (m_FitToFloor)
		{		
			RaycastHit hit;
			// Starting 0.1 above the effect lets the ray still hit a surface the effect already
			// rests on. Only the wall layer is tested.
			if (Physics.Raycast(transform.position + new Vector3(0, 0.1f, 0), Vector3.down, out hit, Mathf.Infinity, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
			{			
				transform.position = hit.point;
			}
		}

		// For example, a local rotation of (30, 45, 10) with the X and Z flags set becomes (0, 45,
		// 0).
		Vector3 rot = transform.localRotation.eulerAngles;
		if (m_InitRotateX) rot.x = 0;
		if (m_InitRotateY) rot.y = 0;
		if (m_InitRotateZ) rot.z = 0;

		transform.localRotation = initRotate = Quaternion.Euler(rot);

		// bUseDistort is fixed in Awake, so this increment and the decrement in OnDisable stay
		// paired.
		if (bUseDistort)
			++_distortCount;
	}

	void OnDisable()
	{
		if (bUseDistort)
			--_distortCount;
	}
		
	protected override void ResetObject()
	{
		base.ResetObject();
		lifeTime = m_lifeTime;

		if (indicatorObject != null)
		{
			XUIManager.Instance.HideIndicator(this.indicatorObject, gameObject);
		}
	}

	void Update()
	{
		if(m_InitRotateX || m_InitRotateY || m_InitRotateZ)
			transform.localRotation = initRotate;
		
		lifeTime -= Time.deltaTime;
		if( lifeTime <= 0f )
		{
			DestroyEffect();
			// Stops DestroyEffect from repeating every frame while the deactive animation plays
			// before release.
			lifeTime = Mathf.Infinity;
		}
	}
		
	void DestroyEffect()
	{		
		if (indicatorObject != null)
		{
			XUIManager.Instance.HideIndicator(this.indicatorObject, gameObject);
		}
		
		if (m_updateValue != null && null != m_DestroyObject)
			CreateMPObject(m_DestroyObject, m_updateValue);
		
		if (!m_UseDeactiveAnim)
		{
			HideEffect();
		}
		else
		{
			for (int i = 0; i < anim.Length; ++i)
			{
				// Animators that are not initialized are skipped.
				if (anim[i].isInitialized)
					anim[i].SetBool("deactive", true);
			}
			
			Invoke("HideEffect", m_DeactiveAnimLength);	
		}
	}
		
	void HideEffect()
	{
		GameDesignDataExtend.ReleaseMPObject(gameObject);
	}
}
