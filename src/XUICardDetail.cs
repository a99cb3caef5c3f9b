/*
 * Card detail screen. SettingItemInfo shows only the status panel for the item's type and then
 * picks which experience panel to show. UpdateParam reloads the owned copy from the inventory
 * before redrawing. Upgrade checks experience and gold before sending a request, and closing
 * returns to the screen named by the static exitUI.
 */
using UnityEngine;

public class XUICardDetail : XUIBase {

	/// <summary>
	/// This is static and shared by all instances. OnClickClose reads it; returning to Inventory
	/// also refreshes that screen.
	/// </summary>
	public static TypeDefine.UI_CODE exitUI = TypeDefine.UI_CODE.Inventory;

	[HideInInspector]
	public TypeDefine.InventoryItem m_Item;

	private GameDesignData.ITEM_Table.Row m_Table;

    public XUICardDetail_Status weaponStatus;
    public XUICardDetail_Status characterStatus;
    public XUICardDetail_Status gearStatus;
    public XUICardDetail_Exp exp_notUpgrade;
    public XUICardDetail_Exp exp_canUpgrade;
    private bool isEnoughExp;
    
	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
        if(XUISkinViewer.Instance != null)
        {
            // The skin viewer is hidden while this screen is shown and shown again when it is
            // hidden.
            XUISkinViewer.Instance.gameObject.SetActive(!visible);
        }
	}
	

	public void SettingItemInfo(TypeDefine.InventoryItem item) 
	{
		m_Item = item;
		m_Table = item.GetItemTable();
		
		TypeDefine.ITEM_TYPE itemType = m_Table.TYPE;
        
        XUICardDetail_Status targetStatus = null;
        switch(itemType)
        {
            case TypeDefine.ITEM_TYPE.CHARACTER: 
                targetStatus = characterStatus; break;
            case TypeDefine.ITEM_TYPE.WEAPON: 
                targetStatus = weaponStatus; break;
            case TypeDefine.ITEM_TYPE.GEAR: 
                targetStatus = gearStatus; break;
        }

        // An item type outside the three cases leaves targetStatus null, so all three panels are
        // hidden and none is filled.
        weaponStatus.SetVisible(weaponStatus == targetStatus);
        characterStatus.SetVisible(characterStatus == targetStatus);
        gearStatus.SetVisible(gearStatus == targetStatus);
        if(targetStatus != null)
        {
            targetStatus.SettingItemInfo(item);
        }
		
		SetInfoCommon();
	}
	
	public override void UpdateParam()
	{
		base.UpdateParam();
        
        // When the player owns the item, the stored copy is replaced by the inventory entry with
        // the same code, so its current level and experience are shown; otherwise the old copy is
        // redrawn.
        if(XEntityManager.Instance.HasItem(m_Item.m_itemCode))
		{
			m_Item = XEntityManager.Instance.myInfo.m_inventory.Find((TypeDefine.InventoryItem i)=>{
				return i.m_itemCode == m_Item.m_itemCode;
			});
		}
		
		SettingItemInfo(m_Item);
	}
    
	private void SetInfoCommon()
	{
		GameDesignData.ITEMGRADE_Table.Row itemGradeRow = null;
		if(m_Table != null)
		{
			itemGradeRow = XTableManager.TableItemGrade.Get(m_Table.GRADE, m_Table.LEVEL);
		}
		// Both experience panels stay hidden in battle, for items the player does not own, and
		// when no grade row exists for the item's grade and level.
		if(m_Table == null 
		   || itemGradeRow == null 
		   || XSceneManager.CurrentSceneType == eSceneType.Ingame 
		   || !XEntityManager.Instance.HasItem(m_Table.CODE))
		{
			isEnoughExp = false;
			exp_notUpgrade.SetVisible(false);
			exp_canUpgrade.SetVisible(false);
		}
		else
		{
			// Example: 3 experience against a NEED_CARD of 5 shows the not-ready panel, while 5 or
			// more shows the upgrade panel and sets isEnoughExp, which OnClickUpgrade requires.
			if(m_Item.m_exp < itemGradeRow.NEED_CARD)
			{
				isEnoughExp = false;
				exp_notUpgrade.SetVisible(true);
				exp_notUpgrade.SetInfoExp(m_Item);
				exp_canUpgrade.SetVisible(false);
			}
			else
			{
				isEnoughExp = true;
				exp_canUpgrade.SetVisible(true);
				exp_canUpgrade.SetInfoExp(m_Item);
				exp_notUpgrade.SetVisible(false);
			}
		}
	}
    
	public void OnClickEquip()
	{
		XUIInventory inventoryUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
		if(inventoryUI != null)
		{
			SetVisible(false);
			inventoryUI.gameObject.SetActive(true);
			inventoryUI.OnClickEquip();
		}
	}
    
	public void OnClickUpgrade()
	{
		if(!isEnoughExp)
		{
			return;
		}
		// The gold cost is read from the grade row for the owned item's own level.
		GameDesignData.ITEMGRADE_Table.Row itemGradeRow = XTableManager.TableItemGrade.Get(m_Table.GRADE, m_Item.m_level);
		if(itemGradeRow == null)
		{
			return;
		}
		if(XEntityManager.Instance.Gold < itemGradeRow.NEED_GOLD)
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_MONEY);
			return;
		}
		XUIManager.ShowBlockScreen = true;
		BSM_NetClient.Instance.Sender.Send_ItemUpgrade((int)m_Table.CODE);
	}

	public void OnClickSkinView()
	{
		SetVisible(false);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SkinPage, true);
	}

	public void OnClickClose()
	{
		// Returning to the inventory also refreshes it and records it as XUIOption's previous
		// screen; if it cannot be found, this screen stays open.
		if(exitUI == TypeDefine.UI_CODE.Inventory)
		{
			XUIBase targetUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory);
			if(targetUI != null)
			{
				SetVisible(false);
				targetUI.gameObject.SetActive(true);
				targetUI.UpdateParam();
				XUIOption.beforeUi = targetUI;
			}
		}
		else
		{
			SetVisible(false);
			XUIBase targetUI = XUIManager.Instance.GetUIUnit(exitUI);
			if(targetUI != null)
			{
				targetUI.gameObject.SetActive(true);
			}
		}
	}

	public override void OnClickHomeTitle()
	{
		OnClickClose();
	}
}
