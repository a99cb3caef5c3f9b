/*
 * Holds the tunable movement, look sensitivity, angle limit, stick range and jump values, with
 * defaults set in the field initializers. GetValue and SetValue reach each field through
 * MoveValueType, GetSaveKeyMoveValue turns a MoveValueType into a per-setting key string, and
 * DeepCopy copies every field from one instance into another. The enum, both switches and DeepCopy
 * all list the same fifteen settings, so a new field has to be added in all four places.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store an instance as a serialized field, so values saved there replace
/// these initializers.
/// </summary>
[Serializable]
public class Move_Value
{
    /// <summary>
    /// 이동속도 관련 변수
    /// </summary>
    public float speed_F = 6;
    public float speed_LR = 5.5f;
    public float speed_B = 4.5f;

    /// <summary>
    /// 조절감도 관련 변수
    /// </summary>
    public float sensitiveTotalPow = 0.1f;
    public float sensitivePowX = 0.6f;
    public float sensitivePowY = 0.6f;
    public float sensitivePowZoomX = 0.6f;
    public float sensitivePowZoomY = 0.6f;

    /// <summary>
    /// 각도 관련 변수
    /// </summary>
    public float yAngleMax = 90;

    /// <summary>
    /// 키를 누르는것 최대 시간
    /// </summary>
    public float moveMaxSecond = 1;

    /// <summary>
    /// 스틱의 최소와 최대
    /// </summary>
    public float moveStickDeadZone = 0.1f;
    public float moveStickMaxZone = 100;

    /// <summary>
    /// 점프조정 관련 변수
    /// </summary>
    public float jumpLandingHeight = 0.5f;
    public float jumpPower = 8;
    public float jumpDecrease = 2;

    /// <summary>
    /// Members take implicit ints from 0 in the listed order, so speed_F is 0 and jumpDecrease is
    /// 14; this order differs from the field order, and reordering would change any value already
    /// stored as a number.
    /// </summary>
    public enum MoveValueType
    {
        speed_F,
        speed_LR,
        speed_B,
        sensitivePowX,
        sensitivePowY,
        sensitivePowZoomX,
        sensitivePowZoomY,
        yAngleMax,
        moveMaxSecond,
        moveStickDeadZone,
        moveStickMaxZone,
        jumpLandingHeight,
        jumpPower,
        sensitiveTotalPow,
        jumpDecrease,
    }

    public float GetValue(MoveValueType value)
    {
        switch (value)
        {
            case MoveValueType.speed_F: return speed_F;
            case MoveValueType.speed_LR: return speed_LR;
            case MoveValueType.speed_B: return speed_B;
            case MoveValueType.sensitivePowX: return sensitivePowX;
            case MoveValueType.sensitivePowY: return sensitivePowY;
            case MoveValueType.sensitivePowZoomX: return sensitivePowZoomX;
            case MoveValueType.sensitivePowZoomY: return sensitivePowZoomY;
            case MoveValueType.yAngleMax: return yAngleMax;
            case MoveValueType.moveMaxSecond: return moveMaxSecond;
            case MoveValueType.moveStickDeadZone: return moveStickDeadZone;
            case MoveValueType.moveStickMaxZone: return moveStickMaxZone;
            case MoveValueType.jumpLandingHeight: return jumpLandingHeight;
            case MoveValueType.jumpPower: return jumpPower;
            case MoveValueType.sensitiveTotalPow: return sensitiveTotalPow;
            case MoveValueType.jumpDecrease: return jumpDecrease;
        }

        // Reached only for an int cast to MoveValueType that names no member, for example
        // (MoveValueType)20, which reads as 0 rather than throwing.
        return 0;
    }

    /// <summary>
    /// Values outside the enum match no case and are ignored; no range check is made, so negative
    /// or zero speeds are stored as given.
    /// </summary>
    public void SetValue(MoveValueType _type, float _value)
    {
        switch (_type)
        {
            case MoveValueType.speed_F: speed_F = _value; break;
            case MoveValueType.speed_LR: speed_LR = _value; break;
            case MoveValueType.speed_B: speed_B = _value; break;
            case MoveValueType.sensitivePowX: sensitivePowX = _value; break;
            case MoveValueType.sensitivePowY: sensitivePowY = _value; break;
            case MoveValueType.sensitivePowZoomX: sensitivePowZoomX = _value; break;
            case MoveValueType.sensitivePowZoomY: sensitivePowZoomY = _value; break;
            case MoveValueType.yAngleMax: yAngleMax = _value; break;
            case MoveValueType.moveMaxSecond: moveMaxSecond = _value; break;
            case MoveValueType.moveStickDeadZone: moveStickDeadZone = _value; break;
            case MoveValueType.moveStickMaxZone: moveStickMaxZone = _value; break;
            case MoveValueType.jumpLandingHeight: jumpLandingHeight = _value; break;
            case MoveValueType.jumpPower: jumpPower = _value; break;
            case MoveValueType.sensitiveTotalPow: sensitiveTotalPow = _value; break;
            case MoveValueType.jumpDecrease: jumpDecrease = _value; break;
        }
    }

    public static string GetSaveKeyMoveValue(MoveValueType type)
    {
        // Uses the enum member name, so jumpPower gives CONTROL_MOVE_VALUE_jumpPower; renaming a
        // member changes its key, and an undefined value such as 20 gives CONTROL_MOVE_VALUE_20.
        return $"CONTROL_MOVE_VALUE_{type.ToString()}";
    }

    /// <summary>
    /// Every field is a float, so plain assignment leaves target independent of origin; both must
    /// be non-null, and passing the same instance for both changes nothing.
    /// </summary>
    public static void DeepCopy(Move_Value origin, Move_Value target)
    {
        target.speed_F = origin.speed_F;
        target.speed_LR = origin.speed_LR;
        target.speed_B = origin.speed_B;
        target.sensitivePowX = origin.sensitivePowX;
        target.sensitivePowY = origin.sensitivePowY;
        target.sensitivePowZoomX = origin.sensitivePowZoomX;
        target.sensitivePowZoomY = origin.sensitivePowZoomY;
        target.yAngleMax = origin.yAngleMax;
        target.moveMaxSecond = origin.moveMaxSecond;
        target.moveStickDeadZone = origin.moveStickDeadZone;
        target.moveStickMaxZone = origin.moveStickMaxZone;
        target.jumpLandingHeight = origin.jumpLandingHeight;
        target.jumpPower = origin.jumpPower;
        target.sensitiveTotalPow = origin.sensitiveTotalPow;
        target.jumpDecrease = origin.jumpDecrease;
    }
    

}
