// Stand-in for NGUI's layout components (UIGrid, UITable), a Unity asset that can't be had here.
// Reposition really lays the children out: it orders them and sets their local positions.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	/// <summary>Cells in a line before the next line starts; 0 puts all in one line.</summary>
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>The children to lay out, in layout order.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	/// <summary>Puts the children in cells: along x then down (Horizontal) or down then along x
	/// (Vertical), starting at the grid's origin.</summary>
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ?
				new Vector3(cellWidth * x, -cellHeight * y, z) :
				new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	/// <summary>Children in a row before the next row starts; 0 puts all in one row.</summary>
	public int columns = 0;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>Puts the children in rows and columns, each cell as wide and high as the widest and
	/// highest widget of its column and row (padding around each), starting at the table's origin.</summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		int cols = columns > 0 ? columns : System.Math.Max(list.Count, 1);
		int rows = (list.Count + cols - 1) / cols;
		float[] widths = new float[cols];
		float[] heights = new float[rows];
		for (int i = 0; i < list.Count; ++i)
		{
			UIWidget w = list[i].GetComponent<UIWidget>();
			if (w == null) continue;
			widths[i % cols] = System.Math.Max(widths[i % cols], w.width);
			heights[i / cols] = System.Math.Max(heights[i / cols], w.height);
		}
		float sign = direction == Direction.Down ? -1f : 1f;
		float top = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float left = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
			{
				Transform t = list[r * cols + c];
				t.localPosition = new Vector3(left + padding.x + widths[c] * 0.5f, sign * (top + padding.y + heights[r] * 0.5f), t.localPosition.z);
				left += widths[c] + padding.x * 2f;
			}
			top += heights[r] + padding.y * 2f;
		}
	}
}
