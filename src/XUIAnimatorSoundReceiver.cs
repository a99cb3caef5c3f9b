/*
 * Adds sound-trigger animation events to the clips of this object's Animator controller and plays
 * the matching sounds when they fire. Awake takes the first entry of the XSoundEventContainer and
 * keeps its clip-to-sound dictionary. For each controller clip with a WeaponSoundEvent of the same
 * clip name, it appends every listed event not already on the clip. PlayEffect looks up a key's
 * sound events and plays one clip per event at this object's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class XUIAnimatorSoundReceiver : MonoBehaviour
{
	/// <summary>
	/// Replaced in Awake by the container's dictionary; stays empty when there is no controller or
	/// container, so PlayEffect then plays nothing.
	/// </summary>
	private Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> animSoundEventDic = new Dictionary<string,List<WeaponSoundEvent.SerializableEvent>>();

	// Use this for initialization
	void Awake ()
	{
		Animator animator = GetComponent<Animator>();
		RuntimeAnimatorController ac = (animator != null) ? animator.runtimeAnimatorController : null;

		if (ac == null){
			return;
		}

		XSoundEventContainer container = GetComponent<XSoundEventContainer>();
		if(container == null || container.animationEvents == null || container.animationEvents.Length == 0){
			return;
		}

		animSoundEventDic = container.animationEvents[0].GetClipSoundDictionary();

		List<WeaponSoundEvent> allEventList = container.animationEvents[0].list;

		AnimationClip[] clips = ac.animationClips;
		for(int i=0; i<clips.Length; ++i){
			string clipname = clips[i].name;
			WeaponSoundEvent eventData = allEventList.Find(e => clipname.Equals(e.clipName));
			if(eventData == null){
				continue;
			}

			//이벤트 있는지 확인
			List<AnimationEvent> clipEvents = new List<AnimationEvent>(clips[i].events);

			for(int k=0; k<eventData.animEvents.Length; ++k)//애니메이션 이벤트 루프
			{
				// An event counts as present when both function name and time match, which keeps
				// it from being added twice when the same clip is processed again.
				AnimationEvent findEvent = clipEvents.Find(e => {
					return e.functionName.Equals(eventData.animEvents[k].functionName) && 
						e.time == eventData.animEvents[k].time;
				});
				
				if(findEvent != null){
					continue;
				}

				AnimationEvent animationEvent = new AnimationEvent();
				animationEvent.functionName = eventData.animEvents[k].functionName;
				animationEvent.time = eventData.animEvents[k].time;
				
				// The key is the clip name followed by the time, e.g. clip "Idle" at time 0.5
				// gives "Idle0.5".
				animationEvent.stringParameter = string.Format("{0}{1}", clipname, eventData.animEvents[k].time);
				animationEvent.messageOptions = SendMessageOptions.DontRequireReceiver;
				
				clips[i].AddEvent(animationEvent);
			}
		}
	}

	public void PlayEffect(string eventData)
	{
		if( animSoundEventDic.ContainsKey(eventData) && animSoundEventDic[eventData] != null){
			List<WeaponSoundEvent.SerializableEvent> soundEvents = animSoundEventDic[eventData];
			int count = soundEvents.Count;
			for(int i=0; i<count; ++i)
			{
				if(soundEvents[i].audioClips == null || soundEvents[i].audioClips.Length == 0){
					continue;
				}

				//이펙트 플레이
				AudioClip playClip = null;
				if(soundEvents[i].audioClips.Length == 1){
					playClip = soundEvents[i].audioClips[0];
				}else{
					// Random.Range with int arguments excludes the upper bound, so any index from
					// 0 to Length-1 can be chosen.
					playClip = soundEvents[i].audioClips[Random.Range(0, soundEvents[i].audioClips.Length)];
				}

				XSoundManager.Instance.PlayFXSound(playClip, true, transform.position, soundEvents[i].soundLayer);
			}
		}
	}
}
