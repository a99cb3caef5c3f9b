/*
 * Attaches AI control to the XRootEntity found in this object's children. While enabled, it flags
 * the entity as AI, clones AiObject, initializes the clone with the entity and calls the clone's
 * Update every frame; when disabled, it sets the entity back to PLAYER. Frames are only driven in
 * single mode or on the host, so other network clients never run the AI locally.
 */
using System;
using System.Collections;
using UnityEngine;

public class XEntityAiPlayer : MonoBehaviour
{
    public XEntityAiValues AiObject;
    private XEntityAiValues nowAI;

    private XRootEntity entity;
    [NonSerialized] public XEntityAiValues cloneAIObject;

    private readonly bool UseUpdate = true;

    private void SetAIObject()
    {
        if (entity == null) {
            entity = GetComponentInChildren<XRootEntity>();
            if (entity != null) {
                entity._isAI = true;
                entity.actorType = TypeDefine.ACTOR_TYPE.AI;
            }
        }

        // Instantiate makes a new copy on each call, so Init and Update change only that copy,
        // never the AiObject reference that AiUpdate compares against.
        if (entity != null && AiObject != null) {
            cloneAIObject = Instantiate(AiObject);
            cloneAIObject.Init(entity);
        }
    }

    private void OnEnable()
    {
        if (entity != null) {
            entity._isAI = true;
            entity.actorType = TypeDefine.ACTOR_TYPE.AI;
        }

        SetAIObject();
        
        if(!UseUpdate)
        {
            StartCoroutine("CoroutineUpdate");
        }
    }

    private void OnDisable()
    {
        if (entity != null)
        {
            entity._isAI = false;
            entity.actorType = TypeDefine.ACTOR_TYPE.PLAYER;
        }
    }

    private void Update()
    {
        if (!UseUpdate)
            return;

        if (BSM_NetClient.Instance.SingleMode == false && BSM_NetClient.Instance.IsHost == false)
            return;

        AiUpdate();
    }

    private IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            if (BSM_NetClient.Instance.SingleMode == false && BSM_NetClient.Instance.IsHost == false)
                yield break;

            AiUpdate();

            yield return null;
        }
    }

    private void AiUpdate()
    {
        // nowAI starts null, so the first update with an AiObject set runs SetAIObject; assigning
        // a different AiObject later swaps in a new clone.
        if (AiObject != nowAI) {
            nowAI = AiObject;
            SetAIObject();
        }
        
        if (cloneAIObject != null)
            cloneAIObject.Update();
    }

    private void OnDrawGizmos()
    {
        if (cloneAIObject == null || cloneAIObject.corner == null)
            return;

        // Draws segments between consecutive corner points, limited by both cornerLength and the
        // array size; cornerLength 3 with five points draws 0-1 and 1-2.
        for (int a = 0; a < cloneAIObject.cornerLength - 1 && a < cloneAIObject.corner.Length - 1; a++) {
            Gizmos.DrawLine(cloneAIObject.corner[a], cloneAIObject.corner[a + 1]);
        }
    }
}
