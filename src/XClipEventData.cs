/*
 * Asset listing, per animation clip name, the key times where XSoundManager.AddClipEvent adds
 * animation events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class XClipEventData : ScriptableObject
{
	[Serializable]
	public class ClipEventInfo
	{
		public string clipName;
		public List<float> EventKeyTime;
	}

	public List<ClipEventInfo> AnimationEventKeyList = new List<ClipEventInfo>();
}
