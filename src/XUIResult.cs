/*
 * Fills the post-match result panel from the last game result and the player's latest profile,
 * then animates the rating change. SetVisible(true) calls InitInformation, which sets the result,
 * stat, reward box and tier widgets. It then either finishes at once or starts the UpdateAnimation
 * coroutine when the rating delta is non-zero. The coroutine counts the delta up, then moves the
 * score label and an overlay slider across the grade range, swapping tier icons if the grade
 * changed. endAnim is the shared flag that OnClickConfirm checks before leaving for the lobby or
 * the matching scene.
 */
using UnityEngine;
using System.Collections;
using GameDesignData;
using Newtonsoft.Json;
using TypeDefine;

/// <summary>
/// 결과 화면 창
/// </summary>
public class XUIResult : XUIBase
{
    #region attributes  연결 게임오브젝트들

    public GameObject WinObject;
    public GameObject DefeatObject;
    public GameObject DrawObject;
    public UILabel label_kill;
    public UILabel label_damage;
    public UILabel label_usegear;
    public UILabel label_teamcontribution;
    public UILabel label_score;
    public UILabel label_gold;
    public UILabel label_point;
    public UILabel label_maxPoint;
    public UILabel label_addPoint;
    public UILabel label_addPointEffect;
    public GameObject objTierPoint;
    public UISlider slider_point;
    public UISlider slider_PointUp;
    public UISlider slider_PointDown;
    public Color colorPountUp;
    public Color colorPountDown;
    public GameObject objNoTier;
    public UITexture[] iconTier;
    public UILabel[] label_tier;
    public UITexture imgBox;
    public GameObject objFullBox;
    public GameObject objNoBox;
    public GameObject objEventNoBox;
    public UIButton btn_SaveReplay;
    #endregion

    #region var

    /// <summary>
    /// Static, so every result panel shares it; OnClickConfirm sends GROUP to the matching scene
    /// and any other value to the lobby.
    /// </summary>
    public static TypeDefine.SCENE_TYPE nextScene;
    /// <summary>
    /// When set, OnClickConfirm clears the static group state of XUIMatching_Group before changing
    /// scene.
    /// </summary>
    public static bool leaveGroup;

    /// <summary>
    /// Gate for OnClickConfirm: false until the rating animation or the no-animation setup has
    /// finished, so the confirm button does nothing mid-animation.
    /// </summary>
    public bool endAnim;

    /// <summary>
    /// Timings in seconds: the delays before each phase and the lengths of the count-up text phase
    /// and the gauge phase of UpdateAnimation.
    /// </summary>
    public float gaugeAnimStartTime = 1;
    public float gaugeAnimTotTime = 2;
    public float textAnimStartTime = 0.3f;
    public float textAnimTotTime = 1;

    /// <summary>
    /// Delay after the gauge phase before the RatingUp panel opens on a grade change.
    /// </summary>
    public float RatingUpStartTime = 0.5f;

    #endregion

    //===========================

