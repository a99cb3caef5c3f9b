/*
 * Status panel for one card type. It fills the name, type, grade and cost labels, rebuilds a
 * middle-size card under cardHanger, and then fills the stat rows from the item info table. Each
 * row shows either a plain value or a before/after pair when the item can reach the next level.
 */
using UnityEngine;

public class XUICardDetail_Status : XUIBase {

    public UILabel label_descript;
    public UILabel label_cardName;
    public UILabel label_itemType;
    public UILabel label_grade;
    public UILabel label_cost;
    public GameObject cardHanger;
    public GameObject buttonSkin;
    public UISprite[] sprite_cost;
    public XUICardDetail_Status_Item[] statusItems;

    public GameObject playImage;
    public UITexture playTexture;
    private bool isPlaying;
    private XMovie movie;

    public Color enableColor = new Color(0x53 / 255f, 0x9A / 255f, 0xFF / 255f);
    public Color disableColor = new Color(0x41 / 255f, 0x4D / 255f, 0x5B / 255f);

    private XUICard cardUI;

    public void SettingItemInfo(TypeDefine.InventoryItem item)
    {
        GameDesignData.ITEM_Table.Row itemRow = item.GetItemTable();

        TypeDefine.ITEM_TYPE itemType = itemRow.TYPE;
        label_descript.text = itemRow.CONTENT.GetLocalize();
        label_cardName.text = itemRow.NAME.GetLocalize();
        label_itemType.text = itemType.ToString().GetLocalize();
        label_grade.text = itemRow.GRADE.GetLocalize();
		label_cost.text = itemRow.COST.ToString();
        if(buttonSkin != null)
        {
            buttonSkin.gameObject.SetActive(XSceneManager.CurrentSceneType != eSceneType.Ingame);
        }

        // Old children are removed first, so repeated calls do not stack cards under the hanger.
        GameDesignDataExtend.DestroyChildrenSafe(cardHanger.transform);
        var cardPrefabBig = itemRow.GRADE.GetCardPrefabMiddle();
        cardUI = NGUITools.AddChild(cardHanger, cardPrefabBig.gameObject).GetComponent<XUICard>();
        // SetItemStatusInfo later reads this card's m_Exp and m_Table, so the card must be built
        // and given its experience before that call.
        cardUI.m_Exp = item.m_exp;
        bool isOwned = XEntityManager.Instance.HasItem(item.m_itemCode);
        cardUI.Init(itemRow, (int)item.m_skinCode, isOwned, false);

        SetItemStatusInfo((int)itemRow.CODE, item.m_level);
	}

	void OnEnable()
	{
    }

	void OnDisable()
	{
    }

    private void SetItemStatusInfo(int code, short level)
    {
        var itemInfo = XTableManager.TableItemInfo.Get((TypeDefine.ITEM_CODE)code, level);
        if(itemInfo == null)
        {
            SetStatusClear();
            return;
        }

        var nextItemInfo = XTableManager.TableItemInfo.Get((TypeDefine.ITEM_CODE)code, (short)(level + 1));

        var itemGradeRow = XTableManager.TableItemGrade.Get(cardUI.m_Table.GRADE, level);
        // Before/after values are shown only when info rows exist for this level and the next, a
        // grade row exists for this level, and the card's experience reaches NEED_CARD.
        bool canUpgrade = (itemInfo != null && nextItemInfo != null && itemGradeRow != null && itemGradeRow.NEED_CARD <= cardUI.m_Exp);
        
		var keyValuePair = itemInfo.ToKeyValuePairList();
        var nextkeyValuePair = nextItemInfo.ToKeyValuePairList();

        int min = keyValuePair.Count;
        // Rows past the pair count, or whose key is empty, are hidden. Example: with 3 pairs and 5
        // rows, rows 0 to 2 show if their keys are set, and rows 3 and 4 are hidden.
        for(int i = 0; i < statusItems.Length; ++i)
        {   
            if(i < min)
            {
                if(!string.IsNullOrEmpty(keyValuePair[i].Key))
                {
                    if(canUpgrade)
                    {
                        statusItems[i].SetStatus_Upgrade(keyValuePair[i].Key, keyValuePair[i].Value, nextkeyValuePair[i].Value);
                    }
                    else
                    {
                        statusItems[i].SetStatus(keyValuePair[i].Key, keyValuePair[i].Value);
                    }

                    statusItems[i].gameObject.SetActive(true);
                    continue;
                }
            }
            statusItems[i].gameObject.SetActive(false);
        }
    }

    private void SetStatusClear()
    {
        for(int i = 0; i < statusItems.Length; ++i)
        {
            statusItems[i].gameObject.SetActive(false);
        }
    }
    
    public void OnClickPlay()
	{

	}

	public void OnPlayEnd()
	{
		// The play image is shown again only when both a movie and the image exist.
		if(movie != null && playImage != null)
		{
			isPlaying = false;
			playImage.SetActive(!isPlaying);
		}
	}
}
