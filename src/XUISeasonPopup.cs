/*
 * Two popups that set a label when they become visible and close on Escape unless buttons are
 * blocked. The opening popup shows the localized description of the season row for the static
 * nextSeasonID. The reward popup shows the previous season's grade text and that season's number.
 * Callers set the static ID before calling SetVisible(true), because Initialize reads it there.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

public class XUISeasonOpenPopup : XUIBase
{
    public static short     nextSeasonID  = 0;

    public UILabel          txtSeasonInfo;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible)
        {
            Initialize();
        }
    }

    void Update()
    {
        if (XUIManager.IsBlockButton == false &&
            Input.GetKeyUp(KeyCode.Escape))
        {
            OnClickClose();
        }
    }

    public void Initialize()
    {
        var seasonGrade = XTableManager.TableSeasonInfo.Get(nextSeasonID);
        if (seasonGrade == null) return;

        txtSeasonInfo.text = seasonGrade.DESC.GetLocalize();

        // The ID is cleared only after a successful lookup; if the row is missing, the ID stays
        // set and the label keeps its old text.
        nextSeasonID = 0;
    }

    public void OnClickClose()
    {
        SetVisible(false);
    }
}

public class XUISeasonRewardPopup : XUIBase
{
    public static short     prevSeasonID  = 0;

    public UILabel          txtSeasonInfo;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible)
        {
            Initialize();
        }
    }

    void Update()
    {
        if (XUIManager.IsBlockButton == false &&
            Input.GetKeyUp(KeyCode.Escape))
        {
            OnClickClose();
        }
    }

    public void Initialize()
    {
        var prevSeasonInfo = XEntityManager.Instance.GetProfile(prevSeasonID);
        // The grade comes from the profile's Elo score for that season, cast to short, and not
        // from the season table entry for the ID.
        var seasonGrade = ((short)prevSeasonInfo.m_eloScore).GetSeasonTable();

        txtSeasonInfo.text = string.Format("{0} COMPETITION SEASON {1}", seasonGrade.GRADE_TEXT.GetLocalize(), prevSeasonID);
    }

    public void OnClickClose()
    {
        // The popup is not hidden here; this only blocks input and sends the season reward
        // request.
        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.Sender.Send_GetSeasonReward();
    }
}
