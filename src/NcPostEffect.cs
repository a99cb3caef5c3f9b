/*
 * Runs a timed camera post effect for an action. NcStart picks the caster or the target entity,
 * but only when that entity is the local viewer, then turns on the chosen camera component and may
 * show a HUD effect. Update counts lifeTime down, keeps the component enabled and disables this
 * behaviour at zero. OnDisable then switches the camera components back off and drops their
 * references.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[AddComponentMenu("XXX/Effect/PostEffect")]
public class NcPostEffect : NcEffectBehaviour
{
	//
	// 인스펙터 변수
	//

	public eTargetType	targetType;
	public float		lifeTime       = 3f;
	public ePostEffectType	effectType;
	public AnimationCurve	sensitivityCurve;
	public string		hudName;

	//
	// protected : Monobehaviour method
	//
	public override void Start()
	{
		base.Start();
	}

	//
	// public : override method
	//
	public override void NcStart()
	{
		// Cleared first, so OnDisable turns camera components off only after PostEffect has
		// actually claimed them.
		usePostEffect = false;
		base.NcStart();

		if (m_updateValue == null) {
			DestroyEffect();
			return;
		}

		remainTime = lifeTime;

		if (	targetType == eTargetType.Caster &&
			m_updateValue.casterEntity != null &&
			m_updateValue.casterEntity.myViewer ) {
			PostEffect(m_updateValue.casterEntity);
			TypeDefine.RESOURCE_CODE res;
			// hudName must parse as a RESOURCE_CODE; an empty or unknown name shows no HUD effect,
			// and the post effect still runs.
			if(TypeDefine.RESOURCE_CODE.TryParse(hudName, out res) && XUIManager.Instance != null)
				XUIManager.Instance.ShowHUDEffect((int)res, true);
		} else if (	targetType == eTargetType.Target &&
				m_updateValue.targetEntity != null &&
				m_updateValue.targetEntity.myViewer ) {
			PostEffect(m_updateValue.targetEntity);
			TypeDefine.RESOURCE_CODE res;
			if(TypeDefine.RESOURCE_CODE.TryParse(hudName, out res) && XUIManager.Instance != null)
				XUIManager.Instance.ShowHUDEffect((int)res, true);
		} else {
			DestroyEffect();
		}
	}

	//
	// private 
	//
	private void	PostEffect(XRootEntity entity)
	{
		if (entity.property == null)
			return;
		
		// Set before the switch, so the Damaged type also counts as active even though this method
		// enables nothing for it.
		usePostEffect = true;

		switch(effectType) {
		case ePostEffectType.Blur:
			blur = entity.property.cam_1st.GetComponent<MotionBlur>();
			blur.enabled = true;
			break;
		case ePostEffectType.Damaged:
			break;
		case ePostEffectType.screenCapture:
			screenCapture = entity.property.cam_1st.GetComponent<ScreenShot>();
			screenCapture.enabled = true;
			break;
		case ePostEffectType.noise:
			noise = entity.property.cam_Hand.GetComponent<AnalogGlitch>();
			noise.enabled = true;
			noiseAnimator = entity.property.cam_Hand.GetComponent<Animator>();
			noiseAnimator.enabled = true;
			// Restarts playback from normalized time 0, so each use of the effect begins at the
			// start of its animation.
			noiseAnimator.Play(0, -1, 0);
			break;
		}
		
	}

	private void 	Update()
	{
		remainTime -= Time.deltaTime;
		if (remainTime <= 0)
		{
			DestroyEffect();
			return;
		}

		if (usePostEffect == false)
			return;
		
		// Re-enables the components every frame, so one that is switched off elsewhere comes back
		// for as long as the effect lasts.
		switch(effectType)
		{
		case ePostEffectType.Blur:
			if(blur != null) {
				blur.enabled = true;
			}
			break;
		case ePostEffectType.Damaged:
			// Progress runs from 0 to 1 as remainTime falls: with lifeTime 3 and remainTime 1.5,
			// the curve is sampled at 0.5.
			if (damaged != null && lifeTime > 0)
				damaged.intensity = sensitivityCurve.Evaluate(1 - remainTime / lifeTime);
			break;
		case ePostEffectType.screenCapture:
			if(screenCapture != null) {
				screenCapture.enabled = true;
			}
			break;
		case ePostEffectType.noise:
			if (noise != null)
				noise.enabled = true;
			if (noiseAnimator != null)
				noiseAnimator.enabled = true;
			break;
		}
	}

	private void DestroyEffect()
	{
		// Turning the behaviour off makes Unity call OnDisable, which does the cleanup.
		enabled = false;
	}

	private void OnDisable()
	{
		if (usePostEffect) {
			if (blur != null) {
				blur.enabled = false;
			}
			if (damaged != null) {
				damaged.enabled = false;
			}
			if(screenCapture != null) {
				screenCapture.enabled = false;
			}
			if (noise != null) {
				noise.enabled = false;
			}
			if (noiseAnimator != null) {
				noiseAnimator.enabled = false;
			}
			
			blur = null;
			damaged = null;
			screenCapture = null;
			noise = null;
			noiseAnimator = null;
		}
	
		enabled = false;
	}

	//
	// Private 변수
	//
	bool			usePostEffect;
	float			remainTime;

	// effect
	MotionBlur		blur;
	VignetteAndChromaticAberration damaged;
	ScreenShot screenCapture;
	AnalogGlitch		noise;
	Animator		noiseAnimator;

	public enum eTargetType
	{
		Caster = 0, 
		Target
	}
}
