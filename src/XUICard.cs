/*
 * Fills a card widget from an item table row. Every Init overload funnels into the virtual
 * Init(ITEM_Table.Row, int, bool, bool), which sets the level, name, class icon, experience bar,
 * lock and not-owned overlays, card texture, cost pips and new/upgrade alarm. That Init reads
 * m_Exp but does not set it, so only the itemCode overload and those built on it refresh
 * experience first, and the others keep the previous value. Subscribing to onClick enables the
 * card's colliders, and OnClickCard raises the event.
 */
using UnityEngine;
using System;
using GameDesignData;

/// <summary>
/// UI에 나타나는 카드 오브젝트.
/// </summary>
public class XUICard : XUIBase
{
	public UILabel m_labelName;
	public UILabel m_labelLevel;
	public UILabel m_labelExp;
	public UILabel m_labelExpSlash;
	public UILabel m_labelExpMax;
	public UISprite m_spriteLevel;
	public UISprite m_spriteClass;
	public UISprite m_spriteLevelMax;
	public UITexture textureCard;
	public GameObject expBarObject;
	public GameObject selectEffectObject;
	public GameObject alarmParent;
	public GameObject[] costObjects;

	public UIGrid grid;

	public UILabel m_labelCount;
	public GameObject m_unlock;
    public GameObject m_notfound;
    public UILabel m_labelUnlockTier;

	public Color expMaxColor = Color.gray;
	
	public ITEM_Table.Row m_Table = null;
	[HideInInspector]
	public Int16 m_Level = 0;
	[HideInInspector]
	public Int32 m_Exp = 0;
	[HideInInspector]
	public TypeDefine.ITEM_CODE m_SkinCode = TypeDefine.ITEM_CODE.NONE;

	private XUICard_Alarm cardAlarm = null;

	/// <summary>
	/// 카드 오브젝트를 클릭하면 호출되는 이벤트 핸들러
	/// </summary>
	private event System.Action<XUICard> _onClick = null;
	public event System.Action<XUICard> onClick
	{
        add
		{ 
			// Subscribing turns on every BoxCollider under the card, inactive ones included;
			// unsubscribing leaves them on.
			SetClickEnable(true);
            _onClick += value;
        }
        remove { _onClick -= value; }
	}

	/// <summary>
	/// UI 상에서 선택 됨(magnifier에 나타남)을 표시하는지
	/// </summary>
	public bool Selected
	{
		get
		{
			if (selectEffectObject != null)
				return selectEffectObject.activeSelf;
			else
				return false;
		}
		set
		{
			if (selectEffectObject != null)
				selectEffectObject.SetActive(value);
		}
	}

	public void Init(TypeDefine.PresetSlotItem slotItem, bool isShowExpBar = true, bool NotHaveItemGray = false)
	{
		// Preset slots carry no experience, so 0 is passed.
		Init((int)slotItem.m_itemCode, slotItem.m_level, (int)slotItem.m_skinCode, 0, isShowExpBar, NotHaveItemGray);
	}

	public void Init(TypeDefine.InventoryItem inventoryItem, bool isShowExpBar = true, bool NotHaveItemGray = false)
	{
		Init((int)inventoryItem.m_itemCode, inventoryItem.m_level, (int)inventoryItem.m_skinCode, inventoryItem.m_exp, isShowExpBar, NotHaveItemGray);
	}

	public void Init(int itemCode, Int16 level, int skinCode = 0, int exp = 0, bool isShowExpBar = false, bool NotHaveItemGray = false)
	{
		m_Exp = exp;
		var table = XTableManager.GetItemTable((TypeDefine.ITEM_CODE)itemCode, level);
		Init(table, skinCode, isShowExpBar, NotHaveItemGray);
	}

	public void Init(ITEM_Table.Row table, int skinCode, bool isShowExpBar, SHOP_Table.Row tblShop, bool NotHaveItemGray = false)
	{
		Init(table, skinCode, isShowExpBar, NotHaveItemGray);

		// tblShop is read without a check, so it must not be null; its SHOP_IMAGE, when set, is
		// loaded into the same texture as the card art.
		if (tblShop.SHOP_IMAGE != TypeDefine.RESOURCE_CODE.NONE)
		{
			RESOURCE_Table.Row tblResource = XTableManager.TableResource.Get(tblShop.SHOP_IMAGE);
			if (tblResource != null)
			{
				load_t param = new load_t(this.gameObject, XUpdateManager.SetTexture, tblResource);
				param.Put("texture", textureCard);
				XUpdateManager.Open(param);
			}
		}

		if(m_labelCount != null)
		{
			m_labelCount.text = tblShop.AMCOUNT.ToString();
		}
	}

