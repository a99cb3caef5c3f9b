/*
 * Serializable widget bundles that XUIShopPopup fills, one for each sub-panel (card, box, gem,
 * gold). Each has an objParent root that the popup toggles so one panel shows at a time. The
 * inspector assigns the widgets, and the popup checks most labels for null before writing, so
 * those labels may be left unassigned.
 */
using System;
using UnityEngine;

#region shop popup detail

[Serializable]
public class XUIShopPopupDetailCard
{
    public GameObject   objParent;

    /// <summary>
    /// The only countdown widgets in the popup; UpdateResetTime shows or hides objLeftTime and
    /// writes HH:MM:SS into txtLeftTime.
    /// </summary>
    public GameObject   objLeftTime;
    public UILabel      txtLeftTime;

    /// <summary>
    /// The popup destroys this card and replaces it with a new instance under the same parent
    /// whenever an item row is shown.
    /// </summary>
    public XUICard      uiCard;

    public UILabel      txtCardName;
    public UILabel      txtCardClass;
    public UILabel      txtCardRate;
    public UILabel      txtCardDesc;

    public UILabel      txtCardCount;
    public UISprite     iconCardPrice;
    public UILabel      txtCardPrice;
}

/// <summary>
/// One labeled value row, with an icon, a name and a value.
/// </summary>
[Serializable]
public class XUIShopPopupDetailParam
{
    public GameObject   objParent;
    public UISprite     iconParam;
    public UILabel      txtParam;
    public UILabel      txtValue;
}

[Serializable]
public class XUIShopPopupDetailBox
{
    public GameObject           objParent;
    public XUICard              uiCard;

    public UILabel              txtCardName;
    public UILabel              txtCardClass;
    public UISprite             iconCardPrice;
    public UILabel              txtCardPrice;

    public XUIShopPopupDetailParam[]        detailParam;
}

/// <summary>
/// Gem panel fields; txtGemCount gets the row's amount.
/// </summary>
[Serializable]
public class XUIShopPopupDetailGem
{
    public GameObject   objParent;

    public XUICard  uiCard;

    public UILabel  txtCardName;
    public UILabel  txtGemCount;
    public UISprite iconCardPrice;
    public UILabel  txtCardPrice;
}

/// <summary>
/// Gold panel fields; txtGoldCount gets the row's amount.
/// </summary>
[Serializable]
public class XUIShopPopupDetailGold
{
    public GameObject   objParent;

    public XUICard  uiCard;

    public UILabel  txtCardName;
    public UILabel  txtGoldCount;
    public UISprite iconCardPrice;
    public UILabel  txtCardPrice;
}
#endregion
