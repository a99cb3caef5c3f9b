/*
 * Plays weapon sounds from animation events on a third-person entity. InitAnimationEvents stores
 * the entity. AddAnimationEvents then copies the weapon's per-index event lists and merges the
 * weapon's common sound events by clip name. ClipEventAdd builds a clip-keyed lookup for the
 * entity's GENDER index and passes each clip of the entity's animator controller to
 * XSoundManager.AddClipEvent with the method name PlayEffect. The string PlayEffect picks clips
 * from that lookup, while the int overload indexes the lists directly. Nothing is built when the
 * entity has no animator controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class X3rdSoundReceiver : MonoBehaviour
{
	[HideInInspector]
	public XEntity parentEntity;
	[HideInInspector]
	public XWeapon weapon;
	private WeaponSoundEventList[] animationEvents;
	/// <summary>
	/// Filled by ClipEventAdd. PlayEffect(string) looks up the event's string parameter here, so
	/// the keys have to match what the animation events pass.
	/// </summary>
	private Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> animSoundEventDic = new Dictionary<string, List<WeaponSoundEvent.SerializableEvent>>();

	public void PlayEffect(string eventData)
	{
		// Unknown keys and null lists do nothing, and events with no clips are skipped. With
		// several clips one is picked at random; int Random.Range excludes its upper bound, so 3
		// clips give index 0, 1 or 2.
		if (animSoundEventDic.ContainsKey(eventData) && animSoundEventDic[eventData] != null)
		{
			List<WeaponSoundEvent.SerializableEvent> events = animSoundEventDic[eventData];
			for (int i = 0, iMax = events.Count; i < iMax; i++)
			{
				if (events[i].audioClips == null || events[i].audioClips.Length == 0)
				{
					continue;
				}

				AudioClip audioClip = null;
				if (events[i].audioClips.Length == 1)
				{
					audioClip = events[i].audioClips[0];
				}
				else
				{
					audioClip = events[i].audioClips[Random.Range(0, events[i].audioClips.Length)];
				}

				// Plays at this object's position. parentEntity.myViewer goes to the bMine
				// argument, which picks the own-sound pool and skips the distance check.
				XSoundManager.Instance.PlayFXSound(audioClip, parentEntity.myViewer, transform.position, events[i].soundLayer, 1f, 1f, 128);
			}
		}
	}
	public void PlayEffect(int eventIndex)
	{
		// The index packs two parts: 2005 gives list 2 and event 5 in that list's animEvents.
		// Event positions therefore have to stay below 1000.
		int listIdx = eventIndex / 1000;
		int eventIdx = eventIndex % 1000;

		// The outer array is picked by the entity's GENDER index, as in ClipEventAdd.
		WeaponSoundEvent.SerializableEvent evt = animationEvents[parentEntity.table.GENDER.ToArrayIndex()].list[listIdx].animEvents[eventIdx];

		AudioClip audioClip = evt.audioClips[Random.Range(0, evt.audioClips.Length)];

		XSoundManager.Instance.PlayFXSound(audioClip, parentEntity.myViewer, transform.position, evt.soundLayer, 1f, 1f, 128);
	}
	public void PlayEffectRandom(int eventIndex)
	{
		PlayEffect(eventIndex);
	}


	public void InitAnimationEvents(XEntity _parentEntity)
	{
		parentEntity = _parentEntity;
	}
	public void AddAnimationEvents(XWeapon _weapon)
	{
		weapon = _weapon;
		// Copies each per-index list into new lists, so later merges add or replace entries in
		// these copies rather than in the weapon's lists.
		animationEvents = new WeaponSoundEventList[weapon.animationEvents.Length];
		for (int i = 0; i < animationEvents.Length; i++)
		{
			animationEvents[i] = new WeaponSoundEventList();
			animationEvents[i].list = new List<WeaponSoundEvent>();
			for (int j = 0; j < weapon.animationEvents[i].list.Count; j++)
			{
				animationEvents[i].list.Add(weapon.animationEvents[i].list[j]);
			}
		}
		// When common events exist, the array overload merges them and calls ClipEventAdd itself.
		// Otherwise ClipEventAdd runs here, so either branch builds the lookup.
		if (weapon.commonSoundEvent != null && weapon.commonSoundEvent.animationEvents != null)
		{
			AddAnimationEvents(weapon.commonSoundEvent.animationEvents);
		}
		else
		{
			ClipEventAdd();
		}
	}
	public void AddAnimationEvents(WeaponSoundEventList[] addAnimationEvent)
	{
		if (addAnimationEvent == null)
		{
			return;
		}

		// Created only when no weapon was added first; its slots stay null until the loop below
		// fills them.
		if (animationEvents == null)
		{
			animationEvents = new WeaponSoundEventList[addAnimationEvent.Length];
		}
		RuntimeAnimatorController controller = null;

		// Returns before merging when there is no animator controller, so the added lists are not
		// kept and the lookup stays as it was.
		if (parentEntity.property != null && parentEntity.property.animator != null)
		{
			controller = parentEntity.property.animator.runtimeAnimatorController;
		}

		if (controller == null)
		{
			return;
		}

		// Only indices present in both arrays are merged; extra entries in the longer array are
		// ignored.
		for (int i = 0; i < animationEvents.Length && i < addAnimationEvent.Length; i++)
		{
			if (animationEvents[i] == null)
			{
				animationEvents[i] = new WeaponSoundEventList();
			}
			if (animationEvents[i].list == null)
			{
				animationEvents[i].list = new List<WeaponSoundEvent>();
			}

			ConCatAnimationEvent(animationEvents[i].list, addAnimationEvent[i].list);
		}

		ClipEventAdd();
	}
	/// <summary>
	/// Events for a clip name already in destList are appended in a new entry that replaces it;
	/// otherwise the whole entry is added. Repeated calls with the same list duplicate events.
	/// </summary>
	private void ConCatAnimationEvent(List<WeaponSoundEvent> destList, List<WeaponSoundEvent> addList)
	{
		if (destList == null || addList == null)
		{
			return;
		}

		for (int i = 0; i < addList.Count; i++)
		{
			if (addList[i] == null)
			{
				continue;
			}

			// Matches clip names with ordinal equality against destList as it grows, so two added
			// entries with one clip name end up merged into one entry.
			int findIdx = destList.FindIndex(ev => string.Equals(ev.clipName, addList[i].clipName));
			if (findIdx >= 0)
			{
				// Example: 2 existing events and 3 added ones give a 5-slot array, with the
				// existing events at 0-1 and the added ones at 2-4.
				WeaponSoundEvent.SerializableEvent[] newEvents = new WeaponSoundEvent.SerializableEvent[destList[findIdx].animEvents.Length + addList[i].animEvents.Length];
				destList[findIdx].animEvents.CopyTo(newEvents, 0);
				addList[i].animEvents.CopyTo(newEvents, destList[findIdx].animEvents.Length);

				// The entry may be shared with the weapon's data, so a new one takes the merged
				// array and the shared one stays as it was.
				WeaponSoundEvent merged = new WeaponSoundEvent();
				merged.clipName = destList[findIdx].clipName;
				merged.animEvents = newEvents;
				destList[findIdx] = merged;
			}
			else
			{
				destList.Add(addList[i]);
			}
		}
	}
	private void ClipEventAdd()
	{
		RuntimeAnimatorController controller = null;
		if (parentEntity.property != null && parentEntity.property.animator != null)
		{
			controller = parentEntity.property.animator.runtimeAnimatorController;
		}

		if (controller == null)
		{
			return;
		}

		// Builds the lookup only when the GENDER index falls inside animationEvents. Otherwise the
		// previous dictionary stays and no clip events are requested.
		if (animationEvents != null && parentEntity.table.GENDER.ToArrayIndex() < animationEvents.Length)
		{
			animSoundEventDic = animationEvents[parentEntity.table.GENDER.ToArrayIndex()].GetClipSoundDictionary();
			AnimationClip[] clips = controller.animationClips;
			for (int i = 0; i < clips.Length; i++)
			{
				// Passes every clip on each call. The manager skips clip names it has already set
				// up, so repeated calls do not add the same events twice.
				XSoundManager.Instance.AddClipEvent(clips[i], "PlayEffect");
			}
		}
	}
}
