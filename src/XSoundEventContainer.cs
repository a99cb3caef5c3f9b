/*
 * Component holding weapon sound event lists plus jump, hit and death clips. OnDestroy sets the
 * event list, jump and shot clip fields to null.
 */
using UnityEngine;

public class XSoundEventContainer : MonoBehaviour
{
	public WeaponSoundEventList[] animationEvents;

	public AudioClip _jumpSound;
	public AudioClip[] _headShotSound;
	public AudioClip[] _bodyShotSound;
	public AudioClip[] _DeadSound_Male;
	public AudioClip[] _DeadSound_Female;

	void OnDestroy()
	{
		animationEvents = null;
		_jumpSound = null;
		_headShotSound = null;
		_bodyShotSound = null;
	}
}
