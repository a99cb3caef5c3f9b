/*
 * Fills a card's experience and upgrade panel from the item grade table row for the item's grade
 * and level.
 */
using UnityEngine;

public class XUICardDetail_Exp : XUIBase {

	public UILabel label_gainExp;
    public UILabel label_nowLevel;
	public UILabel label_nextLevel;
	public UILabel label_upgradePrice;
    public UILabel label_expBar;
    public UISprite sprite_Exp;

    public void SetInfoExp(TypeDefine.InventoryItem item)
	{
		GameDesignData.ITEM_Table.Row itemRow = item.GetItemTable();
		if(itemRow == null) return;
		
		
		GameDesignData.ITEMGRADE_Table.Row itemGradeRow = null;
		itemGradeRow = XTableManager.TableItemGrade.Get(itemRow.GRADE, itemRow.LEVEL);
		
		// Without a grade row, both level labels show the current level, the price and bar texts
		// are blank, and the bar is drawn full.
		if(itemGradeRow == null)
		{
			label_nowLevel.text = itemRow.LEVEL.ToString();
			label_nextLevel.text = itemRow.LEVEL.ToString();
			label_upgradePrice.text = string.Empty;
			label_expBar.text = string.Empty;
			sprite_Exp.fillAmount = 1f;
			if(label_gainExp != null)
            {
				label_gainExp.text = string.Empty;
            }
			return;
		}

        label_nowLevel.text = itemRow.LEVEL.ToString();
		label_nextLevel.text = (itemRow.LEVEL + 1).ToString();
		label_upgradePrice.text = itemGradeRow.NEED_GOLD.ToString();
		label_expBar.text = string.Format("{0}/{1}", item.m_exp, itemGradeRow.NEED_CARD);
		// Example: 3 experience against a NEED_CARD of 5 gives the text "3/5" and a fill of 0.6.
		sprite_Exp.fillAmount = (float)item.m_exp / (float)itemGradeRow.NEED_CARD;
		if(label_gainExp != null)
		{
			label_gainExp.text = string.Format("{0} EXP", itemGradeRow.GAIN_EXP);
		}
	}
}
