/*
 * Switches the matching screen between its group panel and its waiting-room panel, with one of the
 * two visible at a time. Each time the screen is shown it starts on the group panel.
 */
using UnityEngine;

public class XUIMatching : XUIBase
{
    public XUIMatching_Group group;
    public XUIMatching_Waiting waiting;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            InitInformation();
        }
    }

    public void InitInformation()
    {
        SetGroup();
    }

    public void SetGroup()
    {
        group.SetVisible(true);
        waiting.SetVisible(false);
    }

    public void SetWaitingRoom()
    {
        group.SetVisible(false);
        waiting.SetVisible(true);
    }
}
