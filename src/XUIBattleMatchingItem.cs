/*
 * Fills one player row on the loading screen from a match entry: profile badge, nickname, clan
 * name, rating, and a tier icon looked up in the season table by rating. The profile and tier
 * icons are optional and skipped when unassigned. The clan label is hidden when the clan ID is
 * zero.
 */
using GameDesignData;
using TypeDefine;
using UnityEngine;

public class XUIBattleMatchingItem : XUIBase
{
    public UITexture iconProfile;

    public UILabel txtNickName;

    public UILabel txtClanName;
    public UITexture iconTier;
    public UILabel txtRatingScore;

    public void SetInfo(TypeDefine.ClientMatchingInfo memberInfo)
    {
        if (iconProfile != null)
        {
            XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, memberInfo.m_profileIcon, iconProfile);
        }

        txtNickName.text = memberInfo.m_summaryInfo.m_nickname;

        txtClanName.gameObject.SetActive(memberInfo.m_clanID != 0);
        txtClanName.text = memberInfo.m_clanName;
        txtRatingScore.text = memberInfo.m_eloScore.ToString();

        if (iconTier != null)
        {
            XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)memberInfo.m_eloScore), iconTier);
        }
    }
}
