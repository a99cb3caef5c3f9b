using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Trajectory line of a throw: the thrower adds the flight points one by one and the LineRenderer
/// beside this component draws them in order.
/// </summary>
public class XLine : MonoBehaviour
{
    [HideInInspector] public List<Vector3> lineNode = new List<Vector3>();
    private LineRenderer line;

    public void ClearNode()
    {
        lineNode.Clear();
        drawLine();
    }

    public void CreateNode(Vector3 node)
    {
        lineNode.Add(node);
        drawLine();
    }

    void drawLine()
    {
        if (line == null)
        {
            line = gameObject.GetComponent<LineRenderer>();
            if (line == null)
                return;
        }

        line.positionCount = lineNode.Count;
        for (int i = 0; i < lineNode.Count; i++)
        {
            line.SetPosition(i, lineNode[i]);
        }
    }
}
