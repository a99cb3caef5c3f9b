/*
 * Holds the Inspector-assigned references for a friend tab with two scrolling lists, one for
 * received entries and one for current friends, each with count labels, a grid and a template
 * item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class XUISocialFriend
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;

    public UILabel txtRecvCount;
    public UILabel txtRecvMaxCount;
    public UIScrollView recvItemList;
    public UIGrid recvListGrid;
    public GameObject recvItem;

    public UIPopupList popupSort;
    public UILabel txtFriendCount;
    public UILabel txtFriendMaxCount;
    public UIScrollView friendItemList;
    public UIGrid friendListGrid;
    public GameObject friendItem;

    /// <summary>
    /// Both runtime lists are kept out of serialization, start empty and use the same item type.
    /// </summary>
    [NonSerialized]
    public List<XUISocialClanFriendItem> recvFriendList = new List<XUISocialClanFriendItem>();

    [NonSerialized]
    public List<XUISocialClanFriendItem> myFriendList = new List<XUISocialClanFriendItem>();
}
