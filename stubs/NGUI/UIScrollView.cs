// Stand-in of NGUI: UIScrollView, UIDragScrollView, SpringPanel, UICenterOnChild, UIWrapContent, UIDragDropContainer.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Scrolling moves the panel's transform and shifts its clip offset back, so the clip rectangle slides over the content.</summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector2 customMovement = new Vector2(1f, 0f);

	[NonSerialized] public OnDragNotification onDragStarted;
	[NonSerialized] public OnDragNotification onDragFinished;

	[NonSerialized] public Vector3 currentMomentum = Vector3.zero;
	[NonSerialized] bool mPressed;
	[NonSerialized] bool mDragStarted;

	public UIPanel panel { get { UIPanel p = GetComponent<UIPanel>(); return p; } }

	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }

	/// <summary>The content's bounds in the panel's space: the widgets under the scroll view.</summary>
	public virtual Bounds bounds
	{
		get
		{
			Transform t = transform;
			bool any = false;
			Vector3 min = Vector3.zero, max = Vector3.zero;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				if (!w.enabled) continue;
				foreach (Vector3 wc in w.worldCorners)
				{
					Vector3 p = t.InverseTransformPoint(wc);
					if (!any) { min = max = p; any = true; }
					else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
				}
			}
			var b = new Bounds(Vector3.zero, Vector3.zero);
			if (any) b.SetMinMax(min, max);
			return b;
		}
	}

	/// <summary>No widget under the scroll view: there is nothing to position.</summary>
	static bool IsEmpty(Bounds b) { return b.size.x <= 0f && b.size.y <= 0f; }

	bool HasClipArea(out Vector4 clip)
	{
		UIPanel p = panel;
		clip = p != null ? p.finalClipRegion : Vector4.zero;
		return p != null && clip.z > 0f && clip.w > 0f;
	}

	public virtual bool shouldMoveHorizontally
	{
		get { Vector4 clip; if (!HasClipArea(out clip)) return false; float size = bounds.size.x; return size > clip.z; }
	}

	public virtual bool shouldMoveVertically
	{
		get { Vector4 clip; if (!HasClipArea(out clip)) return false; float size = bounds.size.y; return size > clip.w; }
	}

	/// <summary>Moves the content by a panel-space offset: the panel moves and its clip offset moves back.</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
		UpdateScrollbars();
	}

	/// <summary>Shows the part of the content at (x, y): 0 = left/top, 1 = right/bottom.</summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Vector4 clip;
		if (!HasClipArea(out clip)) return;
		Bounds b = bounds;
		if (IsEmpty(b)) return;
		DisableSpring();
		float dx = 0f, dy = 0f;
		if (canMoveHorizontally)
		{
			float left = b.min.x + x * (b.size.x - clip.z);
			dx = (left + clip.z * 0.5f) - clip.x;
		}
		if (canMoveVertically)
		{
			float top = b.max.y - y * (b.size.y - clip.w);
			dy = (top - clip.w * 0.5f) - clip.y;
		}
		MoveRelative(new Vector3(-dx, -dy, 0f));
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Back to the top-left of the content.</summary>
	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		SetDragAmount(0f, 0f, false);
		SetDragAmount(0f, 0f, true);
	}

	public void UpdatePosition() { UpdateScrollbars(false); }

	public void UpdateScrollbars() { UpdateScrollbars(true); }

	/// <summary>Sets the scroll bars' values from where the clip rectangle is over the content.</summary>
	public virtual void UpdateScrollbars(bool recalculateBounds)
	{
		Vector4 clip;
		if (!HasClipArea(out clip)) return;
		Bounds b = bounds;
		if (horizontalScrollBar != null && b.size.x > clip.z)
			SetBar(horizontalScrollBar, ((clip.x - clip.z * 0.5f) - b.min.x) / (b.size.x - clip.z));
		if (verticalScrollBar != null && b.size.y > clip.w)
			SetBar(verticalScrollBar, (b.max.y - (clip.y + clip.w * 0.5f)) / (b.size.y - clip.w));
	}

	static void SetBar(UIProgressBar bar, float v)
	{
		var saved = bar.onChange;
		bar.onChange = new List<EventDelegate>();
		bar.value = Mathf.Clamp01(v);
		bar.onChange = saved;
	}

	/// <summary>Brings the content back inside the clip rectangle. Returns whether it moved.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Vector4 clip;
		if (!HasClipArea(out clip)) return false;
		Bounds b = bounds;
		if (IsEmpty(b)) return false;
		Vector3 offset = ConstrainOffset(b, clip);
		if (!canMoveHorizontally) offset.x = 0f;
		if (!canMoveVertically) offset.y = 0f;
		if (offset.sqrMagnitude < 0.01f) return false;
		if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(offset);
		else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f).strength = 8f;
		return true;
	}

	/// <summary>How far the content must move so that it covers the clip rectangle from its top-left.</summary>
	static Vector3 ConstrainOffset(Bounds b, Vector4 clip)
	{
		float cl = clip.x - clip.z * 0.5f, cr = clip.x + clip.z * 0.5f, cb = clip.y - clip.w * 0.5f, ct = clip.y + clip.w * 0.5f;
		float ox = 0f, oy = 0f;
		if (b.size.x <= clip.z) ox = cl - b.min.x;
		else if (b.min.x > cl) ox = cl - b.min.x;
		else if (b.max.x < cr) ox = cr - b.max.x;
		if (b.size.y <= clip.w) oy = ct - b.max.y;
		else if (b.max.y < ct) oy = ct - b.max.y;
		else if (b.min.y > cb) oy = cb - b.min.y;
		return new Vector3(ox, oy, 0f);
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Scrolls by a wheel delta along the movement axis.</summary>
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f) return;
		DisableSpring();
		float d = delta * scrollWheelFactor * 100f;
		MoveRelative(canMoveVertically && !canMoveHorizontally ? new Vector3(0f, -d, 0f) : new Vector3(d, 0f, 0f));
		RestrictWithinBounds(true);
	}

	/// <summary>A touch on the content: on release after a drag, the content springs back inside and onDragFinished runs.</summary>
	public virtual void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed)
		{
			mPressed = true;
			mDragStarted = false;
			currentMomentum = Vector3.zero;
			DisableSpring();
		}
		else if (mPressed)
		{
			mPressed = false;
			if (!mDragStarted) return;
			mDragStarted = false;
			if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>Moves the content by a drag delta (in the panel's space) along the allowed axes.</summary>
	public virtual void Drag(Vector2 delta)
	{
		if (!mPressed || !enabled || !gameObject.activeInHierarchy) return;
		if (disableDragIfFits && !shouldMoveHorizontally && !shouldMoveVertically) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		if (movement == Movement.Custom) offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
		MoveRelative(offset);
	}

}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	protected virtual void Start() { FindScrollView(); }

	protected void FindScrollView()
	{
		if (scrollView == null && transform.parent != null) scrollView = transform.parent.GetComponentInParent<UIScrollView>();
		if (scrollView == null) scrollView = GetComponentInParent<UIScrollView>();
	}

	protected virtual void OnPress(bool pressed)
	{
		FindScrollView();
		if (scrollView != null && enabled && gameObject.activeInHierarchy) scrollView.Press(pressed);
	}

	protected virtual void OnDrag(Vector2 delta) { if (scrollView != null && enabled) scrollView.Drag(delta); }

	protected virtual void OnScroll(float delta) { if (scrollView != null && enabled) scrollView.Scroll(delta); }
}

