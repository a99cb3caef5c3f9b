/*
 * A shop screen laid out as one vertical scroll list. Special boxes from the server product list
 * come first. Five sections follow (cards, skins, boxes, gems, gold), stacked by their panelHeight
 * values, and a help panel sits last. Card, skin and special sections come from the static
 * productList; box, gem and gold sections come from enabled rows of the shop table. Each frame the
 * tab highlight follows the section markers as the list scrolls, and a countdown to refreshTime
 * asks the server for a new product list when it ends. Clicking a slot opens the shared detail
 * popup through BuyItem.
 */
using System.Collections.Generic;
using TypeDefine;
using UnityEngine;

/// <summary>
/// Widgets for the card section. Serializable, so the inspector assigns them inside XUIShop.
/// </summary>
[System.Serializable]
public class XUICardShop
{
    /// <summary>
    /// When the section is the current tab, objTabSelect and objTitle[0] are shown; otherwise
    /// objTabHide and objTitle[1] are. UpdateShopTab indexes objTitle[0] and [1] for every section,
    /// so each objTitle array needs at least two entries.
    /// </summary>
    public GameObject objTabSelect;
    public GameObject objTabHide;
    public GameObject dummyPos;

    public GameObject objParent;
    public GameObject[] objTitle;

    /// <summary>
    /// Shows the countdown to XUIShop.refreshTime; it is reset to zeros on every rebuild.
    /// </summary>
    public UILabel txtResetTime;

    public XUIShopCard[] cardSlot;

    [System.NonSerialized]
    public System.DateTime resetTime;

    /// <summary>
    /// The vertical space this section takes in the scroll layout; UpdateSpecialBox subtracts it to
    /// place the next section. A value set in the inspector replaces this default.
    /// </summary>
    public float panelHeight = 888f;
}

/// <summary>
/// Widgets for the skin section, laid out directly below the card section.
/// </summary>
[System.Serializable]
public class XUICardSkin
{
    public GameObject objTabSelect;
    public GameObject objTabHide;
    public GameObject dummyPos;

    public GameObject objParent;
    public GameObject[] objTitle;

    public XUIShopCard[] skinSlot;

    [System.NonSerialized]
    public System.DateTime resetTime;

    public float panelHeight = 472f;
}

/// <summary>
/// Widgets for the box section; its slots are filled from the shop table and not from productList.
/// </summary>
[System.Serializable]
public class XUICardBox
{
    public GameObject objTabSelect;
    public GameObject objTabHide;
    public GameObject dummyPos;

    public GameObject objParent;
    public GameObject[] objTitle;

    public XUIShopCard[] cardBoxSlot;

    public float panelHeight = 472f;
}

/// <summary>
/// Widgets for the gem section, filled from enabled GEM rows of the shop table.
/// </summary>
[System.Serializable]
public class XUICardGem
{
    public GameObject objTabSelect;
    public GameObject objTabHide;
    public GameObject dummyPos;

    public GameObject objParent;
    public GameObject[] objTitle;

    public XUIShopCard[] cardGemSlot;

    public float panelHeight = 888f;
}

/// <summary>
/// Widgets for the gold section, the last section before the help panel.
/// </summary>
[System.Serializable]
public class XUICardGold
{
    public GameObject objTabSelect;
    public GameObject objTabHide;
    public GameObject dummyPos;

    public GameObject objParent;
    public GameObject[] objTitle;

    public XUIShopCard[] cardGoldSlot;

    public float panelHeight = 472f;
}

public class XUIShop : XUIBase
{
    /// <summary>
    /// MinValue means no countdown is running; Update stops early and leaves the reset label alone.
    /// </summary>
    public static System.DateTime refreshTime = System.DateTime.MinValue;

    /// <summary>
    /// The tab to scroll to on the next Initialize. MoveSelectTab sets it back to Card, so a
    /// requested tab is used only once.
    /// </summary>
    public static eShopTab moveTab = eShopTab.Card;

    static List<TypeDefine.ShopProductInfo> _productList;
    /// <summary>
    /// Created on first read, so readers never get null; assigning null only makes the next read
    /// return a new empty list.
    /// </summary>
    public static List<TypeDefine.ShopProductInfo> productList
    {
        get
        {
            if (_productList == null)
            {
                _productList = new List<TypeDefine.ShopProductInfo>();
            }

            return _productList;
        }
        set
        {
            _productList = value;
        }
    }

    public XUICardShop cardShop;
    public XUICardSkin cardSkin;
    public XUICardBox cardBox;
    public XUICardGem cardGem;
    public XUICardGold cardGold;