	public void Init(TypeDefine.ItemRewardInfo item, bool showInfo = true)
	{
		// A reward with no table row leaves the card untouched.
		var table = XTableManager.GetItemTable((TypeDefine.ITEM_CODE)(int)item.m_code, item.m_level);
		if (table == null)
			return;

		Init(table, 0, false);

		if(showInfo == false)
		{
			if (m_labelName != null)
				m_labelName.gameObject.SetActive(false);
			
			if (m_labelCount != null)
				m_labelCount.gameObject.SetActive(false);

			if (alarmParent != null)
				alarmParent.SetActive(false);
		}
	}

	public virtual void Init(ITEM_Table.Row table, int skinCode, bool isShowExpBar, bool NotHaveItemGray = false)
	{
		m_Table = table;
		// The skin code is stored before the null check, so a missing table still clears m_Table
		// and records the skin while leaving the widgets as they were.
		m_SkinCode = (TypeDefine.ITEM_CODE)skinCode;

		if (m_Table == null)
			return;

		m_Level = m_Table.LEVEL;

		// 레벨이 없는 캐릭터는 레벨 표시를 비움
		if (m_labelLevel != null)
		{
			m_labelLevel.text = m_Level.ToLevelString();
			// The level label is shown only alongside the experience bar.
			m_labelLevel.cachedGameObject.SetActive(isShowExpBar);
		}

		// 카드 이름 표시
		if (m_labelName != null)
		{
			m_labelName.text = m_Table.NAME.GetLocalize();
		}

		// 클래스 아이콘 표시
		if (m_spriteClass != null)
		{
			m_spriteClass.spriteName = m_Table.CLASS.GetClassIconName();
		}
		
		// 캐릭터 경험치바 표시 (경험치바가 따로 있으면 최대치에서도 경험치바를 표시함)
		if (expBarObject != null)
		{
			if (isShowExpBar == true)
			{
				ITEMGRADE_Table.Row item = XTableManager.TableItemGrade.Get(m_Table.GRADE, m_Level);
				if (item != null)
				{
					int nowExp = m_Exp;
					int needExp = item.NEED_CARD;

					SetExpText(nowExp, needExp);

					// With NEED_CARD 10, m_Exp 4 fills the bar to 0.4, while 10 or more swaps to
					// the max-level sprite.
					if (needExp <= nowExp)
					{
						m_spriteLevel.cachedGameObject.SetActive(false);
						m_spriteLevelMax.cachedGameObject.SetActive(true);
					}
					else
					{
						m_spriteLevel.cachedGameObject.SetActive(true);
						m_spriteLevel.fillAmount = (float)nowExp / (float)needExp;
						m_spriteLevelMax.cachedGameObject.SetActive(false);
					}
				}
				else
				{
					// With no grade row, m_labelExp and m_spriteLevel are used unchecked, so they
					// must be assigned whenever expBarObject is.
					m_labelExp.text = String.Empty;
					if (m_labelExpSlash != null)
						m_labelExpSlash.cachedGameObject.SetActive(false);

					if (m_labelExpMax != null)
						m_labelExpMax.text = String.Empty;
					
					m_spriteLevel.fillAmount = 0f;
				}

				expBarObject.gameObject.SetActive(true);
			}
			else
			{
				expBarObject.gameObject.SetActive(false);
			}
		}

		// 카드 이미지 표시
		if (textureCard != null)
		{
			textureCard.mainTexture = null;
            // The card stays transparent until the texture arrives; the pooled callback sets alpha
            // 1 only when a resource comes back.
            textureCard.alpha = 0;
            SEASONGRADE_Table.Row unlockGradeTable = null;

			if (NotHaveItemGray)
			{
				short serverScore = XEntityManager.Instance.GetLastSeasonGrade.GetSeasonScore();
				var unlockTable = m_Table.CODE.GetUnlockGrade();
				// With an unlock MIN_SCORE of 1200 and a last-season score of 1100, the card shows
				// the lock overlay with that grade's tier text.
				if (unlockTable.MIN_SCORE > serverScore)
				{
					unlockGradeTable = unlockTable;
				}
			}

			if (m_unlock != null)
			{
				if (unlockGradeTable != null)
				{
					m_unlock.SetActive(true);
					m_labelUnlockTier.text = unlockGradeTable.GRADE_TEXT.GetLocalize();
				}
				else
				{
					m_unlock.SetActive(false);
				}

				if (m_notfound != null)
				{
					// The not-found overlay appears only in gray mode for cards that are not
					// locked, and it is updated only when m_unlock is assigned.
					m_notfound.SetActive(NotHaveItemGray && !m_unlock.activeSelf);
				}
			}

			RESOURCE_Table.Row tblResource = XTableManager.TableResource.Get(m_Table.CARD);
			if (tblResource != null)
			{
				// ActionData인 연습모드에서만 풀링을 사용하도록 합니다.
				if (XActionManager.ActionData != null)
				{
					XActionManager.ActionData.GetPoolingResource(tblResource, (res) =>
					{
						textureCard.mainTexture = (Texture)res;
						textureCard.alpha = res == null ? 0 : 1;
					});
				}
				else
				{
					load_t param = new load_t(this.gameObject, XUpdateManager.SetTexture, tblResource);
					param.Put("texture", textureCard);
					XUpdateManager.Open(param);
				}
			}

		}

		//코스트 표시
		if (costObjects != null)
		{
			for (int i = 0; i < costObjects.Length; ++i)
			{
				if (costObjects[i] == null)
					continue;
				
				// With COST 3 and five cost objects, the first three are active and the rest are
				// hidden; the grid then repositions them.
				costObjects[i].SetActive(i < m_Table.COST);
			}

			if (grid != null)
				grid.repositionNow = true;
		}

		// 카드 선택 UI(박스) 표시 여부는 카드 UI를 가진 객체에게 맡김.
		Selected = false;

		//신규 카드 및 업그레이드 선택 표시
		SetNewUpradeIcon();
	}

