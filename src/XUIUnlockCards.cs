/*
 * Lists season tiers from highest to lowest, each with the cards it unlocks, then scrolls to the
 * player's own tier. Initialize rebuilds the rows on every show. It clears the grid, takes the
 * player's grade from the last profile's elo score, sorts a copy of the season table and
 * instantiates one XUIUnlockTierItem row per tier kept. MoveScroll then springs the panel toward
 * that player's row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XUIUnlockCards : XUIBase
{
	public UIPanel itemPanel;
	public UIScrollView itemList;
	public UIGrid listGrid;
	
	public GameObject item;

	GameDesignData.SEASONGRADE_Table.Row myGrade;
	GameObject myTierPanel;

	public override void SetVisible (bool visible)
	{
		base.SetVisible (visible);
		
		if (visible)
			Initialize();
	}
	
	public void Initialize()
	{
		GameDesignDataExtend.DestroyChildrenSafe(listGrid.transform);

		TypeDefine.ProfileInfo info = XEntityManager.Instance.GetLastProfile;
		myGrade = GameDesignDataExtend.GetSeasonTable((short)info.m_eloScore);

		GameObject obj;
		List<GameDesignData.SEASONGRADE_Table.Row> tableList = new List<GameDesignData.SEASONGRADE_Table.Row>();
		tableList.AddRange(XTableManager.TableSeason.List);
		// Sorts by MIN_SCORE in descending order, so a tier with 2000 comes before one with 1000.
		tableList.Sort((GameDesignData.SEASONGRADE_Table.Row x, GameDesignData.SEASONGRADE_Table.Row y) => { return y.MIN_SCORE.CompareTo(x.MIN_SCORE); });

		for (int i = 0; i < tableList.Count; i++ )
		{
			GameDesignData.SEASONGRADE_Table.Row table = tableList[i];
			// Tiers with no first unlock are skipped. The player's own tier is always kept, which
			// gives MoveScroll its target row.
			if (table != myGrade && table.UNLOCK_1 == (TypeDefine.ITEM_CODE)0)
				continue;

			obj = Instantiate<GameObject>(item);
			obj.transform.parent = listGrid.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.transform.localRotation = Quaternion.identity;

			XUIUnlockTierItem scr = obj.GetComponent<XUIUnlockTierItem>();
			scr.SetInfo(table);

			if (table == myGrade)
				myTierPanel = obj;
		}

		itemList.ResetPosition();
		listGrid.Reposition();

		StartCoroutine (MoveScroll ());
	}

	void Update()
	{
		if (!XUIManager.IsBlockButton && Input.GetKeyUp(KeyCode.Escape))
		{
			OnClickClose();
		}
	}

	IEnumerator MoveScroll()
	{
		// Waits one frame after the Reposition call before reading the row's world position.
		yield return null;

		// Moves the row's panel-local position to the panel origin. On an axis the scroll view
		// cannot move along, the panel keeps its current coordinate.
		Vector3 offset = -itemPanel.cachedTransform.InverseTransformPoint(myTierPanel.transform.position);
		
		if (itemList.canMoveHorizontally == false)
			offset.x = itemPanel.cachedTransform.localPosition.x;
		
		if (itemList.canMoveVertically == false)
			offset.y = itemPanel.cachedTransform.localPosition.y;
		
		SpringPanel.Begin(itemPanel.cachedGameObject, offset, 6.0f);
	}

	public void OnClickClose()
	{
		SetVisible (false);

		// Closing this list also shows the Lobby again.
		XUIManager.Instance.SetVisible (TypeDefine.UI_CODE.Lobby, true);
	}
}
