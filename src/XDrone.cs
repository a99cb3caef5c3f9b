/*
 * Gear object that only marks its type as Drone and otherwise keeps all the base behaviour.
 */
using UnityEngine;

public class XDrone : XGearObject
{
    #region base method
    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Drone;
    }
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    #endregion
}
