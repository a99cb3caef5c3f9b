using UnityEngine;

/// <summary>
/// Lets an object expose a screen rectangle that can be read and set.
/// </summary>
public interface XAI_Draggable
{
    Rect m_Rect { get; set; }
}
