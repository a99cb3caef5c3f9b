/*
 * Keeps a static pool of ten inactive instances per decal prefab under one shared holder object,
 * and reuses them in turn to place decals. Awake creates the holder and this prefab's pool on
 * first use. DecalEnable takes the next slot, records this component as its owner and places it.
 * OnDestroy hides only the slots this component still owns. Pools are keyed by the prefab's hash
 * code, so every component with the same prefab shares one pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class NcDecalGenerator : NcEffectBehaviour
{
    class DecalObject
    {
        public GameObject decalObject;
        public NcDecalGenerator owner;
    }

    class DecalPool
    {
        public int nextIndex;
        public DecalObject[] decalObejcts;

        public DecalObject GetDecal()
        {
            int curIndex = nextIndex;
            // The index wraps, so after slot 9 the next call returns slot 0 and the oldest decal
            // is reused, even if it is still shown.
            nextIndex = ++nextIndex % DECAL_POOLING_COUNT;
            return decalObejcts[curIndex];
        }
    }

    private static Transform decalParent;
    private static Dictionary<int, DecalPool> decalPool = new Dictionary<int, DecalPool>();
    private static readonly int DECAL_POOLING_COUNT = 10;

    public GameObject DecalPrefab;
    private int PrefabHash;

    public void Awake()
    {
        // When no holder exists or the old one has been destroyed, existing pools are dropped so
        // they are rebuilt under the new holder.
        if (decalParent == null)
        {
            decalParent = new GameObject("_geardecalinstance").transform;
            decalPool.Clear();
        }

        PrefabHash = DecalPrefab.GetHashCode();
        if (!decalPool.ContainsKey(PrefabHash))
        {
            DecalObject[] tempDecalObjectPool = new DecalObject[DECAL_POOLING_COUNT];
            for (int i = 0; i < DECAL_POOLING_COUNT; ++i)
            {
                DecalObject decalObject = new DecalObject();

                decalObject.decalObject = Instantiate(DecalPrefab) as GameObject;
                decalObject.decalObject.transform.parent = decalParent;
                decalObject.decalObject.SetActive(false);
                decalObject.owner = null;

                tempDecalObjectPool[i] = decalObject;
            }
            DecalPool tempDecalPool = new DecalPool();
            tempDecalPool.decalObejcts = tempDecalObjectPool;
            tempDecalPool.nextIndex = 0;
            decalPool[PrefabHash] = tempDecalPool;
        }
    }

    /// <summary>
    /// values must hold a Vector3 at index 0 and a Quaternion at index 1, or the casts throw.
    /// </summary>
    public void DecalEnable(object[] values)
    {
        if (!decalPool.ContainsKey(PrefabHash))
        {
            return;
        }

        Vector3 position = (Vector3)values[0];
        Quaternion rotation = (Quaternion)values[1];

        DecalObject decalInstance = decalPool[PrefabHash].GetDecal();
        decalInstance.owner = this;
        // Turning the instance off and on again makes it go through activation anew even when it
        // is already active.
        decalInstance.decalObject.SetActive(false);
        decalInstance.decalObject.SetActive(true);
        decalInstance.decalObject.transform.position = position;
        decalInstance.decalObject.transform.rotation = rotation;
        // The int overload of Random.Range excludes its maximum, so the extra yaw is a whole
        // number from -90 to 89 degrees.
        decalInstance.decalObject.transform.localRotation = decalInstance.decalObject.transform.localRotation * Quaternion.Euler(0, Random.Range(-90, 90), 0);
        decalInstance.decalObject.transform.localScale = DecalPrefab.transform.localScale;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // The indexer throws if no pool exists for this hash.
        DecalPool tempDecalPool = decalPool[PrefabHash];

        for (int i = 0; i < tempDecalPool.decalObejcts.Length; i++)
        {
            // Slots since taken by another component have a different owner and stay visible.
            if (tempDecalPool.decalObejcts[i] != null && tempDecalPool.decalObejcts[i].owner == this)
            {
                if (tempDecalPool.decalObejcts[i].decalObject != null)
                {
                    tempDecalPool.decalObejcts[i].decalObject.SetActive(false);
                    tempDecalPool.decalObejcts[i].owner = null;
                }
            }
        }
    }
}
