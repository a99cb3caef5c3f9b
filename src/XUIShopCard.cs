/*
 * One shop slot. ClearCard blanks each assigned widget, hides the card and the purchase markers
 * and shows the lock. SetCardItem fills the slot from a shop row, using the reward table for BOX
 * rows and the item table for others, replaces the card visual with a new prefab instance and
 * marks a sold-out slot by comparing the buy count with BUY_LIMIT. A click on a filled slot that
 * isn't sold out passes its row and the shop refresh time to the shop screen's detail popup.
 */
using System;
using GameDesignData;
using TypeDefine;
using UnityEngine;

public class XUIShopCard : MonoBehaviour
{
    public XUICard uiCard;
    public UITexture iconCard;
    public UILabel txtCardName;
    public UILabel txtCardGrade;

    public UILabel txtCardCount;
    public GameObject objCardCount;

    public UISprite iconCardPrice;
    public UILabel txtCardPrice;

    public GameObject[] objPurchased;

    public GameObject objLock;

    /// <summary>
    /// Null means the slot is empty, and OnClickCard ignores clicks.
    /// </summary>
    [NonSerialized]
    public SHOP_Table.Row selectShop;

    public void ClearCard()
    {
        selectShop = null;

        if (uiCard != null)
        {
            uiCard.gameObject.SetActive(false);
        }

        if (txtCardName)
        {
            txtCardName.text = string.Empty;
        }

        if (txtCardGrade)
        {
            txtCardGrade.text = string.Empty;
        }

        if (txtCardCount)
        {
            txtCardCount.text = string.Empty;
        }

        if (objCardCount)
        {
            objCardCount.SetActive(false);
        }

        if (iconCardPrice)
        {
            iconCardPrice.spriteName = string.Empty;
        }

        if (txtCardPrice)
        {
            txtCardPrice.text = string.Empty;
        }

        for (int i = 0; i < objPurchased.Length; i++)
        {
            objPurchased[i].SetActive(false);
        }

        if (objLock != null)
        {
            // The lock is shown only on an empty slot; both fill paths hide it.
            objLock.SetActive(true);
        }
    }

    public void SetCardItem(TypeDefine.ShopProductInfo product, SHOP_Table.Row tblShop)
    {
        if (tblShop == null)
        {
            ClearCard();
            return;
        }

        if (tblShop.TYPE == DEFINE_SHOP_TYPE.BOX)
        {
            // The slot looks up the box reward at BRONZE grade, while the detail popup uses the
            // player's last season grade.
            REWARD_Table.Row rewardTbl = XTableManager.TableReward.Get(tblShop.REWARD_CODE, SEASONGRADE_CODE.BRONZE);
            if (rewardTbl == null)
            {
                ClearCard();
                return;
            }

            // The box path leaves the card visual, the count and the purchase markers as they were
            // before.
            selectShop = tblShop;

            if (txtCardName)
            {
                txtCardName.text = rewardTbl.CODE.ToString();
            }

            if (txtCardGrade != null)
            {
                txtCardGrade.text = rewardTbl.TEXT.GetLocalize();
            }

            if (iconCardPrice)
            {
                iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
            }

            if (txtCardPrice)
            {
                txtCardPrice.text = tblShop.PRICE.ToString();
            }

            if (objLock)
            {
                objLock.SetActive(false);
            }

            return;
        }

        ITEM_Table.Row itemTbl = XTableManager.GetItemTable(tblShop.ITEM_CODE, tblShop.ITEM_LEVEL);
        if (itemTbl == null)
        {
            ClearCard();
            return;
        }

        selectShop = tblShop;

        if (uiCard != null)
        {
            // The card is replaced only when one is assigned; a slot with no uiCard never shows a
            // card visual.
            Destroy(uiCard.gameObject);

            GameObject cardObj = GameDesignDataExtend.GetCardPrefab(itemTbl).gameObject;

            uiCard = NGUITools.AddChild(gameObject, cardObj).GetComponent<XUICard>();
            uiCard.gameObject.SetActive(true);
            uiCard.Init(itemTbl, 0, false, tblShop, false);
        }

        if (txtCardName)
        {
            txtCardName.text = itemTbl.NAME.GetLocalize();
        }

        if (txtCardGrade != null)
        {
            txtCardGrade.text = itemTbl.GRADE.GetLocalize((short)SEASONGRADE_CODE.BRONZE);
        }

        if (iconCardPrice)
        {
            iconCardPrice.spriteName = XUIManager.GetPriceSprite((int)tblShop.SALE_TYPE);
        }

        if (txtCardPrice)
        {
            txtCardPrice.text = tblShop.PRICE.ToString();
        }

        if (txtCardCount)
        {
            if (objCardCount)
            {
                objCardCount.SetActive(true);
            }

            if (txtCardCount)
            {
                txtCardCount.text = tblShop.AMCOUNT.ToString();
            }
        }

        // The two markers are used as sold out ([0]) and available ([1]). For example, BUY_LIMIT 3
        // with a buy count of 3 shows [0] only, and a BUY_LIMIT of 0 always shows [1].
        if (objPurchased.Length == 2)
        {
            if (tblShop.BUY_LIMIT > 0)
            {
                objPurchased[0].SetActive(product.m_buyCount >= tblShop.BUY_LIMIT);
                objPurchased[1].SetActive(!objPurchased[0].activeSelf);
            }
            else
            {
                objPurchased[0].SetActive(false);
                objPurchased[1].SetActive(true);
            }
        }

        if (objLock)
        {
            objLock.SetActive(false);
        }
    }

    public void OnClickCard()
    {
        // A click does nothing on an empty slot or when the first marker shows sold out.
        if (selectShop == null || (objPurchased.Length > 0 && objPurchased[0].activeSelf))
        {
            return;
        }

        XUIShop eShop = (XUIShop)XUIManager.Instance.GetUIUnit(UI_CODE.Shop);
        // The static refreshTime is passed, so the popup's countdown matches the shop's reset
        // label.
        eShop.BuyItem(selectShop, XUIShop.refreshTime);
    }
}
