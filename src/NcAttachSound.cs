/*
 * Plays an audio clip repeatCount times through XSoundManager, first after delayTime and then
 * every repeatTime. NcStart, which also runs on each OnEnable, resets the countdown and the count
 * only when a clip is set. Update counts the time down.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/AttachSound")]
public class NcAttachSound : NcEffectBehaviour
{
	public int repeatCount = 1;

	public float delayTime;

	public float repeatTime;

	public int priority = 128;

	public float volume = 1f;

	public float pitch = 1f;

	public AudioClip audioClip;

	public bool force3DSound;

	public eSoundLayer soundLayer = eSoundLayer.SecondPriority;

	protected float playTime;

	protected int playCount;

	public override void NcStart()
	{
		base.NcStart();
		if (!(audioClip == null))
		{
			playTime = delayTime;
			playCount = repeatCount;
		}
	}

	private void OnEnable()
	{
		NcStart();
	}

	private void Update()
	{
		if (bStart)
		{
			playTime -= Time.deltaTime;
			// With a delay of 0.5, a repeat time of 1 and a count of 3, the clip plays at about
			// 0.5, 1.5 and 2.5 seconds.
			if (playTime <= 0f && 0 < playCount)
			{
				PlaySound();
				playTime = repeatTime;
			}
		}
	}

	private void PlaySound()
	{
		// A repeat is used up even when no manager or clip is present.
		playCount--;
		if (!(XSoundManager.Instance == null) && !(audioClip == null))
		{
			bool isMine = false;
			if (m_updateValue != null && m_updateValue.casterEntity != null && m_updateValue.casterEntity.myViewer)
			{
				isMine = true;
			}
			if (m_updateValue == null || m_updateValue.actionCode == TypeDefine.ACTION_CODE.NONE)
			{
				isMine = true;
			}
			// Checked last, so it overrides both cases above.
			if (force3DSound)
			{
				isMine = false;
			}
			XSoundManager.Instance.PlayFXSound(audioClip, isMine, base.transform.position, soundLayer, volume, pitch, priority);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		audioClip = null;
	}
}
