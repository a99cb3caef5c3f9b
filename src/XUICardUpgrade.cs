/*
 * Shows the result of a card upgrade. It rebuilds the card widget at its previous level, lists the
 * stats that differ between the previous and current level, drains the card's experience bar, and
 * fills the account experience gauge. SetCardUpgradeResult reads the item tables and
 * XEntityManager into the before/now fields, then starts two coroutines that read those fields
 * every frame. ForceEffectEnd stops both coroutines and writes the same final values at once;
 * OnClickSkip and OnClickClose call it while IsAnimating. When the account level rose, the
 * level-up popup appears once, after the gauge ends or after a skip.
 */
using UnityEngine;
using System.Collections;

public class XUICardUpgrade : XUIBase
{
    public GameObject cardParent;
    public XUICardDetail_Status_Item[] item_status;
    public UISlider slider_Exp;
    /// <summary>
    /// The bar drains at a rate set by card_change_second minus slider_decrease_delay (2.4 s with
    /// the defaults), but after the delay the loop itself runs for the full card_change_second.
    /// </summary>
    public float card_change_second = 2.9f;
    public float slider_decrease_delay = 0.5f;
    public Animator[] disableAnimator;

    public UISprite slider_account_exp_before;
    public UISlider slider_account_exp_now;

    public UILabel label_level;
    public UILabel label_levelup_effect;
    public UILabel label_exp_now;
    public UILabel label_exp_max;
    public UILabel label_exp_get;
    public UILabel label_exp_get_effect;

    public UILabel label_nickName;
    public UILabel label_maxCost;
    public UITexture iconProfile;
    public UIWidget widget_myInfo;

    public UITable table_Exp;
    public GameObject object_exp_Effect;
    public float expDelayTime = 2f;
    public float expUpTime = 1f;

    private TypeDefine.InventoryItem nowItem;
    private XUICard cardUI;
    /// <summary>
    /// beforeExp is the NEED_CARD of the previous-level grade row and maxExp is the NEED_CARD of
    /// the current level; they replace the inventory item's own m_exp in the card text.
    /// </summary>
    private int beforeExp = 0;
    private int maxExp = 0;

    private XUIBase popup_Level;
    private bool levelup;

    /// <summary>
    /// All account experience values are offsets from a level's EXP_MIN, so each gauge runs from 0
    /// to that level's EXP_MAX minus EXP_MIN.
    /// </summary>
    private int beforeAccExp;
    private int beforeAccMax;

    private int nowAccExp;
    private int nowAccExpMax;

    /// <summary>
    /// disp_exp is the animated gauge value. It starts at beforeAccExp, rises each frame and is
    /// reset to 0 when the gauge crosses into the new level.
    /// </summary>
    private float disp_exp;
    private int totalGainExp;

    /// <summary>
    /// The same value is the threshold IsAnimating tests and the normalized time ForceEffectEnd
    /// jumps every animator to.
    /// </summary>
    public float SKIP_ANIM_NORMAL_TIME = 0.9f;      // 카드 업그레이드 종료 애니메이션 스킵 가능 normal 시간

