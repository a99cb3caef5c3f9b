/*
 * Shows one skin card together with its ownership state. The first Init creates a child XUICard
 * under cardHanger and reuses it afterwards. Each Init finds the item in the inventory, treats it
 * as owned only while the server says time remains, and shows either the remaining time or the
 * shop price. Update rechecks every frame and flips to the unowned, priced view once time runs
 * out. Buy and change clicks are forwarded to the SkinPage UI.
 */
using UnityEngine;
using GameDesignData;
using System;

public class XUICard_Skin : XUIBase
{
	// Hanger for card.
	public GameObject cardHanger;

	[HideInInspector]
	public XUICard m_Card;

	public UILabel lable_CardName;
	public UILabel label_remainTime;
	public UILabel label_price_value;
	public UISprite sprite_price_type;

	public GameObject object_Equiped;
	public GameObject object_HaveItem;
	public GameObject object_NotHaveItem;

	private DateTime expireTime;
	private bool isHaveItem;

	private int inventoryIndex = -1;

	/// <summary>
	/// 카드 오브젝트를 클릭하면 호출되는 이벤트 핸들러
	/// </summary>
	public event System.Action<XUICard_Skin> onClick = null;

	public void Init(TypeDefine.InventoryItem item)
	{
		// Table에서 카드 정보를 가져옴.
		var table = XTableManager.GetItemTable((TypeDefine.ITEM_CODE)(int)item.m_itemCode, item.m_level);

		Init(table, item.m_level, (int)item.m_skinCode, item.m_exp, true, item.m_expriy);
	}

	public void Init(ITEM_Table.Row table, short level, int skinCode, int exp, bool isShowExpBar, DateTime _expireTime)
	{
		if (m_Card == null)
		{
			m_Card = NGUITools.AddChild(cardHanger, XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.Card).gameObject).GetComponent<XUICard>();
			m_Card.SetVisible(true);
		}
		m_Card.Init((int)table.CODE, level, skinCode, exp, isShowExpBar);

		// The name label shows the item code's enum name, not localised text.
		lable_CardName.text = table.CODE.ToString();

		inventoryIndex = XEntityManager.Instance.myInfo.m_inventory.FindIndex((i) =>
		{
			return (TypeDefine.ITEM_CODE)(int)i.m_itemCode == table.CODE;
		});

		expireTime = _expireTime;
		// Ownership needs both an inventory entry with this code (index -1 means none) and
		// remaining time before expireTime.
		isHaveItem = 0 <= inventoryIndex && BSM_NetClient.Instance.IsEnoughRemainTime(expireTime) == true;
		if (isHaveItem == false)
		{
			label_remainTime.text = string.Empty;

			var tblShop = XTableManager.TableShop.List.Find((i) =>
			{
				return i.ITEM_CODE == table.CODE;
			});
			if(tblShop!=null)
			{
				label_price_value.text = tblShop.FINAL_PRICE().ToString();
			}
		}
		else
		{
			UpdateRemainTime();
		}

		if (object_Equiped != null)
		{
			var invenItem = XEntityManager.Instance.myInfo.m_inventory.Find((i) =>
			{
				return (TypeDefine.ITEM_CODE)(int)i.m_itemCode == table.SKIN_ITEM;
			});
			// The equipped mark shows when the inventory entry for the table's SKIN_ITEM has this
			// card's code as its skin.
			object_Equiped.SetActive((TypeDefine.ITEM_CODE)(int)invenItem.m_skinCode == table.CODE);
		}

		UpdateHaveItem();
	}

	public void OnClickCard()
	{
		if (onClick != null)
		{
			onClick.Invoke(this);
		}
	}

	public void OnClickBuySkin()
	{
		XUISkinPage skinPage = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SkinPage) as XUISkinPage;
		if (skinPage != null)
		{
			skinPage.OnClickBuySkin();
		}
	}

	// skincode change
	public void OnClickChangeSkin()
	{
		// Changing skin is ignored once the skin has expired.
		if (BSM_NetClient.Instance.IsEnoughRemainTime(expireTime) == false)
			return;

		XUISkinPage skinPage = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SkinPage) as XUISkinPage;
		if (skinPage != null)
		{
			skinPage.OnClickChangeSkin();
		}
	}

	void Update()
	{
		UpdateRemainTime();
	}

	void UpdateRemainTime()
	{
		if (isHaveItem == false)
			return;

		bool isEnoughTime = BSM_NetClient.Instance.IsEnoughRemainTime(expireTime);
		if (isEnoughTime == false)
		{
			// This flip happens once: afterwards isHaveItem stays false and the early return stops
			// further checks.
			isHaveItem = false;

			var tblShop= XTableManager.TableShop.List.Find((i) =>
			{
				return i.ITEM_CODE == m_Card.m_Table.CODE;
			});

			if(tblShop!=null)
			{
				label_price_value.text = tblShop.FINAL_PRICE().ToString();
			}
		}
		else
		{
			label_remainTime.text = RemainTimeText();
		}

		UpdateHaveItem();
	}

	string RemainTimeText()
	{
		if (BSM_NetClient.Instance.IsEnoughRemainTime(expireTime) == false)
			return string.Empty;

		string value = string.Empty;

		TimeSpan remainTime = expireTime - BSM_NetClient.Instance.ServerTime;
		// 50 hours left shows "2일 남음" (whole days), while 5 h 3 m 9 s shows 05:03:09.
		if (24 < remainTime.TotalHours)
		{
			value = string.Format("{0}일 남음", remainTime.Days);
		}
		else
		{
			value = string.Format("{0:D2}:{1:D2}:{2:D2}", remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
		}

		return value;            
	}
 
	void UpdateHaveItem()
	{
		// Exactly one of the owned and unowned views is active.
		object_HaveItem.SetActive(isHaveItem);
		object_NotHaveItem.SetActive(!isHaveItem);
	}
}