	/// <summary>
	/// 신규 카드 및 업그레이드 가능 카드인 경우 Icon 표시를 위한 함수.
	/// </summary>
	public virtual void SetNewUpradeIcon()
	{
		const bool bShowIcon = true;
		if (alarmParent == null)
			return;
		
		// Alarms appear only while the SkinPage UI is visible; elsewhere the parent is hidden.
		if(!XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.SkinPage))
		{
			alarmParent.SetActive(false);
			return;
		}

		var upgradable = m_Table.IsUpgradable(m_Exp);
		var isNew = m_Table.IsNew();

		if (upgradable == false && isNew == false)
		{
			alarmParent.SetActive(false);
			return;
		}

		// The alarm instance is created once and reused; when no CARD_ALARM unit exists yet, one
		// is generated and hidden to serve as the prefab.
		if (alarmParent != null && cardAlarm == null)
		{
			var prefab = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
			if (prefab == null)
			{
				prefab = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
				prefab.SetVisible(false);
			}
			cardAlarm = alarmParent.AddChild(prefab.gameObject).GetComponent<XUICard_Alarm>();
			cardAlarm.SetVisible(true);
		}

		if (upgradable)
		{
			cardAlarm.SetUpgradeEnable(true);
			cardAlarm.SetNewEnable(false);
		}
		else
		{
			cardAlarm.SetUpgradeEnable(false);
			// bShowIcon is always true, so this shows the new badge exactly when isNew holds.
			cardAlarm.SetNewEnable(isNew == bShowIcon);
		}

		if(isNew)
		{
			XEntityManager.Instance.DeleteNewItem((int)m_Table.CODE);
		}
	}


	public virtual void OnClickCard()
	{
		if (_onClick != null)
		{
			_onClick(this);
		}
	}

	public void SetClickEnable(bool bEnable)
	{
		var arrCollider = this.GetComponentsInChildren<BoxCollider>(true);
		for(int i=0; i<arrCollider.Length; ++i)
		{
			arrCollider[i].enabled = bEnable;
		}
	}

	public virtual void ClearInformation()
	{
		if (m_labelName != null)
			m_labelName.text = string.Empty;

		if (m_labelLevel != null)
			m_labelLevel.text = string.Empty;

		if (m_spriteClass != null)
			m_spriteClass.spriteName = string.Empty;

		if (textureCard != null)
		{
			textureCard.mainTexture = null;
			textureCard.alpha = 0;
		}

		if (expBarObject != null)
		{
			m_labelExp.text = string.Empty;
			// Like the grade-less branch of Init, this needs m_labelExp and m_spriteLevel whenever
			// expBarObject is assigned.
			m_spriteLevel.fillAmount = 0;
			expBarObject.SetActive(false);
		}

		if (m_labelCount != null)
			m_labelCount.text = string.Empty;
	}

	public void SetExpText(int nowExp, int MaxExp)
	{
		if (m_labelExp == null)
			return;

		// For 4 and 10 this gives 4[RRGGBB]/10 with expMaxColor in hex, an NGUI colour tag that
		// tints the text after it.
		m_labelExp.text = string.Format("{0}[{1}]/{2}", nowExp, UnityEngine.ColorUtility.ToHtmlStringRGB(expMaxColor), MaxExp);
	}

	public void OnDestroy()
	{
		m_Table = null;

		if (textureCard != null)
		{
			textureCard.mainTexture = null;
		}
	}
}
