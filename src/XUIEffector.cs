/*
 * Serializable data holders: a HUD entry keyed by id, and hit effect prefabs with a create count.
 */
using UnityEngine;

[System.Serializable]
public class XHUDObject
{
    public int id;

    /// <summary>
    /// Excluded from serialization, so only the id persists.
    /// </summary>
    [System.NonSerialized]
    public GameObject loadedHUD;

    public XHUDObject() { }
    public XHUDObject(int _id) { id = _id; }
}

[System.Serializable]
public class XUIEffectResources
{
    public GameObject[] hitEffects;
    public GameObject hitIndicator;
    public GameObject[] hitHUD;

    public int hitCreateCount = 10;
}
