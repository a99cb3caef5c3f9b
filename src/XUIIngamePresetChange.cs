/*
 * Shows the player's in-game loadout presets and lets them switch the equipped one during a match.
 * On first show it picks the TDM or normal widget set by game mode, caches the equip tweens, and
 * fills both info panels from the local player's matching info. Clicking a preset sends a change
 * request to the host and crossfades the equip highlights, and further clicks are ignored while
 * the fade runs. The equipped preset is read from the room actor entry whose actor ID matches the
 * local one.
 */
using System.Collections;
using UnityEngine;

public class XUIIngamePresetChange : XUIBase
{
    /// <summary>
    /// One widget set per game mode, indexed by preset slot. notEquipPreset must be at least as
    /// long as equipPreset, because the loops index both by the equipPreset length.
    /// </summary>
    [System.Serializable]
    public class PresetChangeUI
    {
        public UIWidget[] equipPreset;
        public UIWidget[] notEquipPreset;

        public XUIMatching_PresetInfo presetInfo;
        public XUIMatching_PresetInfo presetInfo_selected;
    }

    public PresetChangeUI presetUI;
    public PresetChangeUI presetUI_TDM;
    private PresetChangeUI nowPresetUI;

    /// <summary>
    /// Parallel to nowPresetUI.equipPreset and filled once in Initialize.
    /// </summary>
    private TweenAlpha[] EquipTweenAlpha;
    private bool isInit;
    /// <summary>
    /// Blocks equip and change clicks while the crossfade coroutine runs.
    /// </summary>
    private bool isTween;

    public System.Collections.Generic.List<byte> MyIngamePreset
    {
        get { return BSM_NetClient.Instance.MyIngamePreset; }
    }

    /// <summary>
    /// Runs once per instance, because isInit stops the mode choice and the depth increase from
    /// repeating. A game mode change after the first show is therefore not picked up.
    /// </summary>
    private void Initialize()
    {
        if(isInit)
            return;

        bool isTDM = BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TDM || BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TDM;

        nowPresetUI = isTDM ? presetUI_TDM : presetUI;
        presetUI.presetInfo.gameObject.SetActive(!isTDM);
        presetUI.presetInfo_selected.gameObject.SetActive(!isTDM);
        
        presetUI_TDM.presetInfo.gameObject.SetActive(isTDM == true);
        presetUI_TDM.presetInfo_selected.gameObject.SetActive(isTDM == true);

        EquipTweenAlpha = new TweenAlpha[nowPresetUI.equipPreset.Length];
        for (int i = 0; i < nowPresetUI.equipPreset.Length; ++i)
        {
            EquipTweenAlpha[i] = nowPresetUI.equipPreset[i].GetComponent<TweenAlpha>();
        }

        // Raises every widget under the selected panel, inactive ones included, by one depth so it
        // draws above the plain info panel. Running this a second time would raise them again.
        UIWidget[] widgets = nowPresetUI.presetInfo_selected.GetComponentsInChildren<UIWidget>(true);
        for (int j = 0; j < widgets.Length; ++j)
        {
            widgets[j].depth += 1;
        }
        
        // In single mode the local player is looked up by the fixed ID 100; otherwise by the
        // account's player ID.
        var playerID = BSM_NetClient.Instance.SingleMode ? 100 : XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID;
        TypeDefine.ClientMatchingInfo playerInfo = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_playerID == playerID);

        nowPresetUI.presetInfo.Initialize(playerInfo, MyIngamePreset);
        nowPresetUI.presetInfo_selected.Initialize(playerInfo, MyIngamePreset);

        isInit = true;
    }

    public override void SetVisible(bool visible)
    {
         base.SetVisible(visible);

         if (visible)
         {
             isTween = false;

             Initialize();

             nowPresetUI.presetInfo.SetVisible(false);
             nowPresetUI.presetInfo_selected.SetVisible(false);
             UpdateEquipEnable();
         }         
    }

    /// <summary>
    /// Slot i counts as equipped when it exists in MyIngamePreset and equals the actor's current
    /// preset. For example, presets [3,5] with current preset 5 highlight only slot 1. Slots beyond
    /// the list show as not equipped.
    /// </summary>
    public void UpdateEquipEnable()
    {
        var nowEquipInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == BSM_NetClient.Instance.myActorID);
        for (int i = 0; i < nowPresetUI.equipPreset.Length; ++i)
        {
            var isEquip = i < MyIngamePreset.Count && MyIngamePreset[i] == nowEquipInfo.m_currentPreset;

            nowPresetUI.equipPreset[i].gameObject.SetActive(isEquip);
            nowPresetUI.equipPreset[i].alpha = isEquip == true ? 1 : 0;

            nowPresetUI.notEquipPreset[i].gameObject.SetActive(!isEquip);
            nowPresetUI.notEquipPreset[i].alpha = isEquip == true ? 0 : 1;
        }
    }

    public void OnClickEquip0()
    {
        OnClickEquip(0);
    }
    public void OnClickEquip1()
    {
        OnClickEquip(1);
    }

    /// <summary>
    /// Indexes past the preset list are ignored. Clicking the preset that is already equipped only
    /// hides the panels and sends no request.
    /// </summary>
    public void OnClickEquip(int index)
    {
        if (isTween)
            return;

        if (MyIngamePreset.Count <= index)
            return;

        var nowEquipInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == BSM_NetClient.Instance.myActorID);
        if (MyIngamePreset[index] == nowEquipInfo.m_currentPreset)
        {
            nowPresetUI.presetInfo.SetVisible(false);
            nowPresetUI.presetInfo_selected.SetVisible(false);
            isTween = false;
            return;
        }

        // The request is sent before the tween starts, and the highlight does not wait for any
        // reply.
        BSM_NetClient.Instance.Sender.Send_Host_Change_Preset(XEntityController.Entity.index, MyIngamePreset[index]);

        StartCoroutine(StartTween(index));        
    }

    /// <summary>
    /// Fades the clicked slot's highlight in and the others out, with every unequipped backing
    /// shown at full alpha. It then hides the panels after the first tween's duration.
    /// </summary>
    IEnumerator StartTween(int equipIndex)
    {
        isTween = true;
        for (int i = 0; i < EquipTweenAlpha.Length; ++i)
        {
            nowPresetUI.equipPreset[i].gameObject.SetActive(true);
            EquipTweenAlpha[i].from = i == equipIndex ? 0 : 1;
            EquipTweenAlpha[i].to = i == equipIndex ? 1 : 0;
            EquipTweenAlpha[i].ResetToBeginning();
            EquipTweenAlpha[i].PlayForward();
        }

        for (int i = 0; i < nowPresetUI.notEquipPreset.Length; ++i)
        {
            nowPresetUI.notEquipPreset[i].alpha = 1;
            nowPresetUI.notEquipPreset[i].gameObject.SetActive(true);            
        }
        yield return new WaitForSeconds(EquipTweenAlpha[0].duration);

        nowPresetUI.presetInfo.SetVisible(false);
        nowPresetUI.presetInfo_selected.SetVisible(false);
        isTween = false;
    }
    public void OnClickChangeButton()
    {
        if (isTween)
            return;

        // Both panels follow the visibility of presetInfo. Opening them refreshes the equipped
        // markers.
        bool visible = !nowPresetUI.presetInfo.Visible;
        nowPresetUI.presetInfo.SetVisible(visible);
        nowPresetUI.presetInfo_selected.SetVisible(visible);
        
        if (visible)
        {
            UpdateEquipEnable();
        }
    }
}
