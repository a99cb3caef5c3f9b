/*
 * Defines a serializable event entry and a Unity component that stores the settings of one action.
 * The component keeps its frame count, animation state, weapon objects, audio clips and a list of
 * timed events, and on destroy drops the references it holds. Frame counts become seconds at
 * 0.0333 seconds per frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventKey
{
	public float delayTime = 0;
	public int _frame = 0;
	/// <summary>
	/// Setting frame also recomputes delayTime. Writing _frame directly, as the inspector does with
	/// public fields, leaves delayTime unchanged.
	/// </summary>
	public int frame{
		get{
			return _frame;}
		set{
			 _frame = value;
			// Each frame counts as 0.0333 seconds; for example, frame 15 gives a delay of 0.4995.
			delayTime = value * 0.0333f;}
	}

	public GameObject prefab;
	public Vector3 OffSet;
	public float rotateY;
}

[AddComponentMenu("XXX/Action/Action Property")]
public class XActionProperty : MonoBehaviour 
{
	/// <summary>
	/// ENUM_MAX is the value when no action code has been assigned.
	/// </summary>
	public TypeDefine.ACTION_CODE	m_actionCode = 	TypeDefine.ACTION_CODE.ENUM_MAX;
	public int m_totalFrame = 30;
	public bool	m_useActionAtJumping = true;
	/// <summary>
	/// Derived rather than stored: the default 30 frames gives 0.999 seconds.
	/// </summary>
	public float totalAnimTime{
		get{ return m_totalFrame*0.0333f;}
	}
	public bool m_useHoldAnimation = false;
	public bool m_useForceStart = false;
	public eANIMATION_UPPER m_animState;
	public string m_hudDesc = string.Empty;
	public List<EventKey> m_vEvent = new List<EventKey>();//액션내에 선언할 이벤트모음

	public GameObject m_weapon1ST;
	public GameObject m_weapon3RD;

	public AudioClip m_audioAlly;
	public AudioClip m_audioEnemy;

	private void OnDestroy()
	{
		// i caches the count before the loop. Null entries are skipped, and the prefab reference
		// in every other entry is cleared before the list itself is emptied.
		for(int i = m_vEvent.Count, j = 0 ; j < i ; j++)
		{
			if(m_vEvent[j] != null)
			{
				m_vEvent[j].prefab = null;
			}
		}
		m_vEvent.Clear();
		m_weapon1ST = m_weapon3RD = null;
	}
}
