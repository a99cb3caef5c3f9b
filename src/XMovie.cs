using UnityEngine;

/// <summary>
/// Movie player of the card preview. The card screen only holds one and asks whether it is set,
/// so it has no members of its own.
/// </summary>
public class XMovie : MonoBehaviour
{
}
