/*
 * Shows the player's current season name and tier flag from the latest profile each time the panel
 * is made visible; closing only hides it.
 */
using UnityEngine;

public class XUIResult_level_up : XUIBase {
    public GameObject objTierParent;

    public UILabel label_season_name;

    public override void SetVisible(bool visible) {
        base.SetVisible(visible);
        if (visible == true) {
            InitInformaiton();
        }
    }

    /// <summary>
    /// The season row is looked up by the profile's season id and its DESC becomes the shown name;
    /// the tier flag is drawn only when a parent object is assigned.
    /// </summary>
    void InitInformaiton() {
        TypeDefine.ProfileInfo profileInfo = XEntityManager.Instance.GetLastProfile;

        //시즌 정보 받기
        GameDesignData.SEASONINFO_Table.Row seasonRow = XTableManager.TableSeasonInfo.Get(profileInfo.m_seasonID);
        GameDesignData.SEASONGRADE_Table.Row seasonTableRow = GameDesignDataExtend.GetSeasonTable((short)XEntityManager.Instance.GetLastProfile.m_eloScore);

        //시즌 이름 정보 넣어주기
        label_season_name.text = seasonRow.DESC;

        if (objTierParent != null) XUpdateManager.SetTierFlag(profileInfo.m_eloScore, objTierParent, 30, 60);
    }

    public void OnClickClose() {
        SetVisible(false);
    }
}
