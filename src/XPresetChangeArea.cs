/*
 * A trigger area for the owning team that raises the static IsMyEntityOnArea flag while the local
 * player's hero stands in it. It deactivates itself after the hero leaves. Start removes it in
 * single mode, in tutorial, for the other team, or when the map's preset option is off.
 */
using UnityEngine;
using System.Collections.Generic;

public class XPresetChangeArea : MonoBehaviour {
	public static XPresetChangeArea Instance;

	public TypeDefine.TEAM OWNER_TEAM = TypeDefine.TEAM.BLUE;

	public static bool IsMyEntityOnArea = false;

	private List<Collider> ignoreList = new List<Collider>();

	void Start()
	{
		// Destroy is deferred to the end of the frame, so the checks below still run after an
		// earlier Destroy; Instance may be set and then cleared again in OnDestroy.
		if (XTableManager.Instance == null)
			return;

		if( BSM_NetClient.Instance == null || BSM_NetClient.Instance.SingleMode
		   || BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TUTORIAL )
		{
			Destroy( gameObject );
			if( BSM_NetClient.Instance == null )
				return;
		}

		if( BSM_NetClient.Instance.myTeam != OWNER_TEAM )
		{
			Destroy( gameObject);
		}
		else
		{
			Instance = this;
		}

		GameDesignData.MAP_Table.Row mapTable = XTableManager.TableMap.Get(XMain.Instance.mapKey);
		if (mapTable == null || mapTable.PRESET_USE == TypeDefine.MAP_PRESET_USE.OFF)
		{
			Destroy(gameObject);
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		// Colliders found not to be the local hero are cached here, so later events skip
		// GetComponent for them.
		if (ignoreList.Contains (col))
			return;

		XEntity entity = col.GetComponent<XEntity>();
		if (entity != null && entity.myHero)
		{
			IsMyEntityOnArea = true;
		}
		else
		{
			ignoreList.Add (col);
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (ignoreList.Contains (col))
			return;

		XEntity entity = col.GetComponent<XEntity>();
		if (entity != null && entity.myHero)
		{
			IsMyEntityOnArea = false;
			// The area turns off after the hero leaves once.
			gameObject.SetActive(false);
		}
		else
		{
			ignoreList.Add (col);
		}
	}

	void OnDestroy() 
	{
		// Only an area of the local team, or one with no network client, resets the shared flag,
		// so destroying the other team's copy leaves it as it is.
		if(  BSM_NetClient.Instance == null || BSM_NetClient.Instance.myTeam == OWNER_TEAM )
			IsMyEntityOnArea = false;
		if ( Instance == this )
			Instance = null;
	}
}