    public override void SetVisible(bool visible)
    {
        // Every status row is hidden on each visibility change; SetCardUpgradeResult turns on only
        // the rows it fills.
        for (int iLoop = 0; iLoop < item_status.Length; iLoop++)
        {
            item_status[iLoop].gameObject.SetActive(false);
        }
        // The home title and top info bar are hidden while this screen shows and come back when it
        // hides.
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.HomeTitle, !visible);
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.TopMyInfo, !visible);
        base.SetVisible(visible);
    }

    void Update()
    {
        // Escape acts like the close button: the first press skips the animation and a later one
        // hides the screen. It is ignored while the level-up popup is visible.
        if(XUIManager.Instance != null && XUIManager.IsBlockButton == false &&
           Input.GetKeyUp(KeyCode.Escape) && XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.PopupExpUp) == false)
        {
            OnClickClose();
        }
    }

    /// <summary>
    /// The code treats invenItem and XEntityManager's Level and Exp as already including this
    /// upgrade; the previous state is derived by subtracting levels and the gained experience.
    /// </summary>
    public void SetCardUpgradeResult(TypeDefine.InventoryItem invenItem, bool isLevelup)
    {
        this.nowItem = invenItem;
        beforeExp = invenItem.m_exp;
        this.levelup = isLevelup;
        string cachedName = string.Empty;

        // Any earlier card is destroyed right away, and its name goes to the new card.
        XUICard[] oldCards = cardParent.GetComponentsInChildren<XUICard>();
        for(int iLoop = 0; iLoop < oldCards.Length; ++iLoop)
        {
            cachedName = oldCards[iLoop].gameObject.name;
            GameObject.DestroyImmediate(oldCards[iLoop].gameObject);
        }

        GameDesignData.ITEM_Table.Row item_Table = GameDesignDataExtend.GetItemTable(nowItem);
        if (item_Table != null)
        {
            // 기존 레벨한계
            {
                
                // The previous-level grade row supplies both the card's starting experience and
                // totalGainExp, the account experience this upgrade adds.
                GameDesignData.ITEMGRADE_Table.Row item = XTableManager.TableItemGrade.Get(item_Table.GRADE, (short)(nowItem.m_level - 1));
                if (item != null)
                {
                    beforeExp = item.NEED_CARD;
                    totalGainExp = item == null ? 0 : item.GAIN_EXP;
                }

                item = XTableManager.TableItemGrade.Get(item_Table.GRADE, nowItem.m_level);
                if (item != null)
                {
                    maxExp = item.NEED_CARD;
                }

                XUIBase cardPrefab = GameDesignDataExtend.GetCardPrefabMiddle(item_Table.GRADE);
                if (cardPrefab != null)
                {
                    cardUI = NGUITools.AddChild(cardParent, cardPrefab.gameObject).GetComponent<XUICard>();
                    // The card is first built at level m_level - 1, so it shows the pre-upgrade
                    // state until CardChangeDelay re-inits it with nowItem.
                    cardUI.Init((int)nowItem.m_itemCode, (short)(nowItem.m_level - 1), (int)nowItem.m_skinCode, beforeExp, true, false);
                    // The experience label is moved out of the exp bar so it stays visible when
                    // the bar is hidden.
                    cardUI.m_labelExp.cachedTransform.parent = cardUI.expBarObject.transform.parent;
                    cardUI.expBarObject.SetActive(false);
                    cardUI.name = cachedName;
                }
            }

            // 계정 레벨 경험치
            GameDesignData.LEVEL_Table.Row level = XTableManager.TableLevel.Get(XEntityManager.Instance.Level);
            GameDesignData.LEVEL_Table.Row before = level;
            // On a level-up the previous level's row is used for the starting gauge; if that row
            // is missing, the current row is used.
            if (isLevelup)
            {
                GameDesignData.LEVEL_Table.Row beforelevel = XTableManager.TableLevel.Get((short)(XEntityManager.Instance.Level - 1));
                if(beforelevel != null)
                {
                    before = beforelevel;
                }
            }

            // Example: current level 1000–1500, previous 600–1000, Exp 1100, gain 300 gives
            // nowAccExp 100, nowAccExpMax 500, beforeAccMax 400, beforeAccExp 200. The gauge then
            // fills 200→400, resets, and fills 0→100.
            nowAccExp = XEntityManager.Instance.Exp - level.EXP_MIN;
            nowAccExpMax = level.EXP_MAX - level.EXP_MIN;
            beforeAccMax = before.EXP_MAX - before.EXP_MIN;
            beforeAccExp = XEntityManager.Instance.Exp - totalGainExp - before.EXP_MIN;

            // The value clamps at zero when the gain exceeds the progress inside the before level,
            // for example when the previous-level row was missing.
            if (beforeAccExp < 0)
                beforeAccExp = 0;

            disp_exp = beforeAccExp;
            // This shows the previous level's cost cap; AccountLevelGuage replaces it with MaxCost
            // once the gauge crosses the level.
            label_maxCost.text = before.MAX_GRADE_COUNT.ToString();
            label_exp_get.text = string.Format("+{0}", totalGainExp);
            label_exp_get_effect.text = label_exp_get.text;
        }


        object_exp_Effect.SetActive(false);
        label_exp_now.text = beforeAccExp.ToString();
        label_exp_max.text = beforeAccMax.ToString();
        slider_account_exp_before.fillAmount = (float)beforeAccExp / (float)beforeAccMax;
        slider_account_exp_now.value = 0f;

        // On a level-up the label starts at the previous level and switches when the gauge
        // crosses.
        label_level.text = isLevelup ? GameDesignDataExtend.ToLevelString((short)(XEntityManager.Instance.Level - 1)) : GameDesignDataExtend.ToLevelString(XEntityManager.Instance.Level);
        label_levelup_effect.text = GameDesignDataExtend.ToLevelString(XEntityManager.Instance.Level);
        label_levelup_effect.cachedGameObject.SetActive(false);

        label_nickName.text = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname;
        XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.PROFILE, XEntityManager.Instance.myInfo.m_accountData.m_profileIcon, iconProfile, true);

        // The info widget starts transparent and its tween replays from the beginning on every
        // call.
        widget_myInfo.alpha = 0;
        TweenAlpha myInfoTween = widget_myInfo.GetComponent<TweenAlpha>();
        if (myInfoTween != null)
        {
            myInfoTween.enabled = true;
            myInfoTween.ResetToBeginning();
            myInfoTween.PlayForward();
        }

        GameDesignData.ITEMINFO_Table.Row before_ItemInfo = XTableManager.TableItemInfo.Get(nowItem.m_itemCode, (short)(nowItem.m_level - 1));
        GameDesignData.ITEMINFO_Table.Row now_ItemInfo = XTableManager.TableItemInfo.Get(nowItem.m_itemCode, nowItem.m_level);
        // If either level's info row is missing, the method returns here, so no status rows show
        // and neither coroutine starts.
        if (before_ItemInfo == null || now_ItemInfo == null)
            return;

        var beforeKeyList = GameDesignDataExtend.ToKeyValuePairList(before_ItemInfo);
        var nowKeyList = GameDesignDataExtend.ToKeyValuePairList(now_ItemInfo);

        // Both lists are compared by index. Changed entries fill rows in order, so 3 differences
        // out of 5 fill rows 0–2, and the loop stops once every row is used.
        int count = beforeKeyList.Count;
        int sum = 0;
        for(int iLoop = 0; iLoop < count; ++iLoop)
        {
            if (string.Equals(beforeKeyList[iLoop].Value, nowKeyList[iLoop].Value))
                continue;

            item_status[sum].gameObject.SetActive(true);
            item_status[sum++].SetStatus_Upgrade(beforeKeyList[iLoop].Key, beforeKeyList[iLoop].Value, nowKeyList[iLoop].Value);
            if (item_status.Length <= sum)
                break;
        }


        // Stopping by name before starting keeps a repeated call from running two copies of each
        // coroutine; string-based stops only match string-based starts.
        StopCoroutine("CardChangeDelay");
        StopCoroutine("AccountLevelGuage");

        StartCoroutine("CardChangeDelay");
        StartCoroutine("AccountLevelGuage");
    }
    
    public void StartLevelupEffect()
    {
        // The popup is generated on first use and reused afterwards.
        if(popup_Level == null)
        {
            popup_Level = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.PopupExpUp, null);
        }

        popup_Level.SetVisible(true);
    }

    IEnumerator CardChangeDelay()
    {
        // The bar is held full for slider_decrease_delay before it drains. The card text follows
        // it, for example value 0.5 with beforeExp 30 shows 15.
        slider_Exp.value = 1;
        yield return new WaitForSeconds(slider_decrease_delay);
        float eslapseSecond = 0f;
        float changeEndTime = card_change_second - slider_decrease_delay;

        while (eslapseSecond < card_change_second)
        {
            yield return null;
            eslapseSecond += Time.deltaTime;
            slider_Exp.value = 1 - eslapseSecond / changeEndTime;

            if(cardUI != null)
            {
                int expValue = Mathf.RoundToInt(slider_Exp.value * beforeExp);
                cardUI.SetExpText(expValue, beforeExp);
            }
        }

        // The end state shows the upgraded card with 0 out of maxExp; ForceEffectEnd writes the
        // same state.
        slider_Exp.value = 0;
        if(cardUI != null)
        {
            cardUI.Init(nowItem, true, false);
            cardUI.expBarObject.SetActive(false);
            cardUI.SetExpText(0, maxExp);
        }
    }

    IEnumerator AccountLevelGuage()
    {
        yield return new WaitForSeconds(expDelayTime);
        object_exp_Effect.SetActive(true);
        // nowLevel tracks the level the gauge is currently showing, which starts one below on a
        // level-up.
        short nowLevel = levelup ? (short)(XEntityManager.Instance.Level - 1) : XEntityManager.Instance.Level;
        int localMaxExp = nowAccExpMax;
        // The rate is per second and is scaled by deltaTime each frame, so a gain of 300 with
        // expUpTime 1 adds 300 per second.
        float addExpPerFrame = (float)totalGainExp / expUpTime;

        while (true)
        {
            disp_exp += addExpPerFrame * Time.deltaTime;

            if(levelup == false)
            {
                slider_account_exp_now.value = disp_exp / nowAccExpMax;
                label_exp_now.text = ((int)(disp_exp)).ToString();
            }
            else
            {
                // The gauge is scaled to the current level's range unless it is still filling the
                // previous level, in which case beforeAccMax is used.
                localMaxExp = nowAccExpMax;
                // 레벨업 중인데
                if(nowLevel != XEntityManager.Instance.Level)
                {
                    // Any amount past beforeAccMax in the crossing frame is dropped when disp_exp
                    // resets to 0.
                    if(beforeAccMax <= disp_exp)
                    {
                        disp_exp = 0;
                        nowLevel = XEntityManager.Instance.Level;
                        slider_account_exp_before.fillAmount = 0f;
                        label_level.text = GameDesignDataExtend.ToLevelString(nowLevel);
                        label_exp_max.text = nowAccExpMax.ToString();
                        label_levelup_effect.cachedGameObject.SetActive(true);
                        label_maxCost.text = XEntityManager.Instance.MaxCost.ToString();
                    }
                    else
                    {
                        localMaxExp = beforeAccMax;
                    }
                }

                slider_account_exp_now.value = disp_exp / localMaxExp;
                label_exp_now.text = ((int)(disp_exp)).ToString();
            }

            table_Exp.Reposition();

            // Without a level-up nowLevel already matches, so only the experience check decides
            // when the loop ends.
            if (nowLevel == XEntityManager.Instance.Level && nowAccExp <= disp_exp)
                break;

            yield return null;
        }

        // The final values are written exactly because disp_exp can overshoot nowAccExp by up to
        // one frame's step.
        slider_account_exp_now.value = (float)nowAccExp / (float)nowAccExpMax;
        slider_account_exp_before.fillAmount = levelup ? 0f : (float)beforeAccExp / (float)beforeAccMax;
        label_exp_now.text = nowAccExp.ToString();
        label_exp_max.text = nowAccExpMax.ToString();
        label_level.text = GameDesignDataExtend.ToLevelString(XEntityManager.Instance.Level);
        table_Exp.Reposition();

        if (levelup)
        {
            StartLevelupEffect();
            // Clearing levelup keeps a later ForceEffectEnd from opening the popup again.
            levelup = false;
        }
    }

    /// <summary>
    /// Stops both coroutines and writes the end states they would have reached, including the card
    /// re-init and the gauge values.
    /// </summary>
    private void ForceEffectEnd()
    {
        StopCoroutine("AccountLevelGuage");
        StopCoroutine("CardChangeDelay");

        object_exp_Effect.SetActive(true);
        slider_Exp.value = 0;

        if (cardUI != null)
        {
            cardUI.Init(nowItem, true, false);
            cardUI.expBarObject.SetActive(false);
            cardUI.SetExpText(0, maxExp);
        }

        slider_account_exp_now.value = (float)nowAccExp / (float)nowAccExpMax;
        slider_account_exp_before.fillAmount = levelup ? 0f : (float)beforeAccExp / (float)beforeAccMax;
        label_exp_now.text = nowAccExp.ToString();
        label_exp_max.text = nowAccExpMax.ToString();
        label_level.text = XEntityManager.Instance == null ? "Lv.1" : GameDesignDataExtend.ToLevelString(XEntityManager.Instance.Level);
        table_Exp.Reposition();

        TweenAlpha myInfoTween = widget_myInfo.GetComponent<TweenAlpha>();
        if (myInfoTween != null)
        {
            myInfoTween.enabled = false;
        }

        widget_myInfo.alpha = 1f;

        if (disableAnimator != null)
        {
            for (int iLoop = 0; iLoop < disableAnimator.Length; ++iLoop)
            {
                // Each animator's current state restarts at SKIP_ANIM_NORMAL_TIME, which also
                // makes IsAnimating report false afterwards.
                int hash = disableAnimator[iLoop].GetCurrentAnimatorStateInfo(0).fullPathHash;
                disableAnimator[iLoop].Play(hash, 0, SKIP_ANIM_NORMAL_TIME);
            }
        }

        if (levelup)
        {
            StartLevelupEffect();
            levelup = false;
        }
    }

    public void OnClickSkip()
    {
        if (IsAnimating == true)
        {
            ForceEffectEnd();
        }
    }

    public void OnClickClose()
    {
        // The first close while animating only skips to the end; a later close hides the screen.
        if (IsAnimating == true)
        {
            ForceEffectEnd();
        }
        else
        {
            SetVisible(false);
        }
    }

    /// <summary>
    /// Only layer 0 of the listed animators is checked, not the two coroutines. A null array counts
    /// as not animating.
    /// </summary>
    public bool IsAnimating
    {
        get
        {
            if (disableAnimator == null)
                return false;

            for (int iLoop = 0; iLoop < disableAnimator.Length; ++iLoop)
            {
                if (disableAnimator[iLoop].GetCurrentAnimatorStateInfo(0).normalizedTime < SKIP_ANIM_NORMAL_TIME)
                    return true;
            }

            return false;
        }
    }
}
