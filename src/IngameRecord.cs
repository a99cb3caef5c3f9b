/*
 * Serializable per-player match tally tied to a nickname; the constructor sets every counter to
 * zero so a record starts empty.
 */
using System;

[Serializable]
public struct IngameRecord
{
    public string nickName;
    public int Score;
    public int Kill;
    public int KillScore;
    public uint Support;
    public int Damage;
    public int Death;

    public IngameRecord(string _nickName)
    {
        nickName = _nickName;
        Score = 0;
        Kill = 0;
        KillScore = 0;
        Support = 0;
        Damage = 0;
        Death = 0;
    }    
}
