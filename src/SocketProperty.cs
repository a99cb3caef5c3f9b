/*
 * Serializable bone attachment point; Clone makes a shallow member-wise copy that carries the
 * Vector3 offset by value.
 */
using System;
using UnityEngine;

[Serializable]
public class SocketProperty : ICloneable
{
    public string bonename;
    public Vector3 offset;
    [HideInInspector]
    public int bone;

    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
