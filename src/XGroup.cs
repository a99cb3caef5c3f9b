/*
 * Scene-wide registry for a map's team spawn points, portal points, observers, capture zone and
 * pickup objects, reached through the static Instance. Awake hides the marker objects and caches
 * the child XMapAttribute components. Other code then asks for spawn transforms by slot, and
 * routes pickup results and remaining-time lists to the matching map object by its Index. Those
 * calls rely on Awake having filled mapObjects first, except PackRemainTimeSet, which collects
 * them itself when the array is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class XGroup : MonoBehaviour {
	public GameObject[] blue = null;
	public GameObject[] red = null;

	public GameObject blueObserver = null;
	public GameObject redObserver = null;

	public GameObject[] bluePortal = null;
	public GameObject[] redPortal = null;

	public XOccupation occupation = null;

	public GameObject blueRespawnWall = null;
	public GameObject redRespawnWall = null;

	[HideInInspector]
	public XMapAttribute[] mapObjects = null;

	public static XGroup Instance { get; set; }

	void Awake() 
	{
		Instance = this;

		// blue spawn point
		if( blue != null) {
			for( int i = 0; i < blue.Length ; ++i) {
				if( blue[i] != null && blue[i].GetComponent<XAttrDummy>() == null ) {
					blue[i].gameObject.SetActive(false);
				}
			}
		}
		// red spawn point
		if( red != null ) {
			for( int i = 0; i < red.Length ; ++i) {
				if( red[i] != null && red[i].GetComponent<XAttrDummy>() == null ) {
					red[i].gameObject.SetActive(false);
				}
			}
		}

		// blue portal spawn point
		if( bluePortal != null) {
			for( int i = 0; i < bluePortal.Length ; ++i) {
				bluePortal[i].gameObject.SetActive(false);
			}
		}
		// red portal spawn point
		if( redPortal != null ) {
			for( int i = 0; i < redPortal.Length ; ++i) {
				redPortal[i].gameObject.SetActive(false);
			}
		}

		if (occupation == null)
			occupation = GetComponentInChildren<XOccupation>();

		if( redObserver != null ) {
			redObserver.SetActive(false);
		}
		if( blueObserver != null ) {
			blueObserver.SetActive(false);
		}

		// This call without the include-inactive flag collects only map objects that are active at
		// this point.
		mapObjects = GetComponentsInChildren<XMapAttribute>();

		XAttrNexus[] nexus = GetComponentsInChildren<XAttrNexus>();
		for (int j = 0; j < nexus.Length; ++j )
		{
			nexus[j].gameObject.SetActive(false);
		}
	}

	void Start() {

	}

	void OnDestroy() 
	{
		// Clears Instance only while it still points here, so a newer XGroup that registered in
		// its own Awake is kept.
		if( Instance == this )
			Instance = null;
		blue		= null;
		red			= null;
		bluePortal	= null;
		redPortal	= null;
		mapObjects	= null;

	}

	/// <summary>
	/// Any slot at or past the end falls back to the first point, e.g. with 3 blue points slot 5
	/// returns blue[0].
	/// </summary>
	public Transform GetBlue(int _pos) {
		if( blue.Length <= _pos )
			return blue[0].transform;
		else
			return blue[_pos].transform;
	}
	
	public Transform GetRed(int _pos) {
		if( red.Length <= _pos )
			return red[0].transform;
		else
			return red[_pos].transform;
	}

	/// <summary>
	/// With no portal array, or a slot past its end, the same slot is looked up among the team
	/// spawn points instead, e.g. bluePortal of length 2 and slot 2 gives GetBlue(2).
	/// </summary>
	public Transform GetBluePortal(int _pos) {
		if( bluePortal != null && bluePortal.Length > _pos )
			return bluePortal[_pos].transform;
		else
			return GetBlue(_pos);
	}
	
	public Transform GetRedPortal(int _pos) {
		if( redPortal != null && redPortal.Length > _pos )
			return redPortal[_pos].transform;
		else
			return GetRed(_pos);
	}

	void Update() {
	}

	public void PackUsed( ushort index, XRootEntity usedEntity )
	{
		XMapAttribute mapObj = GetMapObject( index );
		if (mapObj != null)
			mapObj.PackUsed( usedEntity );
	}

	public void PackUseCanceled(ushort index)
	{
		XMapAttribute mapObj = GetMapObject(index);
		if (mapObj != null)
			mapObj.PackUseCanceled();
	}

	public XMapAttribute GetMapObject(ushort index)
	{
		// Linear scan that returns the first object with a matching Index, so if Indexes repeat,
		// later duplicates are never reached; returns null when none match.
		for (int i = 0; i < mapObjects.Length; i++)
		{
			if (mapObjects[i] != null && mapObjects[i].Index == index)
				return mapObjects[i];
		}
		return null;
	}

	public void PackRemainTimeSet(List<TypeDefine.MapObjectInfo> mapObjList)
	{
		int count = mapObjList.Count;

		// Collects inactive children too, since mapObjects is null before Awake and after
		// OnDestroy.
		if (null == mapObjects)
		{
			mapObjects = GetComponentsInChildren<XMapAttribute>(true);
		}

		for (int i = 0; i < count; ++i)
		{
			TypeDefine.MapObjectInfo info = mapObjList[i];

			for (int j = 0; j < mapObjects.Length; ++j)
			{
				// An entry must match on both Index and TYPE, and only the first matching object
				// gets the time because of the break.
				if (mapObjects[j] != null && mapObjects[j].Index == info.m_objectID && mapObjects[j].TYPE == info.m_type)
				{
					mapObjects[j].SetRemainTime(info.m_remainTime);
					break;
				}
			}
		}
	}
}
