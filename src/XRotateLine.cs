/*
 * Turns the closed polygon of m_lineNode corners into evenly spaced points in lineNode when
 * enabled. Each frame it then feeds a leading fraction of those points to the LineRenderer. Every
 * rotateSpeed seconds it moves the first point to the end, so the drawn stretch crawls around the
 * loop.
 */
using UnityEngine;
using System.Collections.Generic;


public class XRotateLine : MonoBehaviour
{
    public List<Vector3> m_lineNode = new List<Vector3>();
    [HideInInspector] public List<Vector3> lineNode = new List<Vector3>();
    public float verLen = 20;
    [Range(0.01f, 1f)]
    public float drawLength = 1;
    public float rotateSpeed = 0.01f;
    public int type = 0;
    public Vector2 textureScaleRate;
    public Vector2 textureSpeedRate;
    private LineRenderer line;

    float dt = 0;

    void Start()
    {
    }


    void OnEnable()
    {
        ClearNode();

        if (m_lineNode.Count < 2)
        {
            return;
        }

        Vector3 begin = Vector3.zero;
        Vector3 end = Vector3.zero;
        Vector3 add = Vector3.zero;

        for (int i = 0; i < m_lineNode.Count; i++)
        {
            begin = m_lineNode[i];

            if (i + 1 < m_lineNode.Count)
            {
                end = m_lineNode[i + 1];
            }
            else
            {
                // The last corner connects back to the first, closing the loop.
                end = m_lineNode[0];
            }

            // Points per edge are the edge length over verLen, truncated: an edge of 50 with
            // verLen 20 gives 2 points, at begin and begin + 25. An edge shorter than verLen gives
            // 0 and adds no points.
            int count = (int)Mathf.Abs(Vector3.Magnitude(end - begin) / verLen);

            add = (end - begin) / (float)count;

            for (int j = 0; j < count; j++)
            {
                lineNode.Add((begin + add * j));
            }
        }

        if (line == null)
        {
            line = gameObject.GetComponent<LineRenderer>();
        }

        // Expects a LineRenderer on the object; the shader is set on its material instance.
        line.material.shader = Shader.Find("VGM/BlockAdditive");
    }

    void Update()
    {
        if (lineNode.Count <= 1)
        {
            return;
        }

        drawLine();
        RotateLine();
    }

    public void ClearNode()
    {
        lineNode.Clear();
    }

    public void drawLine()
    {
        if (line == null)
        {
            line = gameObject.GetComponent<LineRenderer>();
        }

        // E.g. 40 points with drawLength 0.5 gives 20; indices 1 to 19 are drawn, so positionCount
        // is 19 and point 0 is skipped.
        int drawLineCounter = (int)(lineNode.Count * drawLength);
        line.positionCount = drawLineCounter - 1;

        Vector3 temp;
        int setPostition = 0;
        for (int i = 1; i < drawLineCounter ; i++)
        {
            temp = lineNode[i];
            // Lifted by 0.1 on a copy, leaving lineNode itself unchanged.
            temp.y += 0.1f;
            line.SetPosition(setPostition++, temp);
        }
    }

    void RotateLine()
    {
        if (lineNode.Count < 2)
        {
            return;
        }

        // rotateSpeed acts as the seconds between shifts, so a larger value rotates more slowly.
        dt += Time.deltaTime;
        if (dt < rotateSpeed)
        {
            return;
        }

        dt = 0;

        // Appending the first point and then removing it rotates the list by one.
        lineNode.Add(lineNode[0]);
        lineNode.RemoveAt(0);
    }
}
