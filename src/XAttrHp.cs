/*
 * Heal-pack map attribute. When a player-layer entity below full HP touches it, the pack sends one
 * pick packet carrying value scaled by ten.
 */
using UnityEngine;

public class XAttrHp : XMapAttribute
{
    public override TypeDefine.MAPOBJECT_TYPE TYPE
    {
        get { return TypeDefine.MAPOBJECT_TYPE.HEALPACK; }
    }

    public override void TriggerCheck(Collider col)
    {
        // 재생성 시간이 0초보다 크거나
        // 획득하여 패킷을 보낸 상태면 통과
        if (0f < nowRemainRespawnTime || IsAlreadySended)
            return;

        XEntity entity = null;

        if (col.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.player))
        {
            entity = col.GetComponent<XEntity>();            
        }
        
        if (IsCanPickAttribute(entity))
        {
            TypeDefine.ObjectInfo info = new TypeDefine.ObjectInfo();
            info.m_id = entity.index;
            info.m_type = entity.entityType;
            // value is multiplied by ten and cast to short, so a value of 5 is sent as 50.
            BSM_NetClient.Instance.Sender.Send_Pick_MapObject(info, Index, (short)(value * 10));
            IsAlreadySended = true;
        }
    }

    /// <summary>
    /// A nowHPRate of 1 or more counts as full health and refuses the pick.
    /// </summary>
    public override bool IsCanPickAttribute(XRootEntity entity)
    {
        if (!base.IsCanPickAttribute(entity))
            return false;

        // 풀피일때는 획득 불가
        return entity.status.nowHPRate < 1f;
    }
}
