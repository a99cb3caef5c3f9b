/*
 * Shows a player's replay list in a scrolling grid, filled either from a server-supplied list or
 * from this device's local replays. Open stores the viewed player in static fields, checks whether
 * that player is the signed-in one, shows the matching buttons, and then builds the first tab.
 * OnClickTab destroys all existing rows and rebuilds them by cloning one template row that is
 * created once per panel. UpdateParam refreshes the auto-save label and rebuilds the current tab,
 * so callers can redraw the list after the data changes. Because the player, list and tab are
 * static, the parameterless Open reopens the last view.
 */
using System.Collections.Generic;
using UnityEngine;
using TypeDefine;

public class XUIPlayerReplay : XUIBase
{
//static 
	static long m_userID = 0;
	static List<ReplayInfo> m_serverReplayList = null;
    /// <summary>
    /// The last selected tab, kept across panel instances; UpdateParam rebuilds this tab.
    /// </summary>
    static REPLAY_DATA_TYPE nowTab = REPLAY_DATA_TYPE.REPLAY;

 	bool isMyUser = false;

//Editer OBJ
    public UIButton btn_Replay;
	public UIButton btn_HighLight;
	public UIButton btn_BackUp;
	public UIButton btn_otherPlayList;
	
	public UIButton btn_save_toggle;
    public UILabel label_save_toggle;
    
    public UIScrollView scrollview;
    public UIGrid grid;
    /// <summary>
    /// This is a hidden template row, created under this panel on the first Open and cloned for
    /// each row. It stays null until then, and UpdateParam checks for that before rebuilding.
    /// </summary>
    GameObject itemPrefab = null;
    List<XUIPlayerReplayItem> itemList = new List<XUIPlayerReplayItem>();

//public Function
	public void Open()
    {
        Open(XUIPlayerReplay.m_userID, m_serverReplayList);
    }

    public void Open(long userID, List<ReplayInfo> replayList)
    {
        // Opening a different player starts again from the replay tab.
        if(XUIPlayerReplay.m_userID != userID)
        {
            nowTab = REPLAY_DATA_TYPE.REPLAY;
        }
        XUIPlayerReplay.m_userID = userID;
        // This compares the viewed ID with the signed-in player's ID. The result decides which
        // buttons show and which source the rows come from.
        isMyUser = (m_userID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
        m_serverReplayList = replayList;
        if(itemPrefab == null)
        {
            itemPrefab = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.PlayerReplayItem, this.transform).gameObject;
            // The template is kept inactive so it never shows as a row; each clone is turned on
            // with SetVisible(true).
            itemPrefab.gameObject.SetActive(false);
        }

        btn_save_toggle.gameObject.SetActive(isMyUser);
        btn_Replay.gameObject.SetActive(isMyUser);
        btn_HighLight.gameObject.SetActive(isMyUser);
        btn_BackUp.gameObject.SetActive(isMyUser);
        btn_otherPlayList.gameObject.SetActive(!isMyUser);

        OnClickTab(REPLAY_DATA_TYPE.REPLAY);
    }

    public void OnClickTapReplay()
    {
        OnClickTab(REPLAY_DATA_TYPE.REPLAY);
    }

    public void OnClickTapHighlight()
    {
        OnClickTab(REPLAY_DATA_TYPE.HIGHLIGHT);
    }

    public void OnClickTapBackUp()
    {
        OnClickTab(REPLAY_DATA_TYPE.NONE);
    }

    void OnClickTab(REPLAY_DATA_TYPE tab)
    {
        nowTab = tab;
        
        // The current tab's button is disabled so it reads as selected, and the other two are
        // enabled.
        btn_Replay.isEnabled = (tab != REPLAY_DATA_TYPE.REPLAY);
        btn_HighLight.isEnabled = (tab != REPLAY_DATA_TYPE.HIGHLIGHT);
        btn_BackUp.isEnabled = (tab != REPLAY_DATA_TYPE.NONE);

         //리스트 정리
        int i = 0;
        // DestroyImmediate removes the old rows now, so grid.Reposition at the end lays out only
        // the new ones.
        for(i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        // make replay slot
        int myRePlayNum = 0;    //슬롯 순서가 아니기 때문에 따로 해 줌
        int myHighLightNum = 0;
        // When viewing another player, or on the NONE (backup) tab, the whole server list is shown
        // unfiltered as non-local rows. Otherwise the local replays are filtered by the current
        // tab.
        if (isMyUser == false || tab == REPLAY_DATA_TYPE.NONE)
        {
            if(m_serverReplayList != null)
            {
                for(i = 0; i < m_serverReplayList.Count; i++)
                {
                    XUIPlayerReplayItem item = NGUITools.AddChild(grid.gameObject, itemPrefab).GetComponent<XUIPlayerReplayItem>();
                    item.SetVisible(true);

                    // Each type keeps its own counter, and any type other than REPLAY uses the
                    // second one. For example, types [REPLAY, HIGHLIGHT, REPLAY] are numbered 0,
                    // 0, 1.
                    int num = (m_serverReplayList[i].m_dataType == REPLAY_DATA_TYPE.REPLAY) ? (myRePlayNum++) : (myHighLightNum++);
                    item.SetInfo(num, m_serverReplayList[i], false, isMyUser);
                    itemList.Add(item);
                }
            }
        }
        else
        {
            for(i = 0; i < BSM_NetClient.Instance.localReplayInfo.Count; i++)
            {
                // Local entries of other types are skipped, but they still do not advance either
                // counter.
                if(BSM_NetClient.Instance.localReplayInfo[i].m_dataType != nowTab)
                {
                    continue;
                }
                XUIPlayerReplayItem item = NGUITools.AddChild(grid.gameObject, itemPrefab).GetComponent<XUIPlayerReplayItem>();
                item.SetVisible(true);
                
                int num = (BSM_NetClient.Instance.localReplayInfo[i].m_dataType == REPLAY_DATA_TYPE.REPLAY) ? (myRePlayNum++) : (myHighLightNum++);
                item.SetInfo(num, BSM_NetClient.Instance.localReplayInfo[i],true, isMyUser);

                itemList.Add(item);
            }
        }

        grid.Reposition();
    }

	// Replay Share
	public void OnClickSaveToggle()
    {
        XUIManager.ShowBlockScreen = true;
        // This sends the opposite of the current auto-save flag. The label changes only on a later
        // UpdateParam.
        BSM_NetClient.Instance.Sender.Send_ChangeReplayAutoSave(!BSM_NetClient.Instance.IsReplayAutoSave);
    }

    public override void UpdateParam()
    {
        base.UpdateParam();
        label_save_toggle.text = ((BSM_NetClient.Instance.IsReplayAutoSave) ? "On" : "Off");

        // The rebuild happens only after Open has set the list and created the template.
        if(XUIPlayerReplay.m_serverReplayList != null && itemPrefab != null)
        {
            OnClickTab(XUIPlayerReplay.nowTab);
        }
    }

    public void OnClickClose()
    {
        this.SetVisible(false);
        // The profile is flagged to refresh before it is shown again.
        XUIPlayerProfile.updatePopup = true;
        XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
    }

}
