/*
 * Fills one tier row: a tier flag drawn from MIN_SCORE, then either the cards that tier unlocks or
 * a no-unlock marker. SetInfo clears the grid and passes UNLOCK_1 through UNLOCK_8 to InsertCard.
 * InsertCard adds a locked card when the player lacks the item and a grade-specific card
 * otherwise. Clicking a card hides the unlock list and opens card detail.
 */
using UnityEngine;

public class XUIUnlockTierItem : XUIBase
{
	public GameObject objTierParent;

	public GameObject objUnlock;
	public GameObject objNoUnlock;
	public UIGrid grid;

	public void SetInfo( GameDesignData.SEASONGRADE_Table.Row seasonTable )
	{
		if (seasonTable == null)
			return;
				
		if (objTierParent != null)
			XUpdateManager.SetTierFlag(seasonTable.MIN_SCORE, objTierParent, 42, 0);

		GameDesignDataExtend.DestroyChildrenSafe(grid.transform);
		
		// UNLOCK_1 alone decides which marker shows and whether any of the eight slots is read.
		objUnlock.SetActive(seasonTable.UNLOCK_1 != 0);
		objNoUnlock.SetActive(seasonTable.UNLOCK_1 == 0);

		if (seasonTable.UNLOCK_1 != 0)
		{
			InsertCard(seasonTable.UNLOCK_1);
			InsertCard(seasonTable.UNLOCK_2);
			InsertCard(seasonTable.UNLOCK_3);
			InsertCard(seasonTable.UNLOCK_4);
			InsertCard(seasonTable.UNLOCK_5);
			InsertCard(seasonTable.UNLOCK_6);
			InsertCard(seasonTable.UNLOCK_7);
			InsertCard(seasonTable.UNLOCK_8);
		}

		grid.Reposition();
	}

	void InsertCard(TypeDefine.ITEM_CODE itemCode)
	{
		// Looks up the level-1 row. A slot whose code has no row adds no card.
		GameDesignData.ITEM_Table.Row table = XTableManager.GetItemTable(itemCode, 1);
		if (table == null)
			return;

		GameObject obj = null;
		if (!XEntityManager.Instance.HasItem(itemCode))
		{
			obj = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_LOCK_S).gameObject;
		}
		else
		{
			obj = GameDesignDataExtend.GetCardPrefabMiddle(table.GRADE).gameObject;
		}
		
		XUICard card = NGUITools.AddChild(grid.gameObject, obj).GetComponent<XUICard>();
		card.gameObject.SetActive(true);
		
		card.Init(table, 0, false, false);

		card.onClick += OnClickCard;
	}

	public void OnClickCard(XUICard _card)
	{
		XUICardDetail cardDetail = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CardDetail) as XUICardDetail;
		XUIUnlockCards unlockCards = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.UI_UNLOCK) as XUIUnlockCards;
		// The unlock list is hidden while the detail is open, and exitUI names it as the UI to
		// return to.
		unlockCards.gameObject.SetActive(false);

		TypeDefine.InventoryItem item = XEntityManager.Instance.myInfo.m_inventory.Find( i => i.m_itemCode == _card.m_Table.CODE);

		// An item code of 0 counts as not owned. The entry is then filled in as a level-1 copy of
		// the clicked card with skin 0.
		if (item.m_itemCode == 0)
		{
			item.m_itemCode = _card.m_Table.CODE;
			item.m_level = 1;
			item.m_skinCode = 0;
		}

		cardDetail.m_Item = item;
		XUICardDetail.exitUI = TypeDefine.UI_CODE.UI_UNLOCK;
		cardDetail.SetVisible(true);
	}
}
