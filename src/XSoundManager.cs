/*
 * Central audio player with one looping BGM source and three fixed pools of effect sources, built
 * as children by Initialize from Awake. PlayFXSound finds the layer's settings and drops others'
 * sounds beyond the layer's range. It then takes a free source from the pool picked by layer and
 * ownership, and sets its volume from the layer, effect and master levels. Update fades out a
 * stopping BGM, and ducks BGM and non-first-priority effects while a first-priority sound or voice
 * chat is active. Volumes and mutes are kept in PlayerPrefs, and AddClipEvent adds animation
 * events at times from an XClipEventData asset.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class XSoundManager : MonoBehaviour
{
	/// <summary>
	/// When false, PlayFXSound(AudioClip ...) returns at once; BGM playback does not read it.
	/// </summary>
	public static bool soundOnOff = true;

	/// <summary>
	/// One pooled effect source, with the layer and per-call volume it last played with.
	/// SetFXSoundVolume recomputes the source volume from these.
	/// </summary>
	private class AudioInformation
	{
		public AudioSource source;
		public eSoundLayer layer;
		/// <summary>
		/// Per-call volume multiplier, kept so that later volume changes can be reapplied to a
		/// sound that is playing.
		/// </summary>
		public float volume = 1f;
	}

	[Serializable]
	public class SoundLayerVolumes
	{
		/// <summary>
		/// PlayFXSound drops sounds whose layer has no entry here, while GetLayerVolume treats a
		/// missing layer as volume 1.
		/// </summary>
		public eSoundLayer layer;
		public float volume;
		public float minDistance;
		public float maxDistance;
	}
	/// <summary>
	/// SetFXSoundVolume reads entries by key for None and for each pooled source's layer, including
	/// the enum default held by sources never played. This list needs those entries. On duplicate
	/// layers the last entry wins there, but the first wins in GetLayerVolume and PlayFXSound.
	/// </summary>
	public List<SoundLayerVolumes> LayerVolume;

	/// <summary>
	/// These should stay fixed after Initialize, because ClearEffectSound and SetFXSoundVolume loop
	/// up to these counts instead of the array lengths.
	/// </summary>
	public int BufferSizeOtherEffectSound = 10;
	public int BufferSizeMyEffectSound = 3;
	public int BufferSizeFirstPriority = 3;
	/// <summary>
	/// SpatialBlend applies only to the others' pool; the own and first-priority sources are
	/// created with 0. The distances seed every pool until PlayFXSound sets per-layer values.
	/// </summary>
	public float SpatialBlend = 1;
	public float MinDistance = 4;
	public float MaxDistance = 500;

	private AudioInformation[] m_OtherEffectSoundSources;
	private AudioInformation[] m_MyEffectSoundSources;
	private AudioInformation[] m_FirstPrioritySoundSources;

	/// <summary>
	/// FirstPriorityFadeSpeed is the rate per second at which the ducking factor moves.
	/// FirstPriorityDownVolume is the floor it ducks to while a first-priority sound plays.
	/// </summary>
	public float FirstPriorityFadeSpeed = 10;
	public float FirstPriorityDownVolume = 0.5f;

	private AudioSource m_BGMSource;

	/// <summary>
	/// Set by StopBGM so that Update fades the BGM source out; cleared when the next BGM starts.
	/// </summary>
	private bool m_bStopBgm = false;
	/// <summary>
	/// Clip started by PlayBGM() right away or after the fade delay.
	/// </summary>
	private AudioClip m_NextBGMClip;
	private GameObject m_OtherEffectObject;
	private GameObject m_MyEffectObject;

	/// <summary>
	/// Raw stored levels. The properties below return 0 while muted and push each change to the
	/// live sources.
	/// </summary>
	public float m_VolumeMaster = 1;
	public float m_VolumeBGM = 1;
	public float m_VolumeFXSound = 1;

	private bool m_MuteMaster = false;
	private bool m_MuteBGM = false;
	private bool m_MuteFx = false;

	/// <summary>
	/// Volume removed from the BGM per real-time second during a fade. It is set to 1/speed, so a
	/// full-volume source reaches 0 in about speed seconds.
	/// </summary>
	private float m_FadeSpeed = 0;

	public static XSoundManager Instance { get; set; }

	private XClipEventData m_ClipEventData = null;
	/// <summary>
	/// Clip names that already got events. AddClipEvent skips these until Initialize or
	/// ResetInitList clears the list.
	/// </summary>
	private List<string> m_AlreadyInitClipList = new List<string>();

	/// <summary>
	/// Ducking factor applied to BGM and non-first-priority layers, ranging between the current
	/// floor and 1.
	/// </summary>
	private float m_NowPriorityValue = 1;
	

	public float VolumeMaster
	{
		get
		{
			return MuteMaster == true? 0 : m_VolumeMaster;
		}
		set 
		{
			// Reassigning the child levels reapplies them to the BGM source and the effect pools
			// with the new master value.
			m_VolumeMaster = value;
			VolumeBGM = m_VolumeBGM;
			VolumeFXSound = m_VolumeFXSound;
		}
	}
	public float VolumeBGM
	{
		get
		{
			return MuteBGM == true ? 0 : m_VolumeBGM; 
		}
		set
		{
			m_VolumeBGM = value;
			// BGM volume is the None layer volume × ducking factor × mute-aware BGM level ×
			// master; for example 0.8 × 1 × 0.5 × 1 = 0.4. Initialize must have created the BGM
			// source first.
			m_BGMSource.volume = GetLayerVolume(eSoundLayer.None) * m_NowPriorityValue * (MuteBGM == true ? 0 : m_VolumeBGM) * VolumeMaster;
		}
	}
	public float VolumeFXSound
	{
		get
		{
			return MuteFX == true ? 0 : m_VolumeFXSound;
		}
		set
		{
			m_VolumeFXSound = value;
			// Pushes the mute-aware effect level × master to every pooled source through
			// SetFXSoundVolume.
			SetFXSoundVolume((MuteFX == true ? 0 : m_VolumeFXSound) * VolumeMaster);
		}
	}
	public bool MuteMaster
	{
		get
		{
			return m_MuteMaster;
		}
		set
		{
			m_MuteMaster = value;
			// Reassigning the stored level runs that setter again, so the new mute state reaches
			// the live sources.
			VolumeMaster = m_VolumeMaster;
		}
	}
	public bool MuteBGM
	{
		get
		{
			return m_MuteBGM;
		}
		set
		{
			m_MuteBGM = value;
			VolumeBGM = m_VolumeBGM;
		}
	}
	public bool MuteFX
	{
		get
		{
			return m_MuteFx;
		}
		set
		{
			m_MuteFx = value;
			VolumeFXSound = m_VolumeFXSound;
		}
	}

	/// <summary>
	/// True while voice chat is active or any first-priority source is playing; UpdateFirstPriority
	/// recomputes it every frame.
	/// </summary>
	public bool IsFirstPriority { get; private set; }

	/// <summary>
	/// While true, the ducking floor is 0 instead of FirstPriorityDownVolume.
	/// </summary>
	public bool IsVoiceChatSpeak;

	public void Initialize()
	{
		m_NowPriorityValue = 1;

		// Needs child objects named BGM, OtherEffect and MyEffect, and first-priority sources also
		// go under MyEffect. Each call adds another AudioSource to BGM.
		m_BGMSource = transform.Find("BGM").gameObject.AddComponent<AudioSource>();
		m_OtherEffectObject = transform.Find("OtherEffect").gameObject;
		m_MyEffectObject = transform.Find("MyEffect").gameObject;

		m_OtherEffectSoundSources = new AudioInformation[BufferSizeOtherEffectSound];
		for( int i = 0 ; i < BufferSizeOtherEffectSound ; ++i )
		{
			m_OtherEffectSoundSources[i] = new AudioInformation();
			m_OtherEffectSoundSources[i].source = new GameObject("EffectSound_" + i).AddComponent<AudioSource>();
			m_OtherEffectSoundSources[i].source.transform.parent = m_OtherEffectObject.transform;
			m_OtherEffectSoundSources[i].source.playOnAwake = false;
			// VolumeFXSound is only the mute-aware effect level here; PlayFXSound or
			// SetFXSoundVolume sets the full layer-based volume later.
			m_OtherEffectSoundSources[i].source.volume = VolumeFXSound;
			m_OtherEffectSoundSources[i].source.spatialBlend = SpatialBlend;
			m_OtherEffectSoundSources[i].source.minDistance = MinDistance;
			m_OtherEffectSoundSources[i].source.maxDistance = MaxDistance;
		}

		m_MyEffectSoundSources = new AudioInformation[BufferSizeMyEffectSound];
		for( int i = 0 ; i < BufferSizeMyEffectSound ; ++i )
		{
			m_MyEffectSoundSources[i] = new AudioInformation();
			m_MyEffectSoundSources[i].source = new GameObject("MySound_" + i).AddComponent<AudioSource>();
			m_MyEffectSoundSources[i].source.transform.parent = m_MyEffectObject.transform;
			m_MyEffectSoundSources[i].source.playOnAwake = false;
			m_MyEffectSoundSources[i].source.volume = VolumeFXSound;
			m_MyEffectSoundSources[i].source.spatialBlend = 0;
			m_MyEffectSoundSources[i].source.minDistance = MinDistance;
			m_MyEffectSoundSources[i].source.maxDistance = MaxDistance;
			m_MyEffectSoundSources[i].source.dopplerLevel = 0;
		}

		m_FirstPrioritySoundSources = new AudioInformation[BufferSizeFirstPriority];
		for (int i = 0; i < BufferSizeFirstPriority; ++i)
		{
			m_FirstPrioritySoundSources[i] = new AudioInformation();
			m_FirstPrioritySoundSources[i].source = new GameObject("FirstSound_" + i).AddComponent<AudioSource>();
			m_FirstPrioritySoundSources[i].source.transform.parent = m_MyEffectObject.transform;
			m_FirstPrioritySoundSources[i].source.playOnAwake = false;
			m_FirstPrioritySoundSources[i].source.volume = VolumeFXSound;
			m_FirstPrioritySoundSources[i].source.spatialBlend = 0;
			m_FirstPrioritySoundSources[i].source.minDistance = MinDistance;
			m_FirstPrioritySoundSources[i].source.maxDistance = MaxDistance;
			m_FirstPrioritySoundSources[i].source.dopplerLevel = 0;
			// Only this pool has a fixed layer. The other pools start at the enum default and take
			// the layer of each sound they play.
			m_FirstPrioritySoundSources[i].layer = eSoundLayer.FirstPriority;
		}

		// Seeds missing keys with full volume and no mute, so every read below finds a stored
		// value.
		if (PlayerPrefs.HasKey("VolumnBGM") == false)
			PlayerPrefs.SetFloat("VolumnBGM", 1);
		if (PlayerPrefs.HasKey("VolumnEffect") == false)
			PlayerPrefs.SetFloat("VolumnEffect", 1);
		if (PlayerPrefs.HasKey("VolumnMaster") == false)
			PlayerPrefs.SetFloat("VolumnMaster", 1);
		if (PlayerPrefs.HasKey("MuteMaster") == false)
			PlayerPrefs.SetInt("MuteMaster", 0);
		if (PlayerPrefs.HasKey("MuteBGM") == false)
			PlayerPrefs.SetInt("MuteBGM", 0);
		if (PlayerPrefs.HasKey("MuteFX") == false)
			PlayerPrefs.SetInt("MuteFX", 0);

		// Each assignment goes through its property setter, so the loaded values reach the BGM
		// source and the pools at once.
		VolumeMaster = PlayerPrefs.GetFloat("VolumnMaster");
		VolumeBGM = PlayerPrefs.GetFloat("VolumnBGM");
		VolumeFXSound = PlayerPrefs.GetFloat("VolumnEffect");
		MuteMaster = PlayerPrefs.GetInt("MuteMaster") == 0? false : true;
		MuteBGM = PlayerPrefs.GetInt("MuteBGM") == 0 ? false : true;
		MuteFX = PlayerPrefs.GetInt("MuteFX") == 0 ? false : true;

		// Forgets which clips got events, so AddClipEvent can add them again after
		// re-initialization.
		m_AlreadyInitClipList.Clear();

	}

	void Awake()
	{
		// Sets the singleton before Initialize runs; a later instance replaces Instance.
		Instance = this;
		Initialize();
	}

	void Start()
	{
	}

	void Update()
    { 
		if (m_bStopBgm && m_BGMSource.isPlaying)
		{
			// Fades with unscaled time, so a zero timeScale does not stall the fade. Clearing the
			// clip at 0 lets PlayBGM start the same clip again.
			m_BGMSource.volume -= Time.unscaledDeltaTime * m_FadeSpeed;
			if (m_BGMSource.volume <= 0)
			{
				m_BGMSource.Stop();
				m_BGMSource.volume = 0;
				m_BGMSource.clip = null;
			}
		}

		UpdateFirstPriority();
    }

	private void UpdateFirstPriority()
	{
        // Each frame picks a floor, 0 under voice chat or FirstPriorityDownVolume while a
        // first-priority source plays, and moves m_NowPriorityValue toward it or back toward 1.
        IsFirstPriority = false;
		float decreaseValue = 0;

		if (IsVoiceChatSpeak)
		{
			decreaseValue = 0;
			IsFirstPriority = true;
		}
		else 
		{ 
			for (int i = 0, iMax = m_FirstPrioritySoundSources.Length; i < iMax; ++i)
			{
				if (m_FirstPrioritySoundSources[i].source.clip != null && m_FirstPrioritySoundSources[i].source.isPlaying == true)
				{
					decreaseValue = FirstPriorityDownVolume;
					IsFirstPriority = true;
					break;
				}
			}
		}

		// Returns early when the factor already sits at its target, so volumes are not rewritten
		// every frame.
		if (IsFirstPriority == false && m_NowPriorityValue >= 1)
			return;
		if (IsFirstPriority == true && m_NowPriorityValue <= decreaseValue)
			return;

		// 볼륨 변경
		m_NowPriorityValue += IsFirstPriority == true ? -Time.deltaTime * FirstPriorityFadeSpeed : Time.deltaTime * FirstPriorityFadeSpeed;
		// Example: with speed 10 at 60 fps each frame moves about 0.167, so going from 1 to a 0.5
		// floor takes 3 frames.
		m_NowPriorityValue = Mathf.Clamp(m_NowPriorityValue, decreaseValue, 1);

		m_BGMSource.volume = GetLayerVolume(eSoundLayer.None) * m_NowPriorityValue * VolumeBGM * VolumeMaster;
		// Reapplies the factor to BGM and to every pooled effect source.
		SetFXSoundVolume(VolumeFXSound * VolumeMaster);
	}

	#region BGM

	private void PlayThemeBGM(realData_t data)
	{
        PlayBGM((AudioClip)data.asset, (float)data.Get("speed"));
	}
	public void PlayBGM(TypeDefine.RESOURCE_CODE code, float speed = 0.5f)
	{
		// Hands loading to XUpdateManager with PlayThemeBGM as the callback and the speed as
		// payload. Nothing happens when the code has no table entry.
		var data = XTableManager.TableResource.Get(code);
		if (data != null)
		{
			load_t load = new load_t(gameObject, PlayThemeBGM, data);
			load.Put("speed", speed);
			XUpdateManager.Open(load);
		}
	}
	public void PlayBGM(AudioClip clip, float speed = 0.5f)
	{
		// Calls Initialize when the BGM source is missing, and gives up if the source is still
		// missing after that.
		if (m_BGMSource == null)
		{
			Initialize();

			if (m_BGMSource == null)
			{
				return;
			}
		}

		// Requesting the clip already on the source is ignored, so the track does not restart.
		if (clip == null || m_BGMSource.clip == clip)
		{
			return;
		}

		m_NextBGMClip = clip;
		// A speed of 0 or below switches clips at once, without a fade.
		if (speed <= 0)
		{
			PlayBGM();
			return;
		}

		// Example: speed 0.5 fades 2 volume units per second, and the new clip starts after 0.5
		// real seconds through the coroutine.
		m_FadeSpeed = 1 / speed;
		StopBGM(speed);
		// Started by name so that StopBGM can stop it by name. A newer PlayBGM therefore cancels
		// the pending start through its own StopBGM call.
		StartCoroutine("PlayBGMAfterRealtime", speed);
	}
	private System.Collections.IEnumerator PlayBGMAfterRealtime(float delay)
	{
		yield return new WaitForSecondsRealtime(delay);
		PlayBGM();
	}
	void PlayBGM()
	{
		m_BGMSource.clip = m_NextBGMClip;
		// Starts at the full computed volume; clearing m_bStopBgm ends any fade in progress.
		m_BGMSource.volume = GetLayerVolume(eSoundLayer.None) * m_NowPriorityValue * VolumeBGM * VolumeMaster;
		m_BGMSource.loop = true;
		m_BGMSource.Play();
		m_bStopBgm = false;
	}
	public void StopBGM(float speed = 0.5f)
	{
		CancelInvoke("PlayBGM");
		// Cancels any pending delayed start before beginning the fade.
		StopCoroutine("PlayBGMAfterRealtime");
		m_bStopBgm = true;
		m_FadeSpeed = 1 / speed;
	}

	public void Pause()
	{
		m_BGMSource.Pause();
	}
	public void Play()
	{
		m_BGMSource.Play();
	}

	#endregion

	#region Play Effect
	private AudioInformation GetMyFxAudioSource(bool forceGetAudio)
	{
		return GetNotPlayAudioSource(m_MyEffectSoundSources, forceGetAudio);
	}
	private AudioInformation GetOtherFxAudioSource(bool forceGetAudio)
	{
		return GetNotPlayAudioSource(m_OtherEffectSoundSources, forceGetAudio);
	}
	private AudioInformation GetFirstPriorityAudioSource(bool forceGetAudio)
	{
		return GetNotPlayAudioSource(m_FirstPrioritySoundSources, forceGetAudio);
	}
	/// <summary>
	/// Returns the first idle source. When all are busy and forceGetAudio is set, a random busy
	/// source is taken over; otherwise null is returned and the sound is dropped.
	/// </summary>
	private AudioInformation GetNotPlayAudioSource(AudioInformation[] sources, bool forceGetAudio)
	{
		if (sources == null)
		{
			return null;
		}

		for (int i = 0; i < sources.Length; ++i)
		{
			if (sources[i].source.isPlaying == false)
			{
				return sources[i];
			}
		}

		if (forceGetAudio == true && sources.Length > 0)
		{
			return sources[UnityEngine.Random.Range(0, sources.Length)];
		}

		return null;
	}

	

	private void PlayFxSound(realData_t data)
	{
		// Load callback for the code overload; it unpacks the values stored in the load request.
		PlayFXSound((AudioClip)data.asset,
				(bool)data.Get("bMine"),
				(Vector3)data.Get("pos"),
				(eSoundLayer)data.Get("layer"),
				(float)data.Get("volumn"),
				(float)data.Get("pitch"),
				(int)data.Get("priority"));
	}
	/// <summary>
	/// 효과음 RESOURCE_CODE 으로 재생
	/// </summary>
	public void PlayFXSound(TypeDefine.RESOURCE_CODE code
		, bool bMine = false
		, Vector3 pos = default(Vector3)
		, eSoundLayer soundLayer = eSoundLayer.SecondPriority
		, float volumn = 1f, float pitch = 1f, int priority = 128)
	{
		var data = XTableManager.TableResource.Get(code);
		if (data != null)
		{
			load_t load = new load_t(gameObject, PlayFxSound, data);
			load.Put("bMine", bMine);
			load.Put("pos", pos);
			load.Put("layer", soundLayer);
			load.Put("volumn", volumn);
			load.Put("pitch", pitch);
			load.Put("priority", priority);
			XUpdateManager.Open(load);
		}
	}
	/// <summary>
	/// 효과음 재생
	/// </summary>
	/// <param name="clip">AudioClip</param>
	/// <param name="bMine">자신이 내는 소리라면</param>
	/// <param name="pos">재생하려는 위치</param>
	public void PlayFXSound(AudioClip clip
		, bool bMine = false
		, Vector3 pos = default(Vector3)
		, eSoundLayer soundLayer = eSoundLayer.SecondPriority
		, float volumn = 1f, float pitch = 1f, int priority = 128)
	{
        // Checks run in this order: global switch and FX mute, missing clip or inactive manager,
        // unknown layer, then distance. Any failed check drops the sound silently.
        if (!soundOnOff || MuteFX == true)
        {
            return;
        }

        if ( clip == null || gameObject.activeSelf == false )
			return;

		SoundLayerVolumes reference = null;
		for( int i = 0, iMax = LayerVolume.Count ; i < iMax ; ++i )
		{
			if (LayerVolume[i].layer == soundLayer)
			{
            	reference = LayerVolume[i];
				break;
			}
        }
		if ( reference == null )
			return;

        if ( bMine == false && XEntityController.ViewEntity != null && XEntityController.ViewEntity.cam_1st_cachedTrans != null )
        {
			// Compares squared lengths: with maxDistance 50, a sound 60 units from the view camera
			// (3600 > 2500) is dropped. Own sounds, and a missing view camera, skip this check.
			float maxDistance = reference.maxDistance * reference.maxDistance;
			float distance = Vector3.SqrMagnitude(pos - XEntityController.ViewEntity.cam_1st_cachedTrans.position);
			if (maxDistance < distance)
            {
                return;
            }
        }

        AudioInformation information = null;
		// FirstPriority takes over a busy source when its pool is full. FootPriority never does,
		// so footsteps are dropped when their pool is busy.
		if (soundLayer == eSoundLayer.FirstPriority)
		{
			information = GetFirstPriorityAudioSource(true);
		}
		else if (bMine == true)
        {
			information = GetMyFxAudioSource(soundLayer != eSoundLayer.FootPriority ? true : false);
		}
		else
        {
            information = GetOtherFxAudioSource(soundLayer != eSoundLayer.FootPriority ? true : false);
        }

		if ( information == null )
			return;

        // Stores the layer and volume so that SetFXSoundVolume can recompute this source's volume
        // later.
        information.layer = soundLayer;
		information.volume = volumn;
		var source = information.source;
		source.transform.position = pos;
		source.clip = clip;
		// Example: layer 0.8, ducking 0.5, effect 1, call volume 1 and master 1 give 0.4.
		// FirstPriority skips the ducking factor.
		source.volume = GetCurrentLayerVolume(soundLayer, volumn);
		// Per-layer distances replace the defaults set in Initialize.
		source.minDistance = reference.minDistance;
		source.maxDistance = reference.maxDistance;
		source.pitch = pitch;
        source.priority = priority;
		source.Play( );
	}
	public static void PlayEffectSound(realData_t data)
	{
		// Plays as a non-own ThirdPriority sound at the origin, so the distance check measures
		// from the origin.
		Instance.PlayFXSound((AudioClip)data.asset, false, Vector3.zero, eSoundLayer.ThirdPriority);
	}

	/// <summary>
	/// 모든 효과음 끄기
	/// </summary>
	public void ClearEffectSound()
	{
		BetterList<AudioClip> removeList = new BetterList<AudioClip>();
		// Clears clip references on every pooled source. This also ends ducking, because
		// UpdateFirstPriority requires a non-null clip.
		for( int i = 0 ; i < BufferSizeOtherEffectSound ; ++i )
		{
			if ( m_OtherEffectSoundSources[i].source.clip == null )
				continue;
			m_OtherEffectSoundSources[i].source.clip = null;
		}
		for( int i = 0 ; i < BufferSizeMyEffectSound ; ++i )
		{
			if ( m_MyEffectSoundSources[i].source.clip == null )
				continue;
			m_MyEffectSoundSources[i].source.clip = null;
		}
		for (int i = 0; i < BufferSizeFirstPriority; ++i)
		{
			if (m_FirstPrioritySoundSources[i].source.clip == null)
				continue;
			m_FirstPrioritySoundSources[i].source.clip = null;
		}
		removeList.Clear();
	}
	private void SetFXSoundVolume(float _volume)
	{
		// Builds the effective volume per layer: FirstPriority ignores ducking, and every other
		// layer is multiplied by m_NowPriorityValue.
		var dic = new Dictionary<eSoundLayer, float>();
		for ( int i = 0, iMax = LayerVolume.Count ; i < iMax ; ++i )
		{
			if ( LayerVolume[i].layer == eSoundLayer.FirstPriority )
			{
				dic[LayerVolume[i].layer] = LayerVolume[i].volume * _volume;
			}
			else
			{
				dic[LayerVolume[i].layer] = LayerVolume[i].volume * m_NowPriorityValue * _volume;
			}
		}

		// The None layer's volume also sets NGUI's UI sound volume.
		NGUITools.soundVolume = dic[eSoundLayer.None];

		for( int i = 0 ; i < BufferSizeOtherEffectSound ; ++i )
		{
			// Each source's volume is its layer's effective volume × its stored per-call volume.
			m_OtherEffectSoundSources[i].source.volume = dic[m_OtherEffectSoundSources[i].layer] * m_OtherEffectSoundSources[i].volume;
		}
		for( int i = 0 ; i < BufferSizeMyEffectSound ; ++i )
		{
			m_MyEffectSoundSources[i].source.volume = dic[m_MyEffectSoundSources[i].layer] * m_MyEffectSoundSources[i].volume;
		}
		for (int i = 0; i < BufferSizeFirstPriority; ++i)
		{
			m_FirstPrioritySoundSources[i].source.volume = dic[m_FirstPrioritySoundSources[i].layer] * m_FirstPrioritySoundSources[i].volume;
		}
	}
	public float GetLayerVolume(eSoundLayer layer)
	{
		SoundLayerVolumes reference = null;
		for( int i = 0, iMax = LayerVolume.Count ; i < iMax ; ++i )
		{
			if (layer == LayerVolume[i].layer )
			{
				reference = LayerVolume[i];
				break;
			}
		}
		// A layer with no entry counts as full volume 1.
		return reference == null ? 1f : reference.volume;
	}
	public float GetCurrentLayerVolume(eSoundLayer layer, float volume = 1f)
	{
		float layerVolume = GetLayerVolume(layer);

		if (layer != eSoundLayer.FirstPriority)
		{
			layerVolume *= m_NowPriorityValue;
		}

		// Combines layer, ducking, mute-aware effect and master levels with the call's own volume.
		return layerVolume * VolumeFXSound * volume * VolumeMaster;
	}
	#endregion

	#region AddClipEvent
	public void InitClipEventData()
	{
		// Loads the asset only while none is stored. Until LoadClipEventData stores it,
		// AddClipEvent adds nothing.
		if (m_ClipEventData != null)
		{
			return;
		}

		var data = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.SOUND_CLIP_EVENT_DATA);
		load_t load = new load_t(gameObject, LoadClipEventData, data);
		XUpdateManager.Open(load);
	}
	private void LoadClipEventData(realData_t data)
	{
		if (data.asset == null)
		{
			return;
		}

		m_ClipEventData = (XClipEventData)data.asset;
	}

	public void AddClipEvent(AnimationClip clip, string methodName)
	{
		if (clip == null)
		{
			return;
		}

		string clipname = clip.name;
		// Clips are tracked by name, so clips that share a name get events only once.
		if (m_AlreadyInitClipList.Contains(clipname) == true)
		{
			return;
		}

		if (m_ClipEventData == null || m_ClipEventData.AnimationEventKeyList == null)
		{
			return;
		}

		var clipEventInfo = m_ClipEventData.AnimationEventKeyList.Find(i => string.Equals(i.clipName, clipname));
		if (clipEventInfo == null || clipEventInfo.EventKeyTime == null)
		{
			return;
		}

		for (int i = 0, iMax = clipEventInfo.EventKeyTime.Count; i < iMax; ++i)
		{
			AnimationEvent animEvent = new AnimationEvent();
			animEvent.functionName = methodName;
			animEvent.time = clipEventInfo.EventKeyTime[i];
			// The parameter is the clip name followed by the time's string form, e.g. Fire and
			// 0.25 give Fire0.25. X3rdSoundReceiver.PlayEffect(string) uses it as its lookup key.
			animEvent.stringParameter = string.Format("{0}{1}", clipname, clipEventInfo.EventKeyTime[i]);
			// DontRequireReceiver stops objects without a matching method from logging errors when
			// the event fires.
			animEvent.messageOptions = SendMessageOptions.DontRequireReceiver;
			clip.AddEvent(animEvent);
		}

		// Added only after events were added, so clips that had no data are tried again on later
		// calls.
		m_AlreadyInitClipList.Add(clipname);
	}
	#endregion
	public void ResetInitList()
	{
		// Lets AddClipEvent add events again to clips it has seen before.
		m_AlreadyInitClipList.Clear();
	}
    public void SaveVolumes()
    {
        // Saves the raw levels rather than the mute-aware property values, so unmuting restores
        // them.
        PlayerPrefs.SetFloat("VolumnBGM", m_VolumeBGM);
        PlayerPrefs.SetFloat("VolumnEffect", m_VolumeFXSound);
        PlayerPrefs.SetFloat("VolumnMaster", m_VolumeMaster);
        PlayerPrefs.SetInt("MuteMaster", MuteMaster == true ? 1 : 0);
        PlayerPrefs.SetInt("MuteBGM", MuteBGM == true ? 1 : 0);
        PlayerPrefs.SetInt("MuteFX", MuteFX == true ? 1 : 0);
    }
}
