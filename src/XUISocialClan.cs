/*
 * Holds the Inspector-assigned references for a clan tab: the clan header labels and icon, a sort
 * popup, and a scroll list that is built from a template item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class XUISocialClan
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;
    public UIPopupList popupSort;
    public GameObject[] objClanParent;

    public UITexture iconClan;
    public UILabel txtClanName;
    public UILabel txtLeaderName;
    public UILabel txtClanMember;
    public UILabel txtClanMaxMember;

    public UILabel txtClanType;
    public UILabel txtClanLocation;
    public UILabel txtClanReqScore;

    public UILabel txtClanDesc;

    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject item;

    /// <summary>
    /// This list is marked NonSerialized, so it is never saved and starts empty each time the
    /// object is constructed.
    /// </summary>
    [NonSerialized]
    public List<XUISocialClanItem> clanList = new List<XUISocialClanItem>();
}
