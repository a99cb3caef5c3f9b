using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Animation direction setting.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// The values are the sign of the direction: Forward is +1, Reverse is -1, and Toggle is 0
        /// with no sign.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// Whether the target will be disabled after an animation finishes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// These mirror Direction's signs: disable after reverse is -1, after forward is +1, and 0
        /// never disables.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// Whether the inactive target should be enabled at animation start.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0, so a default value leaves a disabled target as it is.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// Which UI event will trigger the animation.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// Unity stores serialized enum fields as numbers, so inserting a trigger before existing
        /// ones changes the trigger of every saved component that uses a later one.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
