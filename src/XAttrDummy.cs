/*
 * Waits in a coroutine until the entity manager returns an entity for Index. It then attaches an
 * XEntityAiPlayer to that entity, driven by a new instance of aiScript.
 */
using UnityEngine;
using System.Collections;

public class XAttrDummy : MonoBehaviour
{
    public TypeDefine.TEAM OWNER_TEAM = TypeDefine.TEAM.RED;
    public TypeDefine.ITEM_CODE characterCODE = TypeDefine.ITEM_CODE.ADAM;
    public TypeDefine.ITEM_CODE weaponCode = TypeDefine.ITEM_CODE.M4A1;
    public TypeDefine.ITEM_CODE gearCode_1 = TypeDefine.ITEM_CODE.FRAG_GRENADE;
    public TypeDefine.ITEM_CODE gearCode_2 = TypeDefine.ITEM_CODE.FRAG_GRENADE;
    public byte respawnPos = 0;


    public XEntityAiValues aiScript;
    [HideInInspector]
    public XEntity myEntity;

    public ushort Index;

    public IEnumerator Start()
    {
        // With no entity manager the coroutine ends at once and no AI is attached.
        if (XEntityManager.Instance == null)
            yield break;

        // Polls once per frame; as long as no entity is found for Index, the coroutine keeps
        // waiting.
        while (myEntity == null)
        {
            myEntity = XEntityManager.Instance.GetEntity(Index) as XEntity;
            yield return null;
        }

        XEntityAiPlayer aiPlayer = myEntity.gameObject.AddComponent<XEntityAiPlayer>();
        // Instantiate makes a new copy of aiScript, so changes at run time stay on this player's
        // copy.
        aiPlayer.AiObject = Instantiate<XEntityAiValues>(aiScript);
        yield break;
    }
}
