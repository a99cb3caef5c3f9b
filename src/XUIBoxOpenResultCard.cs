/*
 * Shows one tile in the box-open result grid. SetInfo stores the reward and rebuilds the card
 * under cardParent. Gems and gold use the full card prefab with a "+count" label. Other items use
 * the grade's middle prefab, bound to the owned inventory item, with an "x count" label, an alarm
 * and a click handler. OnEnable applies the stored reward again, because the grid activates each
 * tile after its reveal delay.
 */
using UnityEngine;

public class XUIBoxOpenResultCard : XUIBase
{
	public GameObject  cardParent;
	public UILabel    txtCardName;
	public UILabel   txtCardCount;

	/// <summary>
	/// This is stored before the table lookup, so OnEnable retries the lookup even when the row is
	/// missing.
	/// </summary>
	private TypeDefine.ItemRewardInfo m_savedItemInfo;
	public GameObject alarmParent = null;
	XUICard_Alarm cardAlarm = null;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if (visible)
		{
		}
	}


	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}


	void OnEnable()
	{
		if (m_savedItemInfo != null)
		{
			// 결과 화면에 등장 연출이 있다보니.
			// Item Info로 다시한번 세팅해준다.
			SetInfo(m_savedItemInfo);
		}
	}

	public void SetInfo(TypeDefine.ItemRewardInfo itemInfo)
	{
		if (itemInfo == null)
		{
			return;
		}

		m_savedItemInfo = itemInfo;

		GameDesignData.ITEM_Table.Row row = XTableManager.GetItemTable(itemInfo.m_code, itemInfo.m_level);
		if (row == null)
		{
			return;
		}

		// Clears the old card first, so repeated SetInfo calls from OnEnable do not stack cards on
		// top of each other.
		GameDesignDataExtend.DestroyChildrenSafe(cardParent.transform);

		// 코인계열이면
		if ((row.TYPE == TypeDefine.ITEM_TYPE.GEM) || (row.TYPE == TypeDefine.ITEM_TYPE.GOLD))
		{
			GameObject go = GameDesignDataExtend.GetCardPrefab(row).gameObject;
			XUICard uiCard = NGUITools.AddChild(cardParent, go).GetComponent<XUICard>();

			uiCard.gameObject.SetActive(true);
			uiCard.Init(itemInfo);

			txtCardName.text = GameDesignDataExtend.GetLocalize(row.NAME);
			txtCardCount.text = string.Format("+{0}", itemInfo.m_count);

		}
		else
		{
			TypeDefine.InventoryItem invItem = XEntityManager.Instance.FindItem(itemInfo.m_code);

			GameObject go = GameDesignDataExtend.GetCardPrefabMiddle(row.GRADE).gameObject;
			XUICard uiCard = NGUITools.AddChild(cardParent, go).GetComponent<XUICard>();

			uiCard.gameObject.SetActive(true);
			uiCard.Init(invItem, false, false);
			// Each call builds a new card, so the handler is attached once per card object.
			uiCard.onClick += OnClickCard;
			uiCard.m_labelName.text = string.Empty; // 카드 이름 숨김

			SetNewUpradeIcon(invItem);

			txtCardName.text = GameDesignDataExtend.GetLocalize(row.NAME);
			txtCardCount.text = "x" + itemInfo.m_count.ToString();
		}
	}

	void SetNewUpradeIcon(TypeDefine.InventoryItem item)
	{
		// Card 아이템일 경우에만, 뉴 표시 갱신
		bool isNew = true;
		// Hides the alarm when the card is neither upgradable nor new. The alarm widget is created
		// on first need and reused after that.
		if (alarmParent == null)
		{
			return;
		}

		GameDesignData.ITEM_Table.Row row = XTableManager.GetItemTable(item.m_itemCode, item.m_level);
		if (row == null)
		{
			return;
		}

		// 업그레이드 가능 표시
		bool isUpgradable = GameDesignDataExtend.IsUpgradable(row, item.m_exp);
		// 신규 카드 표시
		bool isNewCard = GameDesignDataExtend.IsNew(row);
		// 업그레이드, 신규카드 표시 모두 실행되지 않을 경우에는 뉴표시 아예 숨김
		if (isUpgradable == false && isNewCard == false)
		{
			alarmParent.SetActive(false);
			return;
		}

		if (cardAlarm == null)
		{
			XUIBase ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
			if (ui == null)
			{
				ui = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
				ui.SetVisible(false);
			}

			cardAlarm = NGUITools.AddChild(alarmParent, ui.gameObject).GetComponent<XUICard_Alarm>();
			cardAlarm.SetVisible(true);
		}

		cardAlarm.SetUpgradeEnable(isUpgradable);
		// With isNew fixed at true, the new mark appears only on a new card that is not
		// upgradable, so the upgrade mark always wins.
		cardAlarm.SetNewEnable(isUpgradable == false && isNewCard == isNew);
	}

	public void OnClickCard(XUICard card)
	{
		// 상세정보 팝업 - 카드 세트
		if (XUITutorialPopup.nextTutorialIndex < (uint)GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
		{
			// Card clicks do nothing until the tutorial index reaches the tutorial-end global
			// value.
			return;
		}

		TypeDefine.InventoryItem item = XEntityManager.Instance.myInfo.m_inventory.Find(i => i.m_itemCode == m_savedItemInfo.m_code);
		// A code mismatch means this reward is not in the inventory, so no detail popup opens.
		if (item.m_itemCode != m_savedItemInfo.m_code)
		{
			return;
		}

		// Hides the box-open UI and sets exitUI, so the detail popup knows to return to BoxOpen.
		XUIBase ui2 = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.BoxOpen);
		ui2.gameObject.SetActive(false);

		XUICardDetail.exitUI = TypeDefine.UI_CODE.BoxOpen;

		XUICardDetail ui = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CardDetail) as XUICardDetail;
		ui.m_Item = item;
		ui.SetVisible(true);
	}

}
