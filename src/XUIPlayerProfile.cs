/*
 * Fills the player profile screen's NGUI widgets from the profile packet held in the static
 * selectProfile. Showing the screen runs Initialize, which calls UpdateProfile with -1 so the
 * newest season is picked. UpdateProfile then takes one of two branches: season 0 fills a
 * game-mode popup, and any other season fills a season popup, the tier flag and the season's
 * remaining time. UpdateModeData then writes the stat labels, bars and card slots. The tab and
 * popup handlers call UpdateProfile or UpdateModeData again, using the seasonList and modeList
 * maps that UpdateProfile builds, keyed by the popup labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XUIPlayerProfile : XUIBase {
    public GameObject btnIcon;
    public UITexture iconUser;
    public UILabel txtName;
    public GameObject[] objClanInfo;
    public UITexture iconClan;
    public UILabel txtClanName;
    public UILabel txtClanPosition;
    public GameObject[] btnClan;
    public UILabel txtLevel;
    public UILabel txtExp;
    public UISprite gaugeExp;
    public UILabel txtMaxCost;
    public GameObject objTierParent;
    public UILabel txtSeasonName;
    public UILabel txtSeasonRemainTime;
    public GameObject[] objFriend;
    public GameObject[] objSelectTab;
    public GameObject[] objTabButton;
    public UIPopupList popupSeason;
    public UILabel txtSeason;
    public UILabel txtWinCount;
    public UILabel txtWinPrecent;
    public UISprite imgWinPercent;
    public UILabel txtKillCount;
    public UILabel txtKillPrecent;
    public UISprite imgKillPercent;
    public UILabel txtDamageCount;
    public UILabel txtDamagePrecent;
    public UISprite imgDamagePercent;
    public UILabel txtSupportCount;
    public UILabel txtSupportPrecent;
    public UISprite imgSupportPercent;
    public GameObject[] cardParent;
    public GameObject[] cardNoRecord;
    public XUICard[] uiCardList;
    public UILabel[] uiCardLevel;
    public UIScrollView itemList;
    public GameObject popupRate;
    public GameObject[] popupRateDesc;
    public UILabel txtPopupWinCount;
    public UILabel txtPopupWinPrecent;
    public UISprite imgPopupWinPercent;
    public UILabel txtPopupKillCount;
    public UILabel txtPopupKillPrecent;
    public UISprite imgPopupKillPercent;
    public UILabel txtPopupSupportCount;
    public UILabel txtPopupSupportPrecent;
    public UISprite imgPopupSupportPercent;
    /// <summary>
    /// Maps each season's DESC text, as shown in popupSeason, to its table row. It is rebuilt in
    /// the competitive branch of UpdateProfile, and OnChangeSession uses it to turn the selected
    /// label back into a season ID.
    /// </summary>
    Dictionary<string, GameDesignData.SEASONINFO_Table.Row> seasonList = new Dictionary<string, GameDesignData.SEASONINFO_Table.Row>();
    /// <summary>
    /// Maps each localized mode name to its mode and is rebuilt in the quick-battle branch.
    /// OnChangeSession indexes it directly, so the popup value must be one of these keys or the
    /// lookup throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, TypeDefine.DEFINE_GAME_MODE> modeList = new Dictionary<string, TypeDefine.DEFINE_GAME_MODE>();
    /// <summary>
    /// The season currently displayed, where 0 is quick battle. Update uses it to redraw the same
    /// season.
    /// </summary>
    short selectSeason;
    /// <summary>
    /// Remembers the last positive season shown, so OnClickCompetitive can return to it after the
    /// quick-battle tab. It stays 0 until a competitive season has been displayed.
    /// </summary>
    short selectCompetitiveSeason;

    /// <summary>
    /// Shared by every handler here. A zero m_targetPlayer means there is no profile to draw, and
    /// UpdateProfile returns early.
    /// </summary>
    public static CGS_Packet.PKT_GS_C_GET_PROFILE selectProfile;
    /// <summary>
    /// While true, the next Update frame redraws the profile. UpdateProfile clears it, so each
    /// request causes one redraw.
    /// </summary>
    public static bool updatePopup = false;
    /// <summary>
    /// Initialize resets this to Lobby each time the screen is shown, so only a value assigned
    /// after showing changes where OnClickClose returns.
    /// </summary>
    public static TypeDefine.UI_CODE exitUI = TypeDefine.UI_CODE.Lobby;

    /// <summary>
    /// The TopMyInfo panel is shown and hidden together with this screen.
    /// </summary>
    public override void SetVisible(bool visible) {
        base.SetVisible(visible);

        if (visible)
            Initialize();

        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.TopMyInfo, visible);
    }

    public void Initialize() {
        // Passing -1 makes UpdateProfile choose the highest season in the packet. The scroll list
        // is reset so a new profile starts at the top.
        if (selectProfile.m_targetPlayer != 0L) {
            UpdateProfile(selectProfile, -1);
            itemList.ResetPosition();
        }
        // The rate description popup is always closed when the screen opens.
        popupRate.SetActive(false);

        exitUI = TypeDefine.UI_CODE.Lobby;
    }

    void Start() {
    }

    void Update() {
        if (updatePopup)
            UpdateProfile(selectProfile, selectSeason);
    }

    /// <summary>
    /// Redraws the whole screen for one season of profileInfo. A season of -1 means "pick the
    /// newest", 0 means quick battle, and any positive value is a competitive season. It finishes
    /// by passing the chosen mode's stats to UpdateModeData.
    /// </summary>
    public void UpdateProfile(CGS_Packet.PKT_GS_C_GET_PROFILE profileInfo, short season) {
        if (profileInfo.m_targetPlayer == 0)
            return;

        updatePopup = false;
        selectProfile = profileInfo;
        // Finds the largest m_seasonID. For example, seasons {0, 3, 5} give 5, and a list holding
        // only {0} gives 0. With an empty list the season stays -1.
        if (season == -1) {
            for (int i = 0; i < selectProfile.m_profileList.Count; i++) {
                if (selectProfile.m_profileList[i].m_seasonID > season)
                    season = selectProfile.m_profileList[i].m_seasonID;
            }
        }
        selectSeason = season;
        // Only positive seasons count as competitive, so viewing quick battle keeps the earlier
        // competitive choice.
        if (season > 0)
            selectCompetitiveSeason = season;

        // The profile-icon button only appears on the viewer's own profile.
        btnIcon.SetActive(selectProfile.m_targetPlayer == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);

        // For the viewer's own profile, packet fields are replaced with live local data and
        // mirrored into myGetProfile, so both hold the same values. Because selectProfile is
        // static, later handlers also see the updated fields.
        if (selectProfile.m_targetPlayer == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID) {
            if (XEntityManager.Instance.myClanInfo.memberList != null) {
                // Clan authority comes from the local member list entry whose player ID is the
                // viewer's own, and is only read when that list exists.
                TypeDefine.ClanMemberInfo myInfo = XEntityManager.Instance.myClanInfo.memberList.Find(x => x.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
                selectProfile.m_clanAuthority = XEntityManager.Instance.myGetProfile.m_clanAuthority = (TypeDefine.CLAN_AUTHORITY)myInfo.m_authority;
            }
            selectProfile.m_profileIcon = XEntityManager.Instance.myGetProfile.m_profileIcon = XEntityManager.Instance.myInfo.m_accountData.m_profileIcon;
            selectProfile.m_nickName = XEntityManager.Instance.myGetProfile.m_nickName = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname;
            selectProfile.m_eloScore = XEntityManager.Instance.myGetProfile.m_eloScore = XEntityManager.Instance.GetLastProfile.m_eloScore;
            selectProfile.m_presetList = XEntityManager.Instance.myGetProfile.m_presetList = XEntityManager.Instance.myInfo.m_presetList;
            
            selectProfile.m_playerLevel = XEntityManager.Instance.myGetProfile.m_playerLevel = XEntityManager.Instance.Level;
            selectProfile.m_exp = XEntityManager.Instance.myGetProfile.m_exp = XEntityManager.Instance.Exp;
            selectProfile.m_clanInfo = XEntityManager.Instance.myGetProfile.m_clanInfo = XEntityManager.Instance.myClanInfo.clanInfo.m_summary;
        }

        XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.PROFILE, selectProfile.m_profileIcon, iconUser);
        txtName.text = selectProfile.m_nickName;

        // 클랜 정보
        objClanInfo[0].SetActive(selectProfile.m_clanInfo.m_clanID == 0);
        objClanInfo[1].SetActive(selectProfile.m_clanInfo.m_clanID != 0);

        if (selectProfile.m_clanInfo.m_clanID != 0) {
            XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.CLAN, selectProfile.m_clanInfo.m_markIndex, iconClan);
            txtClanName.text = selectProfile.m_clanInfo.m_clanName;
            txtClanPosition.text = selectProfile.m_clanAuthority.ToString();

            // btnClan[0] appears on the viewer's own profile. btnClan[1] appears when the viewer
            // is the master of the viewed player's clan. Otherwise both are hidden.
            if (selectProfile.m_targetPlayer == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID) {
                btnClan[0].SetActive(true);
                btnClan[1].SetActive(false);
            }
            else if (selectProfile.m_clanInfo.m_masterInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID) {
                btnClan[0].SetActive(false);
                btnClan[1].SetActive(true);
            }
            else {
                btnClan[0].SetActive(false);
                btnClan[1].SetActive(false);
            }
        }

        txtLevel.text = string.Format("Lv.{0}", selectProfile.m_playerLevel);
        var levelInfo = XTableManager.TableLevel.Get(selectProfile.m_playerLevel);
        if (levelInfo != null) {
            // Exp is shown relative to the current level. For example, EXP_MIN 1000, EXP_MAX 1500
            // and m_exp 1200 give "200/500" and a fill of 0.4.
            txtExp.text = string.Format("{0}/{1}", selectProfile.m_exp - levelInfo.EXP_MIN, levelInfo.EXP_MAX - levelInfo.EXP_MIN);
            gaugeExp.fillAmount = (float)(selectProfile.m_exp - levelInfo.EXP_MIN) / (float)(levelInfo.EXP_MAX - levelInfo.EXP_MIN);
        }

        // Max cost always comes from the local player, whichever profile is shown.
        txtMaxCost.text = XEntityManager.Instance.MaxCost.ToString();

        // 친구 추가
        if (selectProfile.m_targetPlayer != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID) {
            bool isFriend = XUISocial.friendList.Find(x => x.m_playerID == selectProfile.m_targetPlayer) != null;
            objFriend[0].SetActive(!isFriend);
            objFriend[1].SetActive(isFriend);
        } else {
            objFriend[0].SetActive(false);
            objFriend[1].SetActive(false);
        }

        // d is the packet entry for the chosen season. A season ID of 0 selects the quick-battle
        // layout.
        TypeDefine.ProfileInfo d = selectProfile.m_profileList.Find(x => x.m_seasonID == season);
        TypeDefine.ProfileBaseModeInfo baseInfo = new TypeDefine.ProfileBaseModeInfo();
        if (d.m_seasonID == 0) {
            objSelectTab[0].SetActive(false);
            objSelectTab[1].SetActive(true);
            objTabButton[0].SetActive(true);
            objTabButton[1].SetActive(false);

            GameDesignData.GAMEMODEVALUE_Table.Row profileMode = null;
            popupSeason.Clear();
            modeList.Clear();
            // Only modes with PROFILE_FREE_SHOW equal to 1 are listed. The last one in table order
            // becomes both the displayed selection and the source of baseInfo.
            List<GameDesignData.GAMEMODEVALUE_Table.Row> modeTableList = XTableManager.TableGameMode.List.FindAll(x => x.PROFILE_FREE_SHOW == 1);
            for (int i = 0; i < modeTableList.Count; i++) {
                popupSeason.AddItem(modeTableList[i].GAME_MODE_NAME.GetLocalize());
                modeList[modeTableList[i].GAME_MODE_NAME.GetLocalize()] = modeTableList[i].MODE;
                profileMode = modeTableList[i];
            }

            if (profileMode != null) {
                // If no mode qualifies, baseInfo stays the empty object created above, and
                // UpdateModeData shows dashes for it.
                txtSeason.text = popupSeason.value = profileMode.GAME_MODE_NAME.GetLocalize();
                baseInfo = d.GetModeData<TypeDefine.ProfileBaseModeInfo>(profileMode.MODE);
            }
        } else {
            objSelectTab[0].SetActive(true);
            objSelectTab[1].SetActive(false);
            objTabButton[0].SetActive(false);
            objTabButton[1].SetActive(true);
            popupSeason.Clear();
            seasonList.Clear();

            GameDesignData.SEASONINFO_Table.Row selectInfo;
            List<TypeDefine.ProfileInfo> competitiveList = new List<TypeDefine.ProfileInfo>();
            // Works on a copy with season 0 removed, sorted newest first, so the popup lists the
            // most recent competitive seasons.
            competitiveList.AddRange(selectProfile.m_profileList);
            competitiveList.RemoveAll(x => x.m_seasonID == 0);
            competitiveList.Sort((x, y) => {
                return y.m_seasonID.CompareTo(x.m_seasonID);
            });
            for (int i = 0; i < competitiveList.Count; i++) {
                if (competitiveList[i].m_seasonID == 0)
                    continue;

                selectInfo = XTableManager.TableSeasonInfo.Get(competitiveList[i].m_seasonID);
                // Seasons sharing a DESC overwrite each other in seasonList, but each one is still
                // added to the popup.
                seasonList[selectInfo.DESC] = selectInfo;
                popupSeason.AddItem(selectInfo.DESC);
                // Stops once the popup holds five entries, so at most the five newest seasons are
                // listed.
                if (popupSeason.itemData.Count >= 5)
                    break;
            }

            // The popup selection follows the displayed season rather than the first (newest)
            // entry.
            selectInfo = XTableManager.TableSeasonInfo.Get(d.m_seasonID);
            popupSeason.value = selectInfo.DESC;
            GameDesignData.SEASONGRADE_Table.Row seasonGrade = ((short)selectProfile.m_eloScore).GetSeasonTable();
            if (objTierParent != null)
                XUpdateManager.SetTierFlag(selectProfile.m_eloScore, objTierParent, 47);

            selectInfo = XTableManager.TableSeasonInfo.Get(selectSeason);
            txtSeason.text = popupSeason.value;
            txtSeasonName.text = selectInfo.DESC;
            // Whole days are checked first, then whole hours, then any time left. For example, 2.2
            // days shows "2 DAYS 4 HOURS"; 0.5 days casts TotalDays to 0 and shows "12 HOURS 0
            // MINUTE"; 40 minutes shows "40 MINUTES"; a past END_TIME shows "SEASON ENDED".
            TimeSpan time = selectInfo.END_TIME - System.DateTime.UtcNow;
            if ((int)time.TotalDays > 0) {
                txtSeasonRemainTime.text = string.Format("SEASON END\n{0} DAYS {1} HOURS", time.Days, time.Hours);
            } else if ((int)time.TotalHours > 0) {
                txtSeasonRemainTime.text = string.Format("SEASON END\n{0} HOURS {1} MINUTE", time.Hours, time.Minutes);
            } else if (time.TotalSeconds > 0) {
                txtSeasonRemainTime.text = string.Format("SEASON END\n{0} MINUTES", time.Minutes);
            } else {
                txtSeasonRemainTime.text = "SEASON ENDED";
            }

            // Competitive stats are always read from the CONTROL mode data.
            baseInfo = d.GetModeData<TypeDefine.ProfileBaseModeInfo>(TypeDefine.DEFINE_GAME_MODE.CONTROL);
        }

        // Every card slot is reset to "no record" before UpdateModeData fills the used ones.
        // uiCardList and uiCardLevel are indexed by this loop too, so they need at least
        // cardNoRecord.Length entries.
        for (int i = 0; i < cardNoRecord.Length; i++) {
            if (cardNoRecord[i] != null)
                cardNoRecord[i].SetActive(true);
            if (uiCardList[i] != null)
                uiCardList[i].gameObject.SetActive(false);
            if (uiCardLevel[i] != null)
                uiCardLevel[i].gameObject.SetActive(false);
        }

        UpdateModeData(baseInfo);
    }

    /// <summary>
    /// A network change is only sent when the chosen icon differs from the account's current one.
    /// The texture is updated locally straight away in either case.
    /// </summary>
    public void UpdateBadge(TypeDefine.ICON_CODE code) {
        if (XEntityManager.Instance.myInfo.m_accountData.m_profileIcon != (int)code)
            BSM_NetClient.Instance.Sender.Send_ChangeProfileIcon((short)code);

        XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.PROFILE, (int)code, iconUser);
    }

    /// <summary>
    /// Real stats are shown only when the mode has at least one win or loss. Otherwise every field
    /// shows dashes. Each value is written to both the main panel and the rate popup.
    /// </summary>
    void UpdateModeData(TypeDefine.ProfileBaseModeInfo modeData) {
        if (modeData != null && modeData.m_winCount + modeData.m_loseCount > 0) {
            txtKillCount.text = txtPopupKillCount.text = string.Format("{0}/ROUND", (int)modeData.m_avgKill);
            // TopRate is a fraction, and the cast truncates. For example, 0.157 gives "TOP 15%",
            // and the bar fills to 1 - 0.157 = 0.843.
            txtKillPrecent.text = txtPopupKillPrecent.text = string.Format("TOP {0}%", (int)(modeData.m_rankInfo.m_avgKillTopRate * 100));
            imgKillPercent.fillAmount = imgPopupKillPercent.fillAmount = 1 - modeData.m_rankInfo.m_avgKillTopRate;

            txtSupportCount.text = txtPopupSupportCount.text = string.Format("{0}/ROUND", (int)modeData.m_avgScore);
            txtSupportPrecent.text = txtPopupSupportPrecent.text = string.Format("TOP {0}%", (int)(modeData.m_rankInfo.m_avgScoreTopRate * 100));
            imgSupportPercent.fillAmount = imgPopupSupportPercent.fillAmount = 1 - modeData.m_rankInfo.m_avgScoreTopRate;

            // For example, m_winRate 0.634 shows "63%".
            txtWinCount.text = txtPopupWinCount.text = string.Format("{0}%", (int)(modeData.m_winRate * 100));
            txtWinPrecent.text = txtPopupWinPrecent.text = string.Format("TOP {0}%", (int)(modeData.m_rankInfo.m_winTopRate * 100));
            imgWinPercent.fillAmount = imgPopupWinPercent.fillAmount = 1 - modeData.m_rankInfo.m_winTopRate;

            // Item i goes into card slot i, so an item missing from the table leaves slot i
            // showing "no record" while later items keep their own index. The list must not be
            // longer than the slot arrays.
            for (int i = 0; i < modeData.m_itemUseList.Count; i++) {
                GameDesignData.ITEM_Table.Row card = XTableManager.GetItemTable((TypeDefine.ITEM_CODE)modeData.m_itemUseList[i].m_code, modeData.m_itemUseList[i].m_level);
                if (card == null)
                    continue;

                if (cardNoRecord[i] != null)
                    cardNoRecord[i].SetActive(false);

                // The previous card object is destroyed before the new one is created, so each
                // slot holds only one card.
                if (uiCardList[i] != null)
                    Destroy(uiCardList[i].gameObject);

                // The card prefab is chosen by the item's grade.
                GameObject cardPrefab = card.GRADE.GetCardPrefabMiddle().gameObject;
                uiCardList[i] = NGUITools.AddChild(cardParent[i], cardPrefab).GetComponent<XUICard>();
                uiCardList[i].gameObject.SetActive(true);
                uiCardList[i].Init(new TypeDefine.PresetSlotItem((TypeDefine.ITEM_CODE)modeData.m_itemUseList[i].m_code, 0, modeData.m_itemUseList[i].m_level), false, false);

                uiCardLevel[i].gameObject.SetActive(true);
                uiCardLevel[i].text = string.Format("Lv.{0}", modeData.m_itemUseList[i].m_level.ToString());
            }

            // On the quick-battle tab the rank bars are cleared after being set, so they only show
            // values for competitive seasons.
            if (objSelectTab[1].activeSelf) {
                imgKillPercent.fillAmount = imgPopupKillPercent.fillAmount = 0;
                imgSupportPercent.fillAmount = imgPopupSupportPercent.fillAmount = 0;
                imgWinPercent.fillAmount = imgPopupWinPercent.fillAmount = 0;
            }
        } else {
            txtKillCount.text = txtPopupKillCount.text = string.Format("-/ROUND");
            txtKillPrecent.text = txtPopupKillPrecent.text = string.Format("TOP -");
            imgKillPercent.fillAmount = imgPopupKillPercent.fillAmount = 0;

            txtSupportCount.text = txtPopupSupportCount.text = string.Format("-/ROUND");
            txtSupportPrecent.text = txtPopupSupportPrecent.text = string.Format("TOP -");
            imgSupportPercent.fillAmount = imgPopupSupportPercent.fillAmount = 0;

            txtWinCount.text = txtPopupWinCount.text = string.Format("-");
            txtWinPrecent.text = txtPopupWinPrecent.text = string.Format("TOP -");
            imgWinPercent.fillAmount = imgPopupWinPercent.fillAmount = 0;
        }

        // The "TOP %" labels are only visible on the competitive tab.
        txtPopupKillPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);
        txtKillPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);
        txtPopupSupportPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);
        txtSupportPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);
        txtPopupWinPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);
        txtWinPrecent.gameObject.SetActive(objSelectTab[0].activeSelf);

        // Widget visibility has changed, so every child UITable is flagged to re-layout.
        UITable[] objTables = this.gameObject.GetComponentsInChildren<UITable>();
        for (int i = 0; i < objTables.Length; i++) {
            objTables[i].repositionNow = true;
        }
    }

    /// <summary>
    /// Closing is ignored while the badge selector is open.
    /// </summary>
    public void OnClickClose() {
        if (XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.SelectBadge))
            return;

        SetVisible(false);
        if (exitUI == TypeDefine.UI_CODE.Lobby) {
            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, true);
        } else {
            // Targets other than Lobby are reactivated directly through their GameObject rather
            // than through XUIManager.SetVisible.
            var ui = XUIManager.Instance.GetUIUnit(exitUI);
            if (ui != null) {
                ui.gameObject.SetActive(true);
            }
        }
    }

    public override void OnClickHomeTitle() {
        OnClickClose();
    }

    /// <summary>
    /// The badge selector is configured through its static fields before it is shown. It receives
    /// this screen as parentUI, with the account's current icon preselected.
    /// </summary>
    public void OnClickProfileIcon() {
        XUISelectBadge.iconType = TypeDefine.ICON_TYPE.PROFILE;
        XUISelectBadge.parentUI = this;
        XUISelectBadge.selectBadge = XTableManager.TableIcon.Get((TypeDefine.ICON_CODE)XEntityManager.Instance.myInfo.m_accountData.m_profileIcon);
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SelectBadge, true);
    }

    /// <summary>
    /// Runs when the popup selection changes. On the competitive tab the label is mapped back to a
    /// season ID and the whole screen is redrawn. If the label is not found, the account's season
    /// ID is used instead.
    /// </summary>
    public void OnChangeSession() {
        if (objSelectTab[0].activeSelf) { // 시즌
            GameDesignData.SEASONINFO_Table.Row selectInfo;
            if (seasonList.TryGetValue(popupSeason.value, out selectInfo))
                UpdateProfile(selectProfile, selectInfo.ID);
            else
                UpdateProfile(selectProfile, XEntityManager.Instance.myInfo.m_accountData.m_seasonID);
        } else { // 일반 매치
            // On the quick-battle tab only the stats are refreshed, for the mode named by the
            // popup label.
            TypeDefine.ProfileInfo d = selectProfile.m_profileList.Find(x => x.m_seasonID == 0);
            TypeDefine.ProfileBaseModeInfo modeData = d.GetModeData<TypeDefine.ProfileBaseModeInfo>(modeList[popupSeason.value]);
            txtSeason.text = popupSeason.value;
            UpdateModeData(modeData);
        }
    }

    public void OnClickCompetitive() {
        // Returns to the last competitive season shown; this is 0 if no competitive season has
        // been displayed yet.
        UpdateProfile(selectProfile, selectCompetitiveSeason);
    }

    public void OnClickQuickBattle() {
        // Season 0 is the quick-battle entry.
        UpdateProfile(selectProfile, 0);
    }

    public void OnClickFriendAdd() {
        XUIManager.ShowMessagePopup(eMessagePopupType.FRIEND_ADD, selectProfile);
    }

    public void OnClickFriendKick() {
        BSM_NetClient.Instance.Sender.Send_CloseFriend(selectProfile.m_targetPlayer);
    }

    public void OnClickSocial() {
        SetVisible(false);
        XUILobby lobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
        lobby.OnClickSocial();
    }

    public void OnClickClanLeave() {
        XUIManager.ShowMessagePopup(eMessagePopupType.LEAVE_CLAN);
    }

    public void OnClickClanPromote() {  // 위임
        BSM_NetClient.Instance.Sender.Send_ChangeClanAuthority(selectProfile.m_targetPlayer, true, TypeDefine.CLAN_AUTHORITY.OWNER);
    }

    public void OnClickClanDemote() {   // 강등
        // Any other authority is sent as a demotion through ChangeClanAuthority with false.
        if (selectProfile.m_clanAuthority == TypeDefine.CLAN_AUTHORITY.STAFF)   // 일반길드원 강등은 탈퇴
            BSM_NetClient.Instance.Sender.Send_WithdrawClan(selectProfile.m_targetPlayer);
        else
            BSM_NetClient.Instance.Sender.Send_ChangeClanAuthority(selectProfile.m_targetPlayer, false, TypeDefine.CLAN_AUTHORITY.OWNER);
    }

    public void OnClickCopyDeck() {
    }

    /// <summary>
    /// On the viewer's own profile, the replay screen opens locally with replay info the client
    /// already holds, and is created first if it does not exist yet. For other players, a replay
    /// list request is sent to the server and the screen is blocked while waiting for the reply.
    /// </summary>
    public void OnClickMatchReplay() {
        if (selectProfile.m_targetPlayer == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID) {
            XUIPlayerReplay replayer = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.PlayerReplay) as XUIPlayerReplay;
            if (replayer == null)
                replayer = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.PlayerReplay) as XUIPlayerReplay;

            replayer.SetVisible(true);
            replayer.Open(selectProfile.m_targetPlayer, BSM_NetClient.Instance.serverReplayerInfo);

            SetVisible(false);
        }
        else {
            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_GetReplayList(selectProfile.m_targetPlayer);
        }
    }

    /// <summary>
    /// OnClickWin, OnClickKill and OnClickScore each open the same popup with exactly one of its
    /// three descriptions visible.
    /// </summary>
    public void OnClickWin() {
        popupRate.SetActive(true);
        popupRateDesc[0].SetActive(true);
        popupRateDesc[1].SetActive(false);
        popupRateDesc[2].SetActive(false);
    }

    public void OnClickKill() {
        popupRate.SetActive(true);
        popupRateDesc[0].SetActive(false);
        popupRateDesc[1].SetActive(true);
        popupRateDesc[2].SetActive(false);
    }

    public void OnClickScore() {
        popupRate.SetActive(true);
        popupRateDesc[0].SetActive(false);
        popupRateDesc[1].SetActive(false);
        popupRateDesc[2].SetActive(true);
    }

    public void OnClickClosePopup() {
        popupRate.SetActive(false);
    }
}
