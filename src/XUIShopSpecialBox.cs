using UnityEngine;
using System;
using GameDesignData;

/// <summary>
/// Timed special offer in the shop. When it expires, the shop list is requested again.
/// </summary>
public class XUIShopSpecialBox : XUIBase
{
    public UILabel txtResetTime;
    public UILabel txtCardName;
    public UILabel txtCardGrade;
    public UISprite imgCard;
    public UISprite iconCardPrice;
    public UILabel txtCardPrice;
    public UILabel txtCardCount;
    public UILabel txtBuyPrice;

    [NonSerialized]
    public SHOP_Table.Row shopTable;
 
    [NonSerialized]
    public SHOPSPECIAL_Table.Row specialTable;


    public float panelHeight = 470f;


    [NonSerialized]
    public System.DateTime resetTime = System.DateTime.MinValue;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // MinValue means no offer is counting down (none set yet, or expired and awaiting SelectItem).
        if (resetTime.IsMinValue() == true)
            return;

        float remainTime = resetTime.ToRemainTime();
        // On expiry the label is held at zero, input is blocked and the shop list is re-requested.
        // This happens once; SelectItem restarts the countdown with the new expiry.
        if (remainTime <= 0f)
        {
            remainTime = 0f;
            resetTime = System.DateTime.MinValue;

            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_Person_Shop_List();
        }
        txtResetTime.text = XUIManager.GetTimeString(remainTime, eTimeType.HHMMSS);
    }

    public void SelectItem(TypeDefine.ShopProductInfo shopInfo)
    {
        // The lookup always uses the KR regional code. On a failed lookup the fields keep their
        // previous values.
        shopTable = XTableManager.TableShop.Get(shopInfo.m_code, TypeDefine.COUNTRYCODE_REGIONAL_CODE.ASIA);
        if (null == shopTable)
            return;

        specialTable = XTableManager.TableShopSpecial.Get(shopTable.CODE);
        if (null == specialTable)
            return;

        // Setting the expiry starts the countdown in Update.
        resetTime = shopInfo.m_expireTime;

        txtCardName.text = specialTable.CODE.ToString();
        txtCardCount.text = shopTable.AMCOUNT.ToString();
        txtBuyPrice.text = shopTable.PRICE.ToString();
    }


    /// <summary>
    /// Same balance check as the detail popup, but it returns early if no offer was selected.
    /// </summary>
    public void OnClickDetailBuy()
    {
        if (null == shopTable)
            return;

        if (TypeDefine.SHOP_SALE_TYPE.GEM == shopTable.SALE_TYPE &&
            XEntityManager.Instance.Gem < shopTable.PRICE)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_MONEY);
            return;
        }
        if (TypeDefine.SHOP_SALE_TYPE.GOLD == shopTable.SALE_TYPE &&
            XEntityManager.Instance.Gold < shopTable.PRICE)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_GEM);
            return;
        }

        XUIManager.ShowMessagePopup(eMessagePopupType.BUY_SHOP_ITEM, shopTable);
    }
}
