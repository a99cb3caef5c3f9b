/*
 * A serializable set of turret aiming settings and transforms. range and shotDelay are not
 * serialized, so they start at 5 and 1 unless code sets them. XNexus reads useControl,
 * rotateSpeed, transYaw and transPitch.
 */
using UnityEngine;
using System;
using GameDesignData;
using TypeDefine;

[Serializable]
public class XTurretController
{
    public uint targetType;
    public float angle;
    public float rotateSpeed;
    public bool pierceWall;

    public Transform transShot;
    public Transform[] transMuzzleFlash;
    public Transform[] transLaser;

    public Transform[] transPitch;
    public Transform[] transYaw;

    public bool useControl = true;
    [NonSerialized]
    public float range = 5.0f;
    [NonSerialized]
    public float shotDelay = 1.0f;
}
