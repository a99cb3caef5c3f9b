/*
 * Enums for team membership, including None, and for actor roles.
 */
using UnityEngine;

public enum eGameTeamType
{
    None,
    Blue,
    Red,
}

public enum eGameActorType
{
    Tank,
    Medic,
    Sniper,
    Assassin,
    WalkingTower,
}
