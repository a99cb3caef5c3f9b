/*
 * A detail popup opened from a shop slot. BuyItem picks one of four sub-panels by the row's type
 * and hides the rest. It then fills labels from the shop row and the reward or item table, swaps
 * in a fresh card prefab and replays each tween under the popup. Only the card sub-panel has a
 * countdown; Update refreshes it each frame and closes the popup when the reset time passes.
 * OnClickBuy checks the player's gem or gold balance against the price before showing a
 * confirmation with the stored row, so BuyItem must have set a row first.
 */
using UnityEngine;
using System;
using GameDesignData;

//상점 상점
public class XUIShopPopup : MonoBehaviour
{
    /// <summary>
    /// One sub-panel per kind of shop row; every type other than box, gem and gold uses the card
    /// panel.
    /// </summary>
    public XUIShopPopupDetailCard cardDetailPopup;
    public XUIShopPopupDetailBox boxDetailPopup;
    public XUIShopPopupDetailGem gemDetailPopup;
    public XUIShopPopupDetailGold goldDetailPopup;

    /// <summary>
    /// Set by BuyItem and read by OnClickBuy.
    /// </summary>
    private SHOP_Table.Row selectShop;
    /// <summary>
    /// MinValue hides the countdown.
    /// </summary>
    private DateTime shopResetTime;

    void Update()
    {
        UpdateResetTime();
    }

    void UpdateResetTime()
    {
        //NOTE: 리셋 타임 표시는 카드만
        if (false == cardDetailPopup.objParent.activeSelf)
            return;

        // The checks run in order: an inactive card panel does nothing, no reset time hides the
        // timer, and an expired time closes the whole popup.
        if (DateTime.MinValue == shopResetTime)
        {
            cardDetailPopup.objLeftTime.SetActive(false);
            return;
        }

        float spanTime = shopResetTime.ToRemainTime();
        if (0 >= spanTime)
        {
            OnClickClose();
            return;
        }

        cardDetailPopup.objLeftTime.SetActive(true);
        cardDetailPopup.txtLeftTime.text = XUIManager.GetTimeString(spanTime, eTimeType.HHMMSS);
    }

    /// <summary>
    /// A null row is ignored, and the popup keeps its current state.
    /// </summary>
    public void BuyItem(SHOP_Table.Row tblShop, DateTime resetTime)
    {
        if (null == tblShop)
            return;

        // Box rows are described by the reward table, so they are handled before the item lookup,
        // which they don't need.
        if (TypeDefine.DEFINE_SHOP_TYPE.BOX == tblShop.TYPE)
        {
            //보상 테이블
            REWARD_Table.Row rowReward = XTableManager.TableReward.Get((TypeDefine.REWARD_CODE)(int)tblShop.REWARD_CODE, (TypeDefine.SEASONGRADE_CODE)(int)XEntityManager.Instance.GetLastSeasonGrade);
            if (null == rowReward)
                return;

            // All sub-panels are hidden before one is shown, so only one is active. shopResetTime
            // is not touched here; it has no effect while the card panel is hidden.
            gameObject.SetActive(true);
            cardDetailPopup.objParent.SetActive(false);
            boxDetailPopup.objParent.SetActive(false);
            gemDetailPopup.objParent.SetActive(false);
            goldDetailPopup.objParent.SetActive(false);
            selectShop = tblShop;

            boxDetailPopup.objParent.SetActive(true);

            if (null != boxDetailPopup.txtCardName)
                boxDetailPopup.txtCardName.text = rowReward.CODE.ToString();
            if (null != boxDetailPopup.txtCardClass)
                boxDetailPopup.txtCardClass.text = rowReward.TEXT.GetLocalize();
            if (null != boxDetailPopup.iconCardPrice)
                boxDetailPopup.iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
            if (null != boxDetailPopup.txtCardPrice)
                boxDetailPopup.txtCardPrice.text = tblShop.PRICE.ToString();

            var boxTweeners = gameObject.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < boxTweeners.Length; ++i)
            {
                boxTweeners[i].ResetToBeginning();
                boxTweeners[i].PlayForward();
            }
            return;
        }
        // A non-box row without an item row returns before the popup opens.
        ITEM_Table.Row tblItem = XTableManager.GetItemTable(tblShop.ITEM_CODE, tblShop.ITEM_LEVEL);
        if (null == tblItem)
            return;

        gameObject.SetActive(true);
        cardDetailPopup.objParent.SetActive(false);
        boxDetailPopup.objParent.SetActive(false);
        gemDetailPopup.objParent.SetActive(false);
        goldDetailPopup.objParent.SetActive(false);
        // Cleared before the switch, so only the default case gets a countdown.
        shopResetTime = DateTime.MinValue;

