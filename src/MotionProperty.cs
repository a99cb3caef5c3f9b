/*
 * Serializable animation settings: each Motion_t pairs an animation type with clip entries that
 * default speeds to 1 and blend time to 0.2.
 */
using System;

[Serializable]
public class MotionType_t
{
    public string clip;
    public float motionSpeed    = 1.0f;
    public float moveSpeed      = 1.0f;
    public float blendTime      = 0.2f;
}

[Serializable]
public class Motion_t
{
    public eANIMATION_TYPE motionType;
    public MotionType_t[] motionProperty;
}
