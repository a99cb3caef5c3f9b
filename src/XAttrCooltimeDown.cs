/*
 * Cooldown-type map attribute that destroys its own game object on Start. Its pick check accepts
 * only the local, living, non-ultimate entity.
 */
using UnityEngine;

public class XAttrCooltimeDown : XMapAttribute 
{
    public override TypeDefine.MAPOBJECT_TYPE TYPE
    {
        get {
            return TypeDefine.MAPOBJECT_TYPE.COOLTIME_OBJECT;
        }        
    }
    public override void Start()
    {
        Destroy(this.gameObject);
    }
    public override void Update() { }

    public override bool IsCanPickAttribute( XRootEntity entity)
    {
        // 내 캐릭터여야만 하며, 살아있어야하고, 액션쿨타임이 존재해야함.
        if (entity == null || entity.IsMyObject == false || entity.IsDead || entity.IsUltimate)
            return false;

        // Index 2 is the third action slot. A short array, an empty slot or a cooldown of zero or
        // less refuses the pick.
        if (entity.equipAction.Length < 3 || entity.equipAction[2] == null || entity.actionCoolTime.Length < 3 || entity.actionCoolTime[2] <= 0)            
            return false;

        return true;
    }
}
