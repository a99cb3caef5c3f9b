/*
 * Fills one row of the replay list from a ReplayInfo and sends that row's actions. SetInfo stores
 * the info, the slot number and whether the row came from local storage, and the action handlers
 * later read those stored values. Buttons depend on ownership and source. Backup shows only on the
 * player's own local rows and is disabled once a server entry has the same time tick. Share shows
 * only on the player's own server rows, and remove shows on any of the player's own rows.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using TypeDefine;

public class XUIPlayerReplayItem : XUIBase
{
//Editer OBJ
    public UILabel label_replayName;
    public UILabel label_time;
    public UILabel label_nickName;
    public UILabel label_result;
    public UILabel label_gameType;
    public UILabel label_addScore;

    public UILabel label_toggle_share;
    public UILabel label_playReplay;

    public UITexture texture_badge;
    public UIButton btn_backup;
    public UIButton btn_remove;
    public UIButton btn_share;
    
    public XUIPresetSimple preset_0;
    public XUIPresetSimple preset_1;

//
    private TypeDefine.ReplayInfo m_Info;
    /// <summary>
    /// This is the per-type number given by the list. It is the label suffix and the byte slot sent
    /// in share and delete requests.
    /// </summary>
    private int m_Slot = 0;
    private bool m_isLocal = false;

//public function
    public void SetInfo(int slotNum, ReplayInfo info, bool isLocal, bool isMine)
    {
        m_Info = info;
        m_Slot = slotNum;
        m_isLocal = isLocal;

        label_replayName.text = (info.m_dataType.ToString() + slotNum.ToString());   
        // m_timeTick is read as UTC ticks and converted to local time for display.
        DateTime info_Time = new DateTime(info.m_timeTick, DateTimeKind.Utc).ToLocalTime();
        // Play time in seconds is split into minutes and seconds, so 125 becomes (2, 5) and then
        // "02:05".
        string gamePlayTime = ToTimerFormat(info.m_gamePlayTime / 60, info.m_gamePlayTime%60);
        label_time.text = info_Time.ToShortDateString() + " " + info_Time.ToShortTimeString();
        // Highlights show only the nickname, while other types add the duration. The nickname and
        // icon come from the currently selected profile, not from the info.
        if(info.m_dataType == REPLAY_DATA_TYPE.HIGHLIGHT)
        {
            label_nickName.text = XUIPlayerProfile.selectProfile.m_nickName;
        }
        else
        {
            label_nickName.text = XUIPlayerProfile.selectProfile.m_nickName + "(" + gamePlayTime + ")";
        }
        label_result.text = info.m_result.ToString();
        label_gameType.text = info.m_type.ToString();
        // A positive score gets a "+" sign: 12 shows as "+12", 0 as "0" and -5 as "-5".
        label_addScore.text = (0 < info.m_eloScore) ? "+" + info.m_eloScore.ToString() : info.m_eloScore.ToString();

        XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, XUIPlayerProfile.selectProfile.m_profileIcon, texture_badge);

        // The preset widgets are filled only when there are at least two presets; otherwise they
        // keep their previous contents.
        if (info.m_presetInfo != null && 2 <= info.m_presetInfo.Count)
        {
            preset_0.SetPresetInfo(info.m_presetInfo[0]);
            preset_1.SetPresetInfo(info.m_presetInfo[1]);
        }

        label_toggle_share.text = ((info.m_share) ? "On" : "Off");
        label_playReplay.text = ((info.m_dataType == REPLAY_DATA_TYPE.REPLAY) ? "PLAY REPLAY" : "PLAY HIGHLIGHT");

        btn_backup.gameObject.SetActive(isLocal && isMine);
        // local log가 서버 list에 있는지 타임으로 체크
        List<ReplayInfo> existLogList = BSM_NetClient.Instance.serverReplayerInfo.FindAll(i =>
        {
            return i.m_timeTick == info.m_timeTick;
        });
        // Any server entry with the same time tick counts as already backed up.
        btn_backup.isEnabled = (existLogList.Count<=0);

        btn_remove.gameObject.SetActive(isMine);
        btn_share.gameObject.SetActive(!isLocal && isMine);
    }
    /// <summary>
    /// Each part is padded to two digits and negative seconds become 0. Minutes above 99 keep all
    /// their digits, so (125, 3) gives "125:03".
    /// </summary>
    private string ToTimerFormat(int min, int sec)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (sec < 0)
        {
            sec = 0;
        }

        if (min < 10)
        {
            sb.Append("0");
        }
        sb.Append(min);

        sb.Append(":");

        if (sec < 10)
        {
            sb.Append("0");
        }
        sb.Append(sec);


        return sb.ToString();
    }
    public void OnClickShare()
    {
        XUIManager.ShowBlockScreen = true;
        // This requests the opposite share state; the slot is sent as a byte.
        BSM_NetClient.Instance.Sender.Send_ChangeReplayShare(!m_Info.m_share, (byte)m_Slot);
    }

    public void OnClickBackup()
    {
        BSM_NetClient.Instance.SaveLocalToServer(m_Info);
    }

    public void OnClickRemove()
    {
        // A local row is removed on the device at once and a panel is refreshed. A server row
        // instead sends a delete request behind a block screen.
        if(m_isLocal == true)
        {
            BSM_NetClient.Instance.RemoveLocalReplay(m_Info);
            XUIBase popup = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.NONE);
            if(popup != null)
            {
                popup.UpdateParam();
            }
        }
        else
        {
            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_DeleteReplay((byte)m_Slot);
        }
    }

    public void OnClickPlayReplay()
    {
        // The lobby flag is set before the client loads the replay from the source given by
        // m_isLocal.
        XUILobby.ReplayOpenOnLobby = true;
        BSM_NetClient.Instance.LoadReplay(m_Info, m_isLocal);
    }
}
