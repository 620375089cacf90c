// Stand-in of NGUI: UIGrid and UITable (lay out their children in cells or rows and call onReposition).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public delegate void OnReposition();

	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = false;

	[NonSerialized] public OnReposition onReposition;
	[NonSerialized] public Comparison<Transform> onCustomSort;

	[SerializeField] protected bool mReposition = false;
	protected bool mInitDone = false;

	/// <summary>Setting it lays the grid out on its next Update.</summary>
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } get { return mReposition; } }

	/// <summary>The children that take part in the layout, in layout order.</summary>
	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform c = t.GetChild(i);
			// A child counts here when it is active itself, even under an inactive parent, whereas
			// NGUI's hideInactive goes by activeInHierarchy.
			if (!hideInactive || (c != null && c.gameObject.activeSelf)) list.Add(c);
		}
		if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
		{
			// Ties keep the children's sibling order here (SortStable), unlike NGUI, whose
			// List.Sort does not promise to keep it.
			if (sorting == Sorting.Alphabetic) SortStable(list, SortByName);
			else if (sorting == Sorting.Horizontal) SortStable(list, SortHorizontal);
			else if (sorting == Sorting.Vertical) SortStable(list, SortVertical);
			else if (onCustomSort != null) SortStable(list, onCustomSort);
			else Sort(list);
		}
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	static void SortStable(List<Transform> list, Comparison<Transform> cmp)
	{
		var indexed = new List<KeyValuePair<int, Transform>>();
		for (int i = 0; i < list.Count; ++i) indexed.Add(new KeyValuePair<int, Transform>(i, list[i]));
		indexed.Sort((a, b) => { int r = cmp(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
		for (int i = 0; i < list.Count; ++i) list[i] = indexed[i].Value;
	}

	// NGUI compares names with string.Compare, whose culture order on the device passes over hyphens: rows named 0, -1,
	// -2 ... (the leaderboards' wrap contents, RankView.cs:672) sort in that order.
	public static int SortByName(Transform a, Transform b)
	{
		int r = string.CompareOrdinal(a.name.Replace("-", ""), b.name.Replace("-", ""));
		return r != 0 ? r : string.CompareOrdinal(a.name, b.name);
	}
	public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	/// <summary>Custom order when no onCustomSort is given (subclasses may override).</summary>
	protected virtual void Sort(List<Transform> list) { }

	protected virtual void Init() { mInitDone = true; }

	protected virtual void Start()
	{
		if (!mInitDone) Init();
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>Places the children in cells (maxPerLine per line, 0 = one line), then calls onReposition.</summary>
	public virtual void Reposition()
	{
		if (!mInitDone) Init();
		mReposition = false;
		List<Transform> list = GetChildList();
		ResetPosition(list);
		if (onReposition != null) onReposition();
	}

	protected void ResetPosition(List<Transform> list)
	{
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			// CellSnap is laid out in rows like Horizontal here, unlike NGUI, which rounds each
			// child's own position to the nearest cell.
			Vector3 pos = arrangement == Arrangement.Vertical
				? new Vector3(cellWidth * y, -cellHeight * x, depth)
				: new Vector3(cellWidth * x, -cellHeight * y, depth);
			t.localPosition = pos;
			maxX = Math.Max(maxX, x);
			maxY = Math.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}

		if (pivot == UIWidget.Pivot.TopLeft || list.Count == 0) return;
		Vector2 po = UIWidget.GetPivotOffset(pivot);
		float fx, fy;
		if (arrangement == Arrangement.Vertical) { fx = Mathf.Lerp(0f, maxY * cellWidth, po.x); fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y); }
		else { fx = Mathf.Lerp(0f, maxX * cellWidth, po.x); fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y); }
		foreach (Transform t in list)
		{
			Vector3 p = t.localPosition;
			t.localPosition = new Vector3(p.x - fx, p.y - fy, p.z);
		}
	}
}

public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;

	[NonSerialized] public OnReposition onReposition;
	[NonSerialized] public Comparison<Transform> onCustomSort;

	[SerializeField] protected bool mReposition = false;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } get { return mReposition; } }

	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform c = transform.GetChild(i);
			// As in UIGrid, a child that is active itself is kept even under an inactive parent,
			// unlike NGUI, which checks activeInHierarchy.
			if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
		}
		if (sorting == Sorting.Alphabetic) list.Sort(UIGrid.SortByName);
		else if (sorting == Sorting.Horizontal) list.Sort(UIGrid.SortHorizontal);
		else if (sorting == Sorting.Vertical) list.Sort(UIGrid.SortVertical);
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	protected virtual void Start() { Reposition(); enabled = false; }

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>The size of a child: the widgets under it, from its own position.</summary>
	static Rect ChildRect(Transform child)
	{
		float xMin = 0f, xMax = 0f, yMin = 0f, yMax = 0f;
		bool any = false;
		foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 wc in w.worldCorners)
			{
				Vector3 p = child.InverseTransformPoint(wc);
				Vector3 s = child.localScale;
				float px = p.x * s.x, py = p.y * s.y;
				if (!any) { xMin = xMax = px; yMin = yMax = py; any = true; }
				else { xMin = Mathf.Min(xMin, px); xMax = Mathf.Max(xMax, px); yMin = Mathf.Min(yMin, py); yMax = Mathf.Max(yMax, py); }
			}
		}
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}

	/// <summary>Places the children in rows of columns (0 = one column), each as large as its widgets, then calls onReposition.</summary>
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		// A columns value of 0 stacks every child in one column here, unlike NGUI, which puts them
		// all in one row.
		int cols = columns > 0 ? columns : 1;
		var rects = new List<Rect>();
		foreach (Transform t in children) rects.Add(ChildRect(t));
		var colWidth = new float[cols];
		int rowCount = (children.Count + cols - 1) / cols;
		var rowHeight = new float[Math.Max(rowCount, 1)];
		for (int i = 0; i < children.Count; ++i)
		{
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], rects[i].width);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], rects[i].height);
		}
		float y = 0f;
		for (int r = 0; r < rowCount; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < children.Count; ++c)
			{
				int i = r * cols + c;
				Rect b = rects[i];
				Vector3 pos = children[i].localPosition;
				pos.x = x + padding.x - b.x;
				pos.y = direction == Direction.Down ? -(y + padding.y) - (b.y + b.height) : (y + padding.y) - b.y;
				children[i].localPosition = pos;
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
		if (onReposition != null) onReposition();
	}
}
