/*
 * A portal that, while working, scans the entity list for locally owned entities near its entrance
 * and reports the first valid one to the server as entering. SetParameter places the portal and
 * its entrance, taking the entrance either from the first sub-position or from the team's first
 * group portal point. It then loads the action and that action's first command, which supplies the
 * squared trigger range. After each report, scanning pauses for one second through sendDelay.
 * Without a command the portal never reports.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;
using GameDesignData;

public class XPortal : XGearObject
{
    public GameObject enterancePotal;
    public GameObject exitPotal;

    /// <summary>
    /// SetParameter fills action and command. sqrRange holds the squared radius so that distance
    /// checks can skip a square root.
    /// </summary>
    private ACTION_Table.Row action = null;
    private COMMAND_Table.Row command = null;
    private float sendDelay = 0.0f;

    private float sqrRange = 0.0f;

    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Portal;
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        
        if (IsWork == false)
        {
            return;
        }

        UpdateTargetCheck();
    }

    void UpdateTargetCheck()
    {
        // The countdown runs before any other check. Once it passes zero it keeps falling until a
        // report sets it back to 1.
        sendDelay -= Time.deltaTime;

        if (sendDelay > 0.0f)
        {
            return;
        }
        
        if (IsWork == false || command == null)
        {
            return;
        }

        float range = 0.0f;

        for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
        {
            XRootEntity target = XEntityManager.Instance._entityList[i];

            // Only locally owned entities are checked, so each client reports its own entities.
            if (target == null || target.IsMyObject == false)
            {
                continue;
            }

            if (target.IsAptTarget(false) == false || XActionManager.CheckTargetType(this, target, command.TARGET) == false)
            {
                continue;
            }

            if (XActionManager.CheckCondition(target, command.CONDITION_TYPE, command.CONDITION_VALUE) == false)
            {
                continue;
            }

            // The distance is measured from the entrance, not from the portal's own position.
            range = Vector3.SqrMagnitude(enterancePotal.transform.position - target.transform.position);

            // The target must be strictly inside the range. For example, an AOE_1 of 300 gives 3
            // units and a sqrRange of 9: a target 2.9 units away (8.41) triggers, but one exactly
            // 3 units away does not.
            if (sqrRange > range)
            {
                ObjectInfo obj = new ObjectInfo();
                obj.m_type = target.entityType;
                obj.m_id = target.index;

                Vector3D vPos = target.transform.position.ToVector3D();
                Vector3D vRot = target.transform.rotation.eulerAngles.ToVector3D();

                BSM_NetClient.Instance.Sender.Send_EAObject_Control(index, action.CODE, command.ID, obj, vPos, vRot, OCCUPYING_AREA.IN);
                sendDelay = 1.0f;
                // Returning after the first match means at most one entity is reported per
                // one-second window.
                return;
            }
        }
    }

    public override void SetParameter(ushort objID, XRootEntity _owner, ITEM_CODE spawnItem, ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TEAM team, 
                                        List<Vector3D> subPos, List<Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);

        transform.position = pos;
        transform.rotation = Quaternion.Euler(rot);

        if (subPos != null && subRot != null && subPos.Count > 0 && subRot.Count > 0)
        {
            enterancePotal.transform.position = subPos[0].ToVector3();
            // The entrance gets only a Y rotation, taken from the direction toward the portal body
            // minus 90 degrees.
            Quaternion lookRot = Quaternion.LookRotation(transform.position - enterancePotal.transform.position);
            enterancePotal.transform.rotation = Quaternion.Euler(0f, lookRot.eulerAngles.y - 90f, 0f);
        }
        else
        {
            Transform startPos = null;

            // Any team other than BLUE uses the red portal point.
            if (TeamType == TEAM.BLUE)
            {
                startPos = XGroup.Instance.GetBluePortal(0);
            }
            else
            {
                startPos = XGroup.Instance.GetRedPortal(0);
            }

            enterancePotal.transform.position = startPos.position;
            enterancePotal.transform.rotation = startPos.rotation;
        }

        command = null;

        action = XTableManager.TableAction.Get(table.ACTION, table.LEVEL);

        if (action != null)
        {
            ActionTargetInfo param = new ActionTargetInfo();
            param.m_installPos = transform.position.ToVector3D();
            param.m_installRot = transform.rotation.eulerAngles.ToVector3D();
            param.m_targetInfo = new ObjectInfo();

            // This loads command index 1 of the action, at the action's level.
            command = XTableManager.TableCommand.Get(action.CODE, 1, action.LEVEL);
        }

        // AOE_1 is scaled by 0.01 and then squared. Without a command the range is zero, so no
        // target can be close enough.
        sqrRange = command != null ? (float)command.AOE_1 * 0.01f : 0.0f;
        sqrRange = sqrRange * sqrRange;
        sendDelay = 0.0f;

        if (IsEnemy == false)
        {
            // UAVShader runs only for portals that are not enemies.
            UAVShader();
        }
    }

    protected override void BreakGearObject()
    {
        base.BreakGearObject();
    }

    protected override void HideObject()
    {
        base.HideObject();
    }

    public override void DestroyGearObject()
    {
        base.DestroyGearObject();
    }
}