    public GameObject helpPanel;

    public UIPanel itemPanel;
    public UIScrollView itemList;

    public GameObject panelLT;
    public GameObject panelRB;

    public UIScrollView tabItemList;

    public GameObject objSpecialBox;

    public XUIShopPopup detailPopup;

    /// <summary>
    /// Index of the highlighted section, 0 to 4 in layout order: card, skin, box, gem, gold.
    /// </summary>
    private int selectTab;
    private int prevSelectTab;

    /// <summary>
    /// Special box objects spawned by the last UpdateSpecialBox; each rebuild destroys them and
    /// spawns new ones.
    /// </summary>
    private List<XUIShopSpecialBox> listSpecialBox = new List<XUIShopSpecialBox>();

    public override void SetVisible(bool visible)
    {
        if (visible)
        {
            // Every other UI is hidden before the base call, so the shop is not hidden with them;
            // the top info bar then follows the shop's visibility.
            XUIManager.Instance.HideAllUI();
        }

        base.SetVisible(visible);
        if (visible)
        {
            // The detail popup is closed before rebuilding, so it can't show a row from an old
            // list.
            CloseDetailInfo();
            Initialize();
        }

        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.TopMyInfo, visible);
    }

    public void Initialize()
    {
        // The layout is rebuilt before MoveSelectTab, which computes the scroll target from the
        // new section positions.
        UpdatePopup();
        MoveSelectTab(moveTab);
    }

    /// <summary>
    /// Pass false to keep the current scroll position, for example when refreshing after a
    /// purchase.
    /// </summary>
    public void UpdatePopup(bool bResetScroll = true)
    {
        // Special boxes go first because UpdateSpecialBox also places every section below them.
        UpdateSpecialBox();
        UpdateCard();
        UpdateSkin();
        UpdateBox();
        UpdateGem();
        UpdateGold();

        if (bResetScroll)
        {
            itemList.ResetPosition();
        }
    }

    void Start()
    {
    }

    void Update()
    {
        UpdateShopTab();

        // Any drag of the list closes an open detail popup.
        if (itemList.isDragging)
        {
            CloseDetailInfo();
        }

        if (refreshTime.IsMinValue())
        {
            return;
        }

        // When the time runs out, refreshTime returns to MinValue, so the list request is sent
        // once and the screen stays blocked until a reply arrives.
        float   remainTime = refreshTime.ToRemainTime();
        if (remainTime <= 0.0f)
        {
            remainTime  = 0.0f;
            refreshTime = System.DateTime.MinValue;

            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_Person_Shop_List();
        }

        // On the frame the countdown expires, the label shows zero.
        cardShop.txtResetTime.text  = XUIManager.GetTimeString(remainTime);
    }

    private void CloseDetailInfo()
    {
        detailPopup.gameObject.SetActive(false);
    }

    public void BuyItem(GameDesignData.SHOP_Table.Row tblShop, System.DateTime resetTime)
    {
        detailPopup.BuyItem(tblShop, resetTime);
    }

    private void ClearSpecial()
    {
        for (int i = 0; i < listSpecialBox.Count; i++)
        {
            DestroyImmediate(listSpecialBox[i].gameObject);
        }

        listSpecialBox.Clear();
    }

    private void UpdateSpecialBox()
    {
        // Positions run downward from -69. For example, two special boxes of height 300 put the
        // card section at -669. With the default heights, skin then sits at -1557, box at -2029,
        // gem at -2501, gold at -3389 and help at -3861.
        float   verticalOffset = -69.0f;
        ClearSpecial();

        for (int i = 0; i < productList.Count; i++)
        {
            // Shop rows are always looked up with the ASIA regional code.
            GameDesignData.SHOP_Table.Row tblShop = XTableManager.TableShop.Get(productList[i].m_code, COUNTRYCODE_REGIONAL_CODE.ASIA);
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.SPECIAL)
            {
                continue;
            }

            // A product needs both a SPECIAL shop row and a special table row; otherwise it is
            // skipped and takes no space.
            GameDesignData.SHOPSPECIAL_Table.Row tblSpecial = XTableManager.TableShopSpecial.Get(tblShop.CODE);
            if (tblSpecial == null)
            {
                continue;
            }

            GameObject objBox = GameObject.Instantiate(objSpecialBox) as GameObject;

            XUIShopSpecialBox scriptBox = objBox.GetComponent<XUIShopSpecialBox>();
            scriptBox.SelectItem(productList[i]);

            listSpecialBox.Add(scriptBox);

            // Boxes are parented to the scroll view's first child so they scroll with the rest of
            // the content.
            objBox.transform.parent = itemList.transform.GetChild(0);

            // Special boxes sit at x 913, while the sections below them use x -356.
            objBox.transform.localPosition  = new UnityEngine.Vector3(913.0f, verticalOffset, 0.0f);
            objBox.transform.localScale     = UnityEngine.Vector3.one;

            verticalOffset  -=  scriptBox.panelHeight;
        }

        cardShop.objParent.transform.localPosition  = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
        verticalOffset      -=  cardShop.panelHeight;

        cardSkin.objParent.transform.localPosition  = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
        verticalOffset      -=  cardSkin.panelHeight;

        cardBox.objParent.transform.localPosition = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
        verticalOffset -= cardBox.panelHeight;

        cardGem.objParent.transform.localPosition   = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
        verticalOffset      -=  cardGem.panelHeight;

        cardGold.objParent.transform.localPosition  = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
        verticalOffset      -=  cardGold.panelHeight;

        helpPanel.transform.localPosition   = new UnityEngine.Vector3(-356.0f, verticalOffset, 0.0f);
    }


    private void ClearCard()
    {
        // Only the countdown label is reset here; the slots are cleared by the loop after they are
        // filled.
        cardShop.txtResetTime.text  = "00:00:00";
    }

    /// <summary>
    /// Fills card slots in productList order with ITEM rows, then clears the slots that are left.
    /// For example, with 3 slots and 5 ITEM products only the first 3 are shown; with 2 products
    /// the third slot is cleared.
    /// </summary>
    private void UpdateCard()
    {
        ClearCard();
        int index = 0;

        for (int i = 0; i < productList.Count; ++i)
        {
            GameDesignData.SHOP_Table.Row tblShop = XTableManager.TableShop.Get(productList[i].m_code, COUNTRYCODE_REGIONAL_CODE.ASIA);
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.ITEM)
            {
                continue;
            }

            if (cardShop.cardSlot.Length <= index)
            {
                break;
            }

            var cardslot = cardShop.cardSlot[index++];
            cardslot.SetCardItem(productList[i], tblShop);
        }

        for (int clearIndex = index; clearIndex < cardShop.cardSlot.Length; clearIndex++)
        {
            cardShop.cardSlot[clearIndex].ClearCard();
        }
    }

    private void ClearSkin()
    {
        for (int i = 0; i < cardSkin.skinSlot.Length; i++)
        {
            XUIShopCard card = cardSkin.skinSlot[i];
            card.ClearCard();
        }
    }

    private void UpdateSkin()
    {
        // Every slot is cleared up front, so the trailing loop clears the unfilled slots a second
        // time.
        ClearSkin();
        int index = 0;

        for (int i = 0; i < productList.Count; ++i)
        {
            GameDesignData.SHOP_Table.Row tblShop = XTableManager.TableShop.Get(productList[i].m_code, COUNTRYCODE_REGIONAL_CODE.ASIA);
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.SKIN)
            {
                continue;
            }

            if (cardSkin.skinSlot.Length <= index)
            {
                break;
            }

            var skinslot = cardSkin.skinSlot[index++];
            skinslot.SetCardItem(productList[i], tblShop);
        }

        for (int clearIndex = index; clearIndex < cardSkin.skinSlot.Length; clearIndex++)
        {
            cardSkin.skinSlot[clearIndex].ClearCard();
        }
    }

    private void ClearBox()
    {
        for (int i = 0; i < cardBox.cardBoxSlot.Length; i++)
        {
            XUIShopCard card = cardBox.cardBoxSlot[i];
            card.ClearCard();
        }
    }

    /// <summary>
    /// Boxes come from the shop table and not from productList, so only rows with ITEM_ENABLE equal
    /// to 1 appear.
    /// </summary>
    private void UpdateBox()
    {
        ClearBox();
        int index = 0;

        for (int i = 0; i < XTableManager.TableShop.List.Count; ++i)
        {
            var tblShop = XTableManager.TableShop.List[i];
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.BOX || tblShop.ITEM_ENABLE != 1)
            {
                continue;
            }

            if (cardBox.cardBoxSlot.Length <= index)
            {
                break;
            }

            var boxslot = cardBox.cardBoxSlot[index++];
            // An empty ShopProductInfo is passed, so these slots see a default buy count.
            boxslot.SetCardItem(new TypeDefine.ShopProductInfo(), tblShop);
        }

        for (int clearIndex = index; clearIndex < cardBox.cardBoxSlot.Length; clearIndex++)
        {
            cardBox.cardBoxSlot[clearIndex].ClearCard();
        }
    }

    private void ClearGem()
    {
        for (int i = 0; i < cardGem.cardGemSlot.Length; i++)
        {
            XUIShopCard card = cardGem.cardGemSlot[i];
            card.ClearCard();
        }
    }

    /// <summary>
    /// Same fill rule as UpdateBox, for enabled GEM rows in table order.
    /// </summary>
    private void UpdateGem()
    {
        ClearGem();
        int index = 0;

        for (int i = 0; i < XTableManager.TableShop.List.Count; ++i)
        {
            var tblShop = XTableManager.TableShop.List[i];
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.GEM ||
                tblShop.ITEM_ENABLE != 1)
            {
                continue;
            }

            if (cardGem.cardGemSlot.Length <= index)
            {
                break;
            }

            var gemslot = cardGem.cardGemSlot[index++];
            gemslot.SetCardItem(new TypeDefine.ShopProductInfo(), tblShop);
        }

        for (int clearIndex = index; clearIndex < cardGem.cardGemSlot.Length; clearIndex++)
        {
            cardGem.cardGemSlot[clearIndex].ClearCard();
        }
    }

    private void ClearGold()
    {
        for (int i = 0; i < cardGold.cardGoldSlot.Length; i++)
        {
            XUIShopCard card = cardGold.cardGoldSlot[i];
            card.ClearCard();
        }
    }

    /// <summary>
    /// Same fill rule as UpdateBox, for enabled GOLD rows in table order.
    /// </summary>
    private void UpdateGold()
    {
        ClearGold();
        int index = 0;

        for (int i = 0; i < XTableManager.TableShop.List.Count; ++i)
        {
            var tblShop = XTableManager.TableShop.List[i];
            if (tblShop == null || tblShop.TYPE != DEFINE_SHOP_TYPE.GOLD ||
                tblShop.ITEM_ENABLE != 1)
            {
                continue;
            }

            if (cardGold.cardGoldSlot.Length <= index)
            {
                break;
            }

            var goldslot = cardGold.cardGoldSlot[index++];
            goldslot.SetCardItem(new TypeDefine.ShopProductInfo(), tblShop);
        }

        for (int clearIndex = index; clearIndex < cardGold.cardGoldSlot.Length; clearIndex++)
        {
            cardGold.cardGoldSlot[clearIndex].ClearCard();
        }
    }

    public void OnClickClose()
    {
        // The first close only hides an open detail popup; the next close hides the shop and shows
        // the lobby.
        if (detailPopup.gameObject.activeSelf)
        {
            detailPopup.gameObject.SetActive(false);
            return;
        }

        SetVisible(false);
        XUIManager.Instance.SetVisible(UI_CODE.Lobby, true);
    }
	
	public override void OnClickHomeTitle() 
    {
        OnClickClose();
    }

    public void OnClickHelpPage()
    {
    }

    private void UpdateShopTab()
    {
        // The previous index is kept so tweens and strip scrolling run only on the frame the tab
        // changes.
        prevSelectTab = selectTab;

        // Markers are checked in layout order, and the first whose world y is below 0 picks the
        // tab; when none of the first four is, gold is chosen.
        if (cardShop.dummyPos.transform.position.y < 0.0f)
        {
            selectTab   = 0;
        }
        else if (cardSkin.dummyPos.transform.position.y < 0.0f)
        {
            selectTab   = 1;
        }
        else if (cardBox.dummyPos.transform.position.y < 0.0f)
        {
            selectTab   = 2;
        }
        else if (cardGem.dummyPos.transform.position.y < 0.0f)
        {
            selectTab = 3;
        }
        else
        {
            selectTab   = 4;
        }

        cardShop.objTabSelect.SetActive(selectTab == 0);
        cardShop.objTabHide.SetActive(selectTab != 0);

        cardShop.objTitle[0].SetActive(selectTab == 0);
        cardShop.objTitle[1].SetActive(selectTab != 0);

        cardSkin.objTabSelect.SetActive(selectTab == 1);
        cardSkin.objTabHide.SetActive(selectTab != 1);

        cardSkin.objTitle[0].SetActive(selectTab == 1);
        cardSkin.objTitle[1].SetActive(selectTab != 1);

        cardBox.objTabSelect.SetActive(selectTab == 2);
        cardBox.objTabHide.SetActive(selectTab != 2);

        cardBox.objTitle[0].SetActive(selectTab == 2);
        cardBox.objTitle[1].SetActive(selectTab != 2);

        cardGem.objTabSelect.SetActive(selectTab == 3);
        cardGem.objTabHide.SetActive(selectTab != 3);

        cardGem.objTitle[0].SetActive(selectTab == 3);
        cardGem.objTitle[1].SetActive(selectTab != 3);

        cardGold.objTabSelect.SetActive(selectTab == 4);
        cardGold.objTabHide.SetActive(selectTab != 4);

        cardGold.objTitle[0].SetActive(selectTab == 4);
        cardGold.objTitle[1].SetActive(selectTab != 4);

        // On a change, the tab strip scrolls to keep the new tab in view. Card always goes to the
        // start. Skin goes to the start only when the strip's y is above 134. Gem goes to the end
        // only when it is below 70. Gold always goes to the end.
        if (prevSelectTab != selectTab)
        {
            GameObject  objAnimStart = null;
            switch (selectTab)
            {
                case 0:
                    tabItemList.SetDragAmount(0, 0, false);
                    objAnimStart = cardShop.objTabSelect;
                    break;
                case 1:
                    if (tabItemList.transform.localPosition.y > 134.0f)
                    {
                        tabItemList.SetDragAmount(0, 0, false);
                    }
                    objAnimStart = cardSkin.objTabSelect;
                    break;
                case 2:
                    objAnimStart = cardBox.objTabSelect;
                    break;
                case 3:
                    {
                        if (tabItemList.transform.localPosition.y < 70.0f)
                        {
                            tabItemList.SetDragAmount(0, 1, false);
                        }
                        objAnimStart = cardGem.objTabSelect;
                    }
                    break;
                case 4:
                    {
                        tabItemList.SetDragAmount(0, 1, false);
                        objAnimStart = cardGold.objTabSelect;
                    }
                    break;
            }
            // Only the newly selected tab's tweens are replayed.
            if (objAnimStart != null)
            {
                UITweener[] eTweeners = objAnimStart.GetComponentsInChildren<UITweener>();
                for (int i = 0; i < eTweeners.Length; ++i)
                {
                    eTweeners[i].ResetToBeginning();
                    eTweeners[i].PlayForward();
                }
            }
        }
    }

    public void MoveSelectTab(eShopTab selectTab)
    {
        // The static request is consumed before moving, so the next Initialize defaults to the
        // card tab.
        XUIShop.moveTab = eShopTab.Card;
        switch (selectTab)
        {
            case eShopTab.Card:
                OnClickTab(cardShop.objTabSelect);
                break;
            case eShopTab.Skin:
                OnClickTab(cardSkin.objTabSelect);
                break;
            case eShopTab.Box:
                OnClickTab(cardBox.objTabSelect);
                break;
            case eShopTab.Gem:
                OnClickTab(cardGem.objTabSelect);
                break;
            case eShopTab.Gold:
                OnClickTab(cardGold.objTabSelect);
                break;
        }
    }

    /// <summary>
    /// Scrolls the item panel so the clicked section's title lands near the top of the view; an
    /// object that matches no tab does nothing.
    /// </summary>
    public void OnClickTab(GameObject obj)
    {
        GameObject  targetPos   = null;
        if (cardShop.objTabSelect == obj)
        {
            targetPos   = cardShop.objTitle[0];
        }
        else if (cardSkin.objTabSelect == obj)
        {
            targetPos   = cardSkin.objTitle[0];
        }
        else if (cardBox.objTabSelect == obj)
        {
            targetPos   = cardBox.objTitle[0];
        }
        else if (cardGem.objTabSelect == obj)
        {
            targetPos   = cardGem.objTitle[0];
        }
        else if (cardGold.objTabSelect == obj)
        {
            targetPos   = cardGold.objTitle[0];
        }

        if (targetPos != null)
        {
            // The title's position in the panel's local space is negated, so the spring moves the
            // title to the panel origin.
            UnityEngine.Vector3     offsetVec   = -itemPanel.cachedTransform.InverseTransformPoint(targetPos.transform.position);

            // An axis the scroll view can't move keeps the panel's current position.
            if (!itemList.canMoveHorizontally)
            {
                offsetVec.x = itemPanel.cachedTransform.localPosition.x;
            }

            if (!itemList.canMoveVertically)
            {
                offsetVec.y = itemPanel.cachedTransform.localPosition.y;
            }

            // Adding half the view height minus 75 puts the title 75 units below the top edge. For
            // example, a view height of 1000 adds 425.
            offsetVec.y += itemPanel.GetViewSize().y * 0.5f - 75.0f;
            SpringPanel.Begin(itemPanel.cachedGameObject, offsetVec, 6.0f);
        }
    }
}
