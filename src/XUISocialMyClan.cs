/*
 * Holds the Inspector-assigned references for the player's own clan tab: the clan header, tier
 * sprite, score and member labels, and a chat scroll view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class XUISocialMyClan
{
    public GameObject objParent;
    public GameObject tabButton;
    public GameObject tabLabel;

    public UITexture iconClan;
    public UILabel txtClanName;
    public UILabel txtLeaderName;
    public UISprite spriteClanTier;
    public UILabel txtClanScore;
    public UILabel txtClanMember;
    public UILabel txtClanMaxMember;

    public GameObject[] chatItem;
    public UIScrollView chatItemList;

    /// <summary>
    /// This list is runtime-only and never serialized, so it starts empty.
    /// </summary>
    [NonSerialized]
    public List<XUISocialClanChatItem> chatList = new List<XUISocialClanChatItem>();
}
