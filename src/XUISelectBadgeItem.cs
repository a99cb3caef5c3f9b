/*
 * One entry in the badge picker. SetInfo stores the icon row, clears and hides the texture before
 * requesting the badge texture, and turns the highlight off. UpdateSelect shows the highlight only
 * when the given code equals the stored row's CODE. A click sends the stored row to the open
 * picker window.
 */
using UnityEngine;
using GameDesignData;
using TypeDefine;

public class XUISelectBadgeItem : XUIBase
{
    public GameObject imgSelect;
    public UITexture iconBadge;

    GameDesignData.ICON_Table.Row selectTable = null;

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

    public void SetInfo(ICON_Table.Row table)
    {
        selectTable = table;

        iconBadge.mainTexture = null;
        iconBadge.alpha = 0.0f;
        XUpdateManager.SetBadgeTexture(table.TYPE, (int)table.CODE, iconBadge, true);
        
        imgSelect.SetActive(false);
    }

    public void UpdateSelect(int code)
    {
        imgSelect.SetActive((ICON_CODE)code == selectTable.CODE);
    }

    public void OnClickSelect()
    {
        XUISelectBadge eWin = XUIManager.Instance.GetUIUnit(UI_CODE.SelectBadge) as XUISelectBadge;
        if (eWin != null)
        {
            eWin.UpdateSelect(selectTable);
        }
    }
}
