/*
 * Popup that lists the player's inventory cards of one type per tab, so one can be picked for a
 * clan donation request. Each tab change destroys the old cards and builds new ones from the
 * inventory. Clicking a card stores it as the selection, and the select button sends that card's
 * table row into a donation popup.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;
using GameDesignData;

public class XUISocialClanSelectCard : XUIBase
{
	public GameObject cardDetail;
	public GameObject[] selectTab;
	public UIScrollView itemList;
	public UIGrid listGrid;

	private XUICard selectCard;

	[System.NonSerialized]
	public List<XUICard> cardList = new List<XUICard>();

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if(visible)
		{
			Initialize();
		}
	}

	/// <summary>
	/// Each show starts clean: no selection, details hidden, tab 0, and every child tween restarted
	/// from the beginning.
	/// </summary>
	public void Initialize()
	{
		selectCard = null;
		cardDetail.SetActive(false);
		UpdatePopup(0);
		UITweener[] tweener = gameObject.GetComponentsInChildren<UITweener>();
		for (int i = 0; i < tweener.Length; i++)
		{
			tweener[i].ResetToBeginning();
			tweener[i].PlayForward();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void ClearList()
	{
		for (int i = 0; i < cardList.Count; i++)
		{
			DestroyImmediate(cardList[i].gameObject);
		}
		cardList.Clear();
	}

	/// <summary>
	/// The selection is cleared before the list is rebuilt, because the old cards are destroyed
	/// here.
	/// </summary>
	private void UpdatePopup(int tab)
	{
		selectCard = null;
		cardDetail.SetActive(false);
		ClearList();

		for (int i = 0; i < selectTab.Length; i++)
		{
			selectTab[i].SetActive(i == tab);
		}
		// Tab 0 is characters, 1 gear and 2 weapons; any other index keeps the character default.
		ITEM_TYPE type = ITEM_TYPE.CHARACTER;
		switch (tab)
		{
			case 0: type = ITEM_TYPE.CHARACTER; break;
			case 1: type = ITEM_TYPE.GEAR; break;
			case 2: type = ITEM_TYPE.WEAPON; break;
		}

		// Keeps only inventory items whose item table TYPE equals the chosen type.
		List<InventoryItem> list = XEntityManager.Instance.myInfo.m_inventory.FindAll(i => GameDesignDataExtend.GetItemTable(i).TYPE == type);
		for (int i = 0; i < list.Count; i++)
		{
			// The card prefab is picked by the item's grade, and AddChild is followed by
			// reparenting under the grid.
			GameObject obj = GameDesignDataExtend.GetCardPrefabMiddle(GameDesignDataExtend.GetItemTable(list[i]).GRADE).gameObject;
			XUICard card = NGUITools.AddChild(gameObject, obj).GetComponent<XUICard>();
			card.gameObject.SetActive(true);
			card.transform.parent = listGrid.transform;
			card.Init(list[i], true);
			// Clicking the card routes back to SelectCard.
			card.onClick += SelectCard;
			cardList.Add(card);
		}
		listGrid.Reposition();
		itemList.ResetPosition();
	}
	public void SelectCard(XUICard uiCard)
	{
		if (uiCard == null)
		{
			return;
		}
		
		// A null card is ignored. Otherwise the details panel opens at the clicked card's world
		// position.
		selectCard = uiCard;
		cardDetail.SetActive(true);

		cardDetail.transform.position = uiCard.transform.position;
	}

	public void OnClickClose()
	{
		SetVisible(false);
	}

	public void OnClickSelectTab(GameObject obj)
	{
		for (int i = 0; i < selectTab.Length; i++)
		{
			if (selectTab[i] == obj)
			{
				UpdatePopup(i);
				return;
			}
		}
	}

	public void OnClickInfo()
	{

	}
	public void OnClickSkin()
	{

	}
	public void OnClickSelect()
	{
		// Opens the donation request popup with the selected card's table row and then closes this
		// popup.
		XUIManager.ShowMessagePopup(eMessagePopupType.CLAN_REQUEST_DONATE, selectCard.m_Table);
		SetVisible(false);
	}
}
