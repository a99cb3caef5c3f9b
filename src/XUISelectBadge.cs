/*
 * A badge picker. When shown, it rebuilds one item for each icon table row whose TYPE matches the
 * static iconType, highlights the static selectBadge and replays its tweens. Items report clicks
 * through UpdateSelect, which stores the choice and refreshes the highlight on every item. Apply
 * sends the chosen CODE to parentUI via SendMessage("UpdateBadge") and hides the window, so
 * callers set iconType, selectBadge and parentUI before showing it.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;
using GameDesignData;

public class XUISelectBadge : XUIBase
{
    public static ICON_Table.Row selectBadge;
    public static XUIBase parentUI;

    public static ICON_TYPE iconType;

    /// <summary>
    /// NonSerialized, so the spawned items are never saved with the object and the list starts
    /// empty.
    /// </summary>
    [System.NonSerialized]
    public List<XUISelectBadgeItem> badgeList = new List<XUISelectBadgeItem>();

    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject item;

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
        // Clearing first keeps a reopen from stacking a second set of items under the grid.
        ClearList();

        for (int i = 0; i < XTableManager.TableIcon.List.Count; i++)
        {
            if (XTableManager.TableIcon.List[i].TYPE != iconType)
            {
                continue;
            }

            GameObject      itemObj  = GameObject.Instantiate(item) as GameObject;
            itemObj.transform.parent = listGrid.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale    = Vector3.one;
            itemObj.transform.localRotation = Quaternion.identity;
            XUISelectBadgeItem eItem  = itemObj.GetComponent<XUISelectBadgeItem>();

            eItem.SetInfo(XTableManager.TableIcon.List[i]);

            badgeList.Add(eItem);
        }

        // Scroll reset and grid layout run after every item is added, so the layout includes all
        // of them.
        itemList.ResetPosition();
        listGrid.Reposition();

        UpdateSelect(selectBadge);

        UITweener[]             eTweeners   = gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < eTweeners.Length; ++i)
        {
            eTweeners[i].ResetToBeginning();
            eTweeners[i].PlayForward();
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

    public void UpdateSelect(ICON_Table.Row table)
    {
        selectBadge = table;

        // A null selection passes 0, which highlights only an item whose CODE casts to 0.
        int                 code    = (table == null) ? 0 : (int)table.CODE;
        for (int i = 0; i < badgeList.Count; i++)
        {
            badgeList[i].UpdateSelect(code);
        }
    }

    private void ClearList()
    {
        for (int i = 0; i < badgeList.Count; i++)
        {
            // DestroyImmediate removes the old children at once, so the Reposition later in
            // Initialize doesn't lay them out.
            DestroyImmediate(badgeList[i].gameObject);
        }

        badgeList.Clear();
    }

    public void OnClickClose()
    {
        // Hides by deactivating directly; selectBadge keeps the last choice for the next open.
        gameObject.SetActive(false);
    }

    public void OnClickApply()
    {
        if (selectBadge == null)
        {
            return;
        }
        
        if (parentUI != null)
        {
            // With DontRequireReceiver, a parent without an UpdateBadge method raises no error.
            parentUI.SendMessage("UpdateBadge", selectBadge.CODE, SendMessageOptions.DontRequireReceiver);
        }

        gameObject.SetActive(false);
    }
}