/// <summary>Moves a panel towards a target position each frame, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	[NonSerialized] public OnFinished onFinished;

	protected virtual void Update() { AdvanceTowardsPosition(); }

	protected virtual void AdvanceTowardsPosition()
	{
		float delta = RealTime.deltaTime;
		Transform t = transform;
		Vector3 before = t.localPosition;
		float k = 1f - Mathf.Exp(-strength * delta);
		Vector3 after = Vector3.Lerp(before, target, k);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		Vector3 offset = after - before;
		UIScrollView sv = GetComponent<UIScrollView>();
		if (sv != null) sv.MoveRelative(offset);
		else
		{
			t.localPosition = after;
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.clipOffset = p.clipOffset - new Vector2(offset.x, offset.y);
		}
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>Centres the scroll view on the child nearest the clip centre (or on the one asked for).</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	[NonSerialized] public SpringPanel.OnFinished onFinished;
	[NonSerialized] public OnCenterCallback onCenter;

	[NonSerialized] UIScrollView mScrollView;
	[NonSerialized] GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	protected virtual void Start() { Recenter(); }

	void OnDragFinished() { if (enabled) Recenter(); }

	UIScrollView FindScrollView()
	{
		if (mScrollView == null)
		{
			mScrollView = GetComponentInParent<UIScrollView>();
			if (mScrollView != null) mScrollView.onDragFinished = OnDragFinished;
		}
		return mScrollView;
	}

	/// <summary>Centres on the active child nearest the clip centre.</summary>
	public virtual void Recenter()
	{
		UIScrollView sv = FindScrollView();
		if (sv == null || sv.panel == null) return;
		Vector3 centre = ClipCentreWorld(sv.panel);
		float best = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - centre).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		CenterOn(closest, centre);
	}

	static Vector3 ClipCentreWorld(UIPanel p)
	{
		Vector4 r = p.finalClipRegion;
		return p.transform.TransformPoint(new Vector3(r.x, r.y, 0f));
	}

	void CenterOn(Transform target, Vector3 panelCentre)
	{
		UIScrollView sv = FindScrollView();
		if (target == null || sv == null || sv.panel == null) return;
		Transform pt = sv.panel.transform;
		Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(panelCentre);
		if (!sv.canMoveHorizontally) offset.x = 0f;
		if (!sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		sv.currentMomentum = Vector3.zero;
		SpringPanel.Begin(pt.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
		mCenteredObject = target.gameObject;
		if (onCenter != null) onCenter(mCenteredObject);
	}

	public virtual void CenterOn(Transform target)
	{
		UIScrollView sv = FindScrollView();
		if (sv != null && sv.panel != null) CenterOn(target, ClipCentreWorld(sv.panel));
	}
}

/// <summary>
/// Keeps a few children in a row (itemSize apart) and moves the ones that leave the clip area to the other end,
/// calling onInitializeItem with each one's real index (its position in itemSize steps: 0, 1, 2... to the right, 0, -1, -2... downwards).
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex = 0;
	public int maxIndex = 0;
	public bool hideInactive = false;
	[NonSerialized] public OnInitializeItem onInitializeItem;

	[NonSerialized] protected Transform mTrans;
	[NonSerialized] protected UIPanel mPanel;
	[NonSerialized] protected UIScrollView mScroll;
	protected bool mHorizontal = false;
	protected bool mFirstTime = true;
	[NonSerialized] protected List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mPanel != null) mPanel.onClipMove += OnMove;
		mFirstTime = false;
	}

	protected virtual void OnMove(UIPanel panel) { WrapContent(); }

	protected bool CacheScrollView()
	{
		mTrans = transform;
		mPanel = GetComponentInParent<UIPanel>();
		mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
		if (mScroll == null) return false;
		// The row has no fixed end: the scroll view must not pull it back or spring it.
		mScroll.restrictWithinPanel = false;
		if (mScroll.dragEffect == UIScrollView.DragEffect.MomentumAndSpring) mScroll.dragEffect = UIScrollView.DragEffect.Momentum;
		mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
		return true;
	}

	void CollectChildren()
	{
		mChildren.Clear();
		for (int i = 0; i < mTrans.childCount; ++i)
		{
			Transform t = mTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeInHierarchy) mChildren.Add(t);
		}
	}

	/// <summary>Orders the children by their position along the scroll axis, then lines them up.</summary>
	public virtual void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		CollectChildren();
		if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal); else mChildren.Sort(UIGrid.SortVertical);
		ResetChildPositions();
	}

	/// <summary>Orders the children by name, then lines them up.</summary>
	public virtual void SortAlphabetically()
	{
		if (!CacheScrollView()) return;
		CollectChildren();
		mChildren.Sort(UIGrid.SortByName);
		ResetChildPositions();
	}

	protected virtual void ResetChildPositions()
	{
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	/// <summary>Moves children that left the clip area (by more than half the row) to the other end of the row.</summary>
	public virtual void WrapContent()
	{
		if (mTrans == null && !CacheScrollView()) return;
		if (mPanel == null || mChildren.Count == 0) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 clip = mPanel.finalClipRegion;
		Vector3 centerLocal = mTrans.InverseTransformPoint(mPanel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f)));
		float ext2 = extents * 2f;
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float distance = mHorizontal ? pos.x - centerLocal.x : pos.y - centerLocal.y;
			bool moved = false;
			if (distance < -extents) { if (mHorizontal) pos.x += ext2; else pos.y += ext2; moved = true; }
			else if (distance > extents) { if (mHorizontal) pos.x -= ext2; else pos.y -= ext2; moved = true; }
			if (moved)
			{
				int realIndex = mHorizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(pos.y / itemSize);
				if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
				{
					t.localPosition = pos;
					UpdateItem(t, i);
				}
			}
			else if (mFirstTime) UpdateItem(t, i);
			if (cullContent && mPanel.hasClipping)
			{
				float reach = (mHorizontal ? clip.z : clip.w) * 0.5f + itemSize * 0.5f;
				float d = mHorizontal ? t.localPosition.x - centerLocal.x : t.localPosition.y - centerLocal.y;
				bool active = Mathf.Abs(d) < reach;
				if (t.gameObject.activeSelf != active) t.gameObject.SetActive(active);
			}
		}
	}

	/// <summary>Calls onInitializeItem with the item's real index (its position in itemSize steps).</summary>
	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		Vector3 pos = item.localPosition;
		int realIndex = mHorizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(pos.y / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}

/// <summary>Marks an object where dragged items may be dropped; reparentTarget is where they go.</summary>
public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;

	protected virtual void Start() { if (reparentTarget == null) reparentTarget = transform; }
}
