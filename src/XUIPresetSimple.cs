/*
 * Shows one preset as four cards: character, body, and two gear pieces, each under its own hanger
 * object. SetPresetInfo reads items 0 to 3 of the preset's item list in that fixed order and looks
 * each up in the item table. It then replaces that slot's card with a new card of the item's
 * grade. CreateCard chooses the small or middle prefab for that grade and clones it under the
 * hanger.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

public class XUIPresetSimple : MonoBehaviour
{
//Editor
    public GameObject CardHanger_Chara;
    public GameObject CardHanger_Weapon;
    public GameObject CardHanger_Gear1;
    public GameObject CardHanger_Gear2;

//protected
    protected XUICard cardCharacter = null;
    protected XUICard cardWeapon = null;
    protected XUICard cardGear1 = null;
    protected XUICard cardGear2 = null;

//
    public void Initialize() 
    {
        // This clears every child of each hanger, including cards left from earlier calls.
        GameDesignDataExtend.DestroyChildrenSafe(CardHanger_Chara.transform);
        GameDesignDataExtend.DestroyChildrenSafe(CardHanger_Weapon.transform);
        GameDesignDataExtend.DestroyChildrenSafe(CardHanger_Gear1.transform);
        GameDesignDataExtend.DestroyChildrenSafe(CardHanger_Gear2.transform);
    }

    public void SetPresetInfo(PresetSlotInfo _presetInfo, bool isUseSmall = true)
    {
        // cardCharacter stays null until a character card is created, so each call until then
        // clears all four hangers first.
        if ( this.cardCharacter == null )
        {
            Initialize();
        }
        //1. Capcity는 가장 메인이 되는 케릭터 정보.
        PresetSlotItem ItemInfo = _presetInfo.m_itemList[0];
        ITEM_Table.Row ItemTable = GameDesignDataExtend.GetItemTable(ItemInfo);
        // An item with no table row leaves its slot unchanged, so the previous card stays.
        if (ItemTable != null)
        {
            if (this.cardCharacter != null)
            {
                // The old card is destroyed before the new one is made, which keeps one card per
                // hanger.
                GameObject.DestroyImmediate(this.cardCharacter.gameObject);
            }
            cardCharacter = CreateCard(CardHanger_Chara, ItemTable.GRADE, isUseSmall);
            cardCharacter.Init(ItemInfo, true, false);
        }
        //2. Body
        ItemInfo = _presetInfo.m_itemList[1];
        ItemTable = GameDesignDataExtend.GetItemTable(ItemInfo);
        if (ItemTable != null)
        {
            if (this.cardWeapon != null)
            {
                GameObject.DestroyImmediate(this.cardWeapon.gameObject);
            }
            cardWeapon = CreateCard(CardHanger_Weapon, ItemTable.GRADE, isUseSmall);
            cardWeapon.Init(ItemInfo, true, false);
        }

        //3. Gear 1
        ItemInfo = _presetInfo.m_itemList[2];
        ItemTable = GameDesignDataExtend.GetItemTable(ItemInfo);
        if (ItemTable != null)
        {
            if (this.cardGear1 != null)
            {
                GameObject.DestroyImmediate(this.cardGear1.gameObject);
            }
            cardGear1 = CreateCard(CardHanger_Gear1, ItemTable.GRADE, isUseSmall);
            cardGear1.Init(ItemInfo, true, false);
        }

        //4. Gear 2
        ItemInfo = _presetInfo.m_itemList[3];
        ItemTable = GameDesignDataExtend.GetItemTable(ItemInfo);
        if (ItemTable != null)
        {
            if (this.cardGear2 != null)
            {
                GameObject.DestroyImmediate(this.cardGear2.gameObject);
            }
            cardGear2 = CreateCard(CardHanger_Gear2, ItemTable.GRADE, isUseSmall);
            cardGear2.Init(ItemInfo, true, false);
        }
        
    }

    protected XUICard CreateCard(GameObject cardParent, ITEMGRADE_GRADE grade, bool isUseSmall)
    {
        GameObject cardPrefab = null;
        
        // isUseSmall defaults to true, which selects the small prefab.
        if (isUseSmall)
        {
            cardPrefab = GameDesignDataExtend.GetCardPrefabSmall(grade).gameObject;
        }
        else
        {
            cardPrefab = GameDesignDataExtend.GetCardPrefabMiddle(grade).gameObject;
        }
        // The prefab is cloned as a child of the hanger, and the clone's XUICard is returned.
        return NGUITools.AddChild(cardParent, cardPrefab).GetComponent<XUICard>();
    }
}
