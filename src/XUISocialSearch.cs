/*
 * Holds the Inspector-assigned references for a search tab that nests two serializable sub-panels,
 * one for clans and one for players, each with its own root, tab button, input field and scroll
 * list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class XUISocialSearch
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;

    /// <summary>
    /// Unity serializes these nested classes inline, so their fields appear under this one in the
    /// Inspector.
    /// </summary>
    public XUISocialSearchClan searchClan;
    public XUISocialSearchPlayer searchPlayer;
}

[Serializable]
public class XUISocialSearchClan
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;

    public UIInput inputClan;
    public UIPopupList popupLocation;
    public UILabel txtLocation;
    public UIPopupList popupMember;
    public UILabel txtMember;
    public UIPopupList popupLimitTier;
    public UILabel txtLimitTier;

    public GameObject[] objCanPossible;

    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject clanItem;

    /// <summary>
    /// This list uses the same item type as the clan tab's list; it is not serialized and starts
    /// empty.
    /// </summary>
    [NonSerialized]
    public List<XUISocialClanItem> clanList = new List<XUISocialClanItem>();
}

[Serializable]
public class XUISocialSearchPlayer
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;
    public UIInput inputName;

    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject playerItem;

    [NonSerialized]
    public List<XUISocialClanPlayerItem> playerList = new List<XUISocialClanPlayerItem>();
}