    #region UI 화면 관리

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible == true)
        {
            // Runs on every show, so the widgets reflect the newest game result held by
            // BSM_NetClient.
            InitInformation();
            XUIManager.BackGroundEnable = true;
        }
    }

    /// <summary>
    /// Two-phase rating animation, started by name from InitInformation only when the applied Elo
    /// delta is non-zero.
    /// </summary>
    IEnumerator UpdateAnimation()
    {
        float destGauge = 0;
        float fAnimTotTime = 0;
        float fAnimRatingTime = 0;
        float fAnimRatingTimeNow = 0;
        bool showRatingUp = false;
        bool isRatingUp = false;
        TypeDefine.GameReward reward = BSM_NetClient.Instance.gameResult.m_gameReward;
        TypeDefine.ProfileInfo info = XEntityManager.Instance.GetLastProfile;
        // The profile already holds the post-match score, so the pre-match score is recovered by
        // subtracting the delta; e.g. 1180 with +40 gives 1140.
        int scorePrev = info.m_eloScore - reward.m_applyEloScore;
        GameDesignData.SEASONGRADE_Table.Row tblPrev = GameDesignDataExtend.GetSeasonTable((short)scorePrev);
        GameDesignData.SEASONGRADE_Table.Row tblNext = GameDesignDataExtend.GetSeasonTable((short)info.m_eloScore);
        // Row of the grade just above the previous one, found by looking up MAX_SCORE + 1; at the
        // top grade the lookup is null and the same row is reused, so the right-hand icon and
        // label still get a value.
        GameDesignData.SEASONGRADE_Table.Row tblPrev1 = GameDesignDataExtend.GetSeasonTable((short)(tblPrev.MAX_SCORE + 1));
        if (tblPrev1 == null) tblPrev1 = tblPrev;
        GameDesignData.SEASONGRADE_Table.Row tblNext1 = GameDesignDataExtend.GetSeasonTable((short)(tblNext.MAX_SCORE + 1));
        if (tblNext1 == null) tblNext1 = tblNext;

        // Fraction of the previous grade range already filled; e.g. MIN 1000, MAX 1200 and a
        // previous score of 1140 give 140 / 200 = 0.7.
        slider_point.value = (float)(scorePrev - tblPrev.MIN_SCORE) / (tblPrev.MAX_SCORE - tblPrev.MIN_SCORE);
        // Only the overlay matching the delta's sign is shown. InitInformation hides both just
        // before starting this coroutine, and StartCoroutine runs the body synchronously up to the
        // first yield, so these SetActive calls take effect after that hiding.
        slider_PointUp.gameObject.SetActive(reward.m_applyEloScore > 0);
        slider_PointUp.value = 0;
        slider_PointDown.gameObject.SetActive(reward.m_applyEloScore < 0);
        slider_PointDown.value = 0;
        label_maxPoint.text = string.Format("{0}", tblPrev.MAX_SCORE);
        label_addPoint.text = "0";
        // The plus sign is added by hand for zero and positive values; negative numbers already
        // format with a minus.
        label_addPointEffect.text = string.Format(reward.m_applyEloScore >= 0 ? "+{0}" : "{0}", reward.m_applyEloScore);
        XUpdateManager.SetTierIcon(tblPrev, iconTier[0]);
        XUpdateManager.SetTierIcon(tblPrev1, iconTier[1]);
        label_tier[0].text = tblPrev.MIN_SCORE.ToString();
        label_tier[1].text = tblPrev1.MIN_SCORE.ToString();

        //승급이냐 강등이냐 확인
        if (tblPrev.MIN_SCORE != tblNext.MIN_SCORE)
        {
            // A different MIN_SCORE means the grade changed. destGauge becomes the full or empty
            // end of the old grade, and fAnimRatingTime is when, within the gauge phase, the
            // boundary is crossed, in proportion to the share of the delta spent reaching it.
            // Promotion: gauge time 2, MAX 1200, previous 1150 and +100 give 2 * 50 / 100 = 1 s.
            // Demotion: MIN 1000, previous 1020 and -40 give |2 * 20 / -40| = 1 s.
            destGauge = tblPrev.MIN_SCORE < tblNext.MIN_SCORE ? 1 : 0;
            showRatingUp = true;
            // Kept after showRatingUp is cleared so the RatingUp panel still opens at the end; it
            // is set for demotions too.
            isRatingUp = true;
            if (reward.m_applyEloScore > 0) fAnimRatingTime = gaugeAnimTotTime * (tblPrev.MAX_SCORE - scorePrev) / (float)reward.m_applyEloScore;
            else fAnimRatingTime = Mathf.Abs(gaugeAnimTotTime * (scorePrev - tblPrev.MIN_SCORE) / (float)reward.m_applyEloScore);
        }
        else
        {
            // Same grade: the target is the new score's fraction of the unchanged range.
            destGauge = (float)(info.m_eloScore - tblPrev.MIN_SCORE) / (tblPrev.MAX_SCORE - tblPrev.MIN_SCORE);
            showRatingUp = false;
            isRatingUp = false;
        }

        yield return new WaitForSeconds(textAnimStartTime);

        float fScore = 0;
        fAnimTotTime = 0;
        // Text phase: label_addPoint counts from 0 to the delta. Lerp clamps its t to 1, so the
        // last frame shows the full delta even when the time overshoots, and the (int) cast
        // truncates toward zero, e.g. 37.8 shows as 37.
        while (fAnimTotTime < textAnimTotTime)
        {
            yield return null;
            fAnimTotTime += Time.deltaTime;

            fScore = Mathf.Lerp(0, reward.m_applyEloScore, fAnimTotTime / textAnimTotTime);
            label_addPoint.text = string.Format(reward.m_applyEloScore >= 0 ? "+{0}" : "{0}", (int)fScore);
        }
        yield return new WaitForSeconds(gaugeAnimStartTime);

        fScore = 0;
        fAnimTotTime = 0;
        // Gauge phase: fScore falls from the delta to 0, so label_point climbs from the previous
        // score to the new one.
        while (fAnimTotTime < gaugeAnimTotTime)
        {
            yield return null;
            fAnimTotTime += Time.deltaTime;
            fAnimRatingTimeNow += Time.deltaTime;

            fScore = Mathf.Lerp(reward.m_applyEloScore, 0, fAnimTotTime / gaugeAnimTotTime);
            if ((int)fScore == 0)
                label_point.text = string.Format("{0}", scorePrev + reward.m_applyEloScore);
            else label_point.text = string.Format("{0}", scorePrev + reward.m_applyEloScore - (int)fScore);
            if (showRatingUp)
            {
                // Overlay values are lengths measured from slider_point: the up bar grows to
                // destGauge minus the base value, and the down bar to the base value minus
                // destGauge. Before the crossing, progress is fAnimRatingTimeNow over
                // fAnimRatingTime, so the bar reaches the grade edge exactly when the boundary is
                // crossed.
                if (slider_PointUp.gameObject.activeSelf) slider_PointUp.value = Mathf.Lerp(0, destGauge - slider_point.value, fAnimRatingTimeNow / fAnimRatingTime);
                else if (slider_PointDown.gameObject.activeSelf) slider_PointDown.value = Mathf.Lerp(0, slider_point.value - destGauge, fAnimRatingTimeNow / fAnimRatingTime);
                // At the crossing the icons, tier labels and max score switch to the new grade.
                // The base gauge restarts from the new grade's empty end (0) after a promotion or
                // its full end (1) after a demotion, and destGauge is recomputed within the new
                // range.
                if (fAnimRatingTimeNow >= fAnimRatingTime)
                {
                    showRatingUp = false;
                    XUpdateManager.SetTierIcon(tblNext, iconTier[0]);
                    XUpdateManager.SetTierIcon(tblNext1, iconTier[1]);
                    label_tier[0].text = tblNext.MIN_SCORE.ToString();
                    label_tier[1].text = tblNext1.MIN_SCORE.ToString();
                    label_maxPoint.text = string.Format("{0}", tblNext.MAX_SCORE);
                    if (slider_PointUp.gameObject.activeSelf)
                    {
                        slider_point.value = 0;
                        destGauge = (float)(info.m_eloScore - tblNext.MIN_SCORE) / (tblNext.MAX_SCORE - tblNext.MIN_SCORE);
                    }
                    else if (slider_PointDown.gameObject.activeSelf)
                    {
                        slider_point.value = 1;
                        destGauge = (float)(info.m_eloScore - tblNext.MIN_SCORE) / (tblNext.MAX_SCORE - tblNext.MIN_SCORE);
                    }
                }
            }
            else
            {
                // After a crossing, or with no grade change, progress follows the whole gauge
                // phase instead.
                if (slider_PointUp.gameObject.activeSelf) slider_PointUp.value = Mathf.Lerp(0, destGauge - slider_point.value, fAnimTotTime / gaugeAnimTotTime);
                else if (slider_PointDown.gameObject.activeSelf) slider_PointDown.value = Mathf.Lerp(0, slider_point.value - destGauge, fAnimTotTime / gaugeAnimTotTime);
            }
        }

        yield return new WaitForSeconds(RatingUpStartTime);
        // isRatingUp is true for promotions and demotions alike, so the RatingUp panel opens on
        // any grade change.
        if (isRatingUp) XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.RatingUp, true);

        // Only from here does the confirm button respond.
        endAnim = true;
    }

    void InitInformation()
    {
        TypeDefine.BattleResult battleResult = BSM_NetClient.Instance.gameResult.m_battleResult;
        TypeDefine.GameReward gameReward = BSM_NetClient.Instance.gameResult.m_gameReward;
        
        // Result banners are optional; each is shown only for its matching outcome, so all three
        // are hidden for any other result value.
        if (WinObject != null) WinObject.SetActive(battleResult.m_result == GAME_RESULT.WIN);
        if (DefeatObject != null) DefeatObject.SetActive(battleResult.m_result == GAME_RESULT.LOSE);
        if (DrawObject != null) DrawObject.SetActive(battleResult.m_result == GAME_RESULT.DRAW);

        label_kill.text = battleResult.m_kill.ToString(); //킬
        label_score.text = battleResult.m_total.ToString(); //총 점수
        label_damage.text = "+" + battleResult.m_damageScore;   //딜량
        label_usegear.text = "+" + battleResult.m_useAbility;   //기어사용
        label_teamcontribution.text = "+" + battleResult.m_teamContribution;   //팀기여도
        label_gold.text = gameReward.m_getGold.ToString();  //획득 골드

        //박스 정보 넣어주기
        if (gameReward.m_getBox.m_code == REWARD_CODE.NONE)
        {
            imgBox.gameObject.SetActive(false);
        }
        else
        {
            imgBox.gameObject.SetActive(true);
            // The box icon is found through two tables: the reward row for the box code and grade,
            // then the resource row for its icon. If either lookup returns null, no load is
            // requested.
            REWARD_Table.Row TableRow = XTableManager.TableReward.Get(gameReward.m_getBox.m_code, gameReward.m_getBox.m_grade);
            if (TableRow != null)
            {
                RESOURCE_Table.Row resource = XTableManager.TableResource.Get(TableRow.REWARD_BOX_ICON);
                if (resource != null)
                {
                    // The texture is not set here; the request carries the target UITexture under
                    // the "texture" key, with XUpdateManager.SetTexture as the callback.
                    load_t loadInfo = new load_t(base.gameObject, XUpdateManager.SetTexture, resource);
                    loadInfo.Put("texture", imgBox);
                    XUpdateManager.Open(loadInfo);
                }
            }
        }

        // Both notices are reset first, so only the current result decides them.
        objFullBox.SetActive(false);
        objEventNoBox.SetActive(false);
        // A win without a box gets a reason: in competition games, a full notice when at least
        // four of SLOT1 to SLOT4 are taken; in other game types, an event notice.
        if (battleResult.m_result == TypeDefine.GAME_RESULT.WIN && gameReward.m_getBox.m_code == REWARD_CODE.NONE)
        {
            if (BSM_NetClient.Instance.gameResult.m_gameType == GAME_TYPE.COMPETITION)
            {
                int MBoxSlotCounter = 0;


                // Counts boxes whose slot index is one of the four main slots and ignores other
                // slot values; a null list counts as zero, so the full notice stays hidden.
                if (XUILobby.rewardBoxList != null)
                {
                    for (int i = 0; i < XUILobby.rewardBoxList.Count; i++)
                    {
                        switch (XUILobby.rewardBoxList[i].m_slotIndex)
                        {
                            case TypeDefine.BOX_SLOT.SLOT1:
                            case TypeDefine.BOX_SLOT.SLOT2:
                            case TypeDefine.BOX_SLOT.SLOT3:
                            case TypeDefine.BOX_SLOT.SLOT4:
                                MBoxSlotCounter++;
                                break;
                        }
                    }
                }

                objFullBox.SetActive(MBoxSlotCounter >= 4);
            }
            else
            {
                objEventNoBox.SetActive(true);
            }
        }
        // The plain no-box notice appears only when neither reason applies; e.g. a competition win
        // with three slots taken shows it, while four taken shows the full notice instead.
        objNoBox.SetActive(gameReward.m_getBox.m_code == REWARD_CODE.NONE && !objFullBox.activeSelf && !objEventNoBox.activeSelf);

        // Both overlays start hidden; UpdateAnimation shows again the one matching the delta's
        // sign.
        slider_PointUp.gameObject.SetActive(false);
        slider_PointDown.gameObject.SetActive(false);
        objTierPoint.SetActive(BSM_NetClient.Instance.gameResult.m_gameType == GAME_TYPE.COMPETITION);
        objNoTier.gameObject.SetActive(gameReward.m_applyEloScore == 0);
        label_point.gameObject.SetActive(gameReward.m_applyEloScore != 0);
        label_addPoint.gameObject.SetActive(gameReward.m_applyEloScore != 0);
        TypeDefine.ProfileInfo info = XEntityManager.Instance.GetLastProfile;
        // Rating widgets are filled only for a non-observer whose profile type is not MAX;
        // otherwise they are blanked.
        if (XObserver.ObserverMode == false && info.m_type != GAME_TYPE.MAX)
        {
            int scorePrev = info.m_eloScore - gameReward.m_applyEloScore;
            label_point.text = string.Format("{0}", scorePrev);
            label_addPoint.text = "0";
            label_addPointEffect.text = string.Format(gameReward.m_applyEloScore >= 0 ? "+{0}" : "{0}", gameReward.m_applyEloScore);
            label_addPoint.color = gameReward.m_applyEloScore >= 0 ? colorPountUp : colorPountDown;

            //애니메이션 시작
            if (gameReward.m_applyEloScore != 0) StartCoroutine("UpdateAnimation");
            else //현재 티어 정보 셋팅
            {
                // No rating change: the current grade and its successor are shown statically, the
                // gauge is set to the score's fraction of the range, and confirm is allowed at
                // once.
                GameDesignData.SEASONGRADE_Table.Row tblPrev = GameDesignDataExtend.GetSeasonTable((short)info.m_eloScore);
                GameDesignData.SEASONGRADE_Table.Row tblNext = GameDesignDataExtend.GetSeasonTable((short)(tblPrev.MAX_SCORE + 1));
                if (tblNext == null) tblNext = tblPrev;
                XUpdateManager.SetTierIcon(tblPrev, iconTier[0]);
                XUpdateManager.SetTierIcon(tblNext, iconTier[1]);
                label_tier[0].text = tblPrev.MIN_SCORE.ToString();
                label_tier[1].text = tblNext.MIN_SCORE.ToString();
                slider_point.value = (float)(info.m_eloScore - tblPrev.MIN_SCORE) / (tblPrev.MAX_SCORE - tblPrev.MIN_SCORE);
                endAnim = true;
            }
        }
        else
        {
            label_point.text = string.Empty;
            label_addPointEffect.text = string.Empty;
            label_addPoint.text = string.Empty;
            slider_point.value = 0;
            // Tier icons are cleared and made fully transparent rather than deactivated.
            iconTier[0].mainTexture = null;
            iconTier[0].alpha = 0;
            iconTier[1].mainTexture = null;
            iconTier[1].alpha = 0;
            endAnim = true;
        }

        if (XObserver.ObserverMode || BSM_NetClient.Instance.IsReplayAutoSave)
        {
            btn_SaveReplay.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Leaves the result screen only after endAnim is set; before that the click is ignored.
    /// </summary>
    public void OnClickConfirm()
    {
        if (endAnim == false)
            return;

        if (leaveGroup)
        {
            // Clears all static group matching state, so no group carries over into the next
            // matching.
            XUIMatching_Group.IsPublicGroup = false;
            XUIMatching_Group.IsGroup = false;
            XUIMatching_Group.masterID = 0;
            XUIMatching_Group.memberList = null;
        }

        //채팅 채널 닫기
        XUIManager.Instance.uiChat.OnClickDisconnectChannel();

        if (nextScene == TypeDefine.SCENE_TYPE.GROUP)
        {
            XSceneManager.Instance.LoadScene(eSceneType.Matching);
            // The main BGM is started only on the way to matching; the lobby path sets no music
            // here.
            XSoundManager.Instance.PlayBGM(RESOURCE_CODE.Main_BGM);
        }
        else
        {
            XSceneManager.Instance.LoadScene(eSceneType.Lobby);
        }
    }
    //버튼 정보 보기
    public void OnClickBattleInfo()
    {
        // Opens the per-player result board if that UI is registered; otherwise nothing happens.
        XUIBase ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.RESULT_INFO);
        if(ui != null)
        {
            ui.SetVisible(true);
        }
    }
    //버튼 리플레이 저장
    public void OnClickSaveReplay()
    {
        // Observers get a popup instead of a save.
        if (XObserver.ObserverMode)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.OBSERVER_UNSUPPORT);
            return;
        }

        //저장 후 버튼을 없엔다.
        btn_SaveReplay.gameObject.SetActive(false);

        // Runs after the button was hidden, so a second click cannot start another save while it
        // stays hidden.
        BSM_NetClient.Instance.SaveLastReplayLocal();
    }
    /// <summary>
    /// Maps medal ranks to sprite names; any other rank yields an empty string.
    /// </summary>
    string GetMedalSpriteName(TypeDefine.MEDAL_RANK rank)
    {
        switch (rank)
        {
        case TypeDefine.MEDAL_RANK.GOLD: return "icon_gold";
        case TypeDefine.MEDAL_RANK.SILVER: return "icon_silver";
        case TypeDefine.MEDAL_RANK.BRONZE: return "icon_bronze";
        }
        return string.Empty;
    }
    #endregion
}
