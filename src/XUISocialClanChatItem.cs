/*
 * Fills one row in the clan chat: either a chat message or a card request. Each widget is
 * null-checked, so the same component works on prefabs that carry only some of the widgets. Card
 * rows remember their request so the donate button can pass it to the donate popup.
 */
using TypeDefine;
using UnityEngine;

public class XUISocialClanChatItem : XUIBase
{
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible)
        {
            Initialize();
        }
    }

    public void Initialize()
    {
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 메시지 셋팅
    /// </summary>
    /// <param name="msg"></param>
    public void SetMessage(ClanSyncMessage msg)
    {
        // Only CHAT messages fill the row. Any other type leaves the widgets as they are.
        switch (msg.m_type)
        {
            case CLAN_SYNC_TYPE.CHAT:
                {
                    if(txtNickName != null)
                    {
                        txtNickName.text = msg.m_sender.m_nickname;
                    }

                    if(txtMessage != null)
                    {
                        txtMessage.text = msg.m_message;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Looks up the card's item table row at level 1, and the player's inventory entry for the same
    /// item code.
    /// </summary>
    public void SetMessage(RequestingCardInfo cardInfo, ClanMemberInfo member)
    {
        selectCardInfo = cardInfo;
        GameDesignData.ITEM_Table.Row itemTable = XTableManager.GetItemTable(cardInfo.m_itemCode, 1);

        if(txtNickName != null)
        {
            txtNickName.text = !string.IsNullOrEmpty(member.m_playerInfo.m_nickname) ? member.m_playerInfo.m_nickname : string.Empty;
        }

        if(iconProfile != null)
        {
            XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, member.m_profileIcon, iconProfile);
        }

        InventoryItem item = XEntityManager.Instance.myInfo.m_inventory.Find(x => x.m_itemCode == cardInfo.m_itemCode);
        if(txtMyHave != null)
        {
            // Shows the exp of the player's own copy of the card, found by item code in the
            // inventory.
            txtMyHave.text = item.m_exp.ToString();
        }

        if(txtExp != null)
        {
            txtExp.text = itemTable.CARD_SHARE_EXP.ToString();
        }

        if (gaugeImg != null)
        {
            // The gauge shows the fraction of the request received so far. For example, 3 received
            // of 5 requested gives 0.6.
            gaugeImg.fillAmount = (float)cardInfo.m_receivedCount / (float)cardInfo.m_requestCount;
        }

        if(txtNow != null)
        {
            txtNow.text = cardInfo.m_receivedCount.ToString();
        }

        if(txtMax != null)
        {
            txtMax.text = string.Format("/{0}", cardInfo.m_requestCount.ToString());
        }

        if(itemCard != null)
        {
            itemCard.Init((int)cardInfo.m_itemCode, 1);
        }

        if(btnDonate != null)
        {
            // Donating is offered only on other players' requests, and only when the player's own
            // copy of the card has exp above zero.
            btnDonate.SetActive(cardInfo.m_playerID != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID &&
                                item.m_exp > 0);
        }
    }

    public void OnClickReport()
    {
    }

    public void OnClickDonate()
    {
        // Passes the stored request from SetMessage to the donate popup.
        XUIManager.ShowMessagePopup(eMessagePopupType.CLAN_DONATE_CARD, selectCardInfo);
    }

    public UILabel txtNickName;
    public UILabel txtMessage;

    // Card
    public XUICard itemCard;
    public UITexture iconProfile;
    public UILabel txtMyHave;
    public UILabel txtMyHaveMax;
    public UILabel txtExp;
    public UISprite gaugeImg;
    public UILabel txtNow;
    public UILabel txtMax;
    public GameObject btnDonate;

    RequestingCardInfo selectCardInfo;
}
