/*
 * Links a hit-box object to its entity; setting Player also parses the object's name, ignoring
 * case, into hitType.
 */
using UnityEngine;
using TypeDefine;
using System;

public class XEntityHitBox : MonoBehaviour
{
	private XEntity _player;

	[NonSerialized]
	public HIT_TYPE hitType;

	public XEntity Player
	{
		get
		{
			return _player;
		}
		set
		{
			_player = value;
			hitType = (HIT_TYPE)Enum.Parse(typeof(HIT_TYPE), gameObject.name, true);
		}
	}
}