        selectShop = tblShop;
        switch (tblShop.TYPE)
        {
            case TypeDefine.DEFINE_SHOP_TYPE.BOX:
                {
                    boxDetailPopup.objParent.SetActive(true);

                    if (null != boxDetailPopup.txtCardName)
                        boxDetailPopup.txtCardName.text = tblItem.NAME;
                    if (null != boxDetailPopup.txtCardClass)
                        boxDetailPopup.txtCardClass.text = tblShop.GRADE.ToString();
                    if (null != boxDetailPopup.iconCardPrice)
                        boxDetailPopup.iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
                    if (null != boxDetailPopup.txtCardPrice)
                        boxDetailPopup.txtCardPrice.text = tblShop.PRICE.ToString();
                }
                break;

            case TypeDefine.DEFINE_SHOP_TYPE.GEM:
                {
                    gemDetailPopup.objParent.SetActive(true);
                    if (null != gemDetailPopup.uiCard)
                    {
                        // The new card is added under the old card's parent, so it takes the old
                        // card's place.
                        Transform parent = gemDetailPopup.uiCard.transform.parent;

                        UnityEngine.Object.Destroy(gemDetailPopup.uiCard.gameObject);
                        gemDetailPopup.uiCard = NGUITools.AddChild(parent.gameObject, tblItem.GetCardPrefab().gameObject).GetComponent<XUICard>();
                        gemDetailPopup.uiCard.gameObject.SetActive(true);
                        gemDetailPopup.uiCard.Init(tblItem, 0, false, tblShop, false);
                    }

                    if (null != gemDetailPopup.txtCardName)
                        gemDetailPopup.txtCardName.text = tblItem.NAME.GetLocalize();
                    if (null != gemDetailPopup.txtGemCount)
                        gemDetailPopup.txtGemCount.text = tblShop.AMCOUNT.ToString();
                    if (null != gemDetailPopup.iconCardPrice)
                        gemDetailPopup.iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
                    if (null != gemDetailPopup.txtCardPrice)
                        gemDetailPopup.txtCardPrice.text = tblShop.PRICE.ToString();
                }
                break;

            case TypeDefine.DEFINE_SHOP_TYPE.GOLD:
                {
                    goldDetailPopup.objParent.SetActive(true);
                    if (null != goldDetailPopup.uiCard)
                    {
                        Transform parent = goldDetailPopup.uiCard.transform.parent;

                        UnityEngine.Object.Destroy(goldDetailPopup.uiCard.gameObject);
                        goldDetailPopup.uiCard = NGUITools.AddChild(parent.gameObject, tblItem.GetCardPrefab().gameObject).GetComponent<XUICard>();
                        goldDetailPopup.uiCard.gameObject.SetActive(true);
                        goldDetailPopup.uiCard.Init(tblItem, 0, false, tblShop, false);
                    }

                    if (null != goldDetailPopup.txtCardName)
                        goldDetailPopup.txtCardName.text = tblItem.NAME.GetLocalize();
                    if (null != goldDetailPopup.txtGoldCount)
                        goldDetailPopup.txtGoldCount.text = tblShop.AMCOUNT.ToString();
                    if (null != goldDetailPopup.iconCardPrice)
                        goldDetailPopup.iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
                    if (null != goldDetailPopup.txtCardPrice)
                        goldDetailPopup.txtCardPrice.text = tblShop.PRICE.ToString();
                }
                break;

            // Every type other than GEM and GOLD lands here and uses the card panel.
            default:
                {
                    cardDetailPopup.objParent.SetActive(true);
                    shopResetTime = resetTime;
                    // Called at once so the timer is right on the first frame. If resetTime has
                    // already passed, this closes the popup, but the fields below are still
                    // filled.
                    UpdateResetTime();

                    if (null != cardDetailPopup.uiCard)
                    {
                        Transform parent = cardDetailPopup.uiCard.transform.parent;

                        UnityEngine.Object.Destroy(cardDetailPopup.uiCard.gameObject);
                        // The card panel uses the middle-size prefab picked by grade, while the
                        // gem and gold panels use the item's own prefab.
                        cardDetailPopup.uiCard = NGUITools.AddChild(parent.gameObject, tblItem.GRADE.GetCardPrefabMiddle().gameObject).GetComponent<XUICard>();
                        cardDetailPopup.uiCard.gameObject.SetActive(true);
                        cardDetailPopup.uiCard.Init(tblItem, 0, false, tblShop, false);
                    }

                    if (null != cardDetailPopup.txtCardName)
                        cardDetailPopup.txtCardName.text = tblItem.NAME.GetLocalize();
                    if (null != cardDetailPopup.txtCardClass)
                        cardDetailPopup.txtCardClass.text = tblItem.TYPE.ToString();
                    if (null != cardDetailPopup.txtCardRate)
                        cardDetailPopup.txtCardRate.text = tblItem.GRADE.GetLocalize(1);
                    if (null != cardDetailPopup.txtCardCount)
                        cardDetailPopup.txtCardCount.text = tblShop.AMCOUNT.ToString();
                    if (null != cardDetailPopup.iconCardPrice)
                        cardDetailPopup.iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
                    if (null != cardDetailPopup.txtCardPrice)
                        cardDetailPopup.txtCardPrice.text = tblShop.PRICE.ToString();
                }
                break;
        }

        // Replaying from the start makes the open animation run on every BuyItem, including when
        // the popup is already open.
        var uiTweeners = gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < uiTweeners.Length; ++i)
        {
            uiTweeners[i].ResetToBeginning();
            uiTweeners[i].PlayForward();
        }
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }

    public void OnClickBuy()
    {
        // Only GEM and GOLD sale types are checked against the balance; for example, a price of
        // 100 with 80 gems shows the not-enough-gem popup, and other sale types go straight to
        // confirmation.
        if (TypeDefine.SHOP_SALE_TYPE.GEM == selectShop.SALE_TYPE &&
            XEntityManager.Instance.Gem < selectShop.PRICE)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_GEM);
            return;
        }
        if (TypeDefine.SHOP_SALE_TYPE.GOLD == selectShop.SALE_TYPE &&
            XEntityManager.Instance.Gold < selectShop.PRICE)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_MONEY);
            return;
        }

        // The purchase itself is not sent here; the confirmation popup receives the row.
        XUIManager.ShowMessagePopup(eMessagePopupType.BUY_SHOP_ITEM, selectShop);
    }

}
