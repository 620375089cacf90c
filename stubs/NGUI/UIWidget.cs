// Stand-in of NGUI: UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UIAtlas (what the code sets and reads; nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	/// <summary>An edge's anchor: the edge sits at relative (0 = left/bottom, 1 = right/top) of the target's rectangle plus absolute.</summary>
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	[SerializeField] protected float mAlpha = 1f;

	public virtual float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public bool isAnchored { get { return leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target; } }

	/// <summary>
	/// Empty in this stub; in NGUI, UIRect.UpdateAnchors recalculates the anchored rectangle,
	/// whereas here only the UIWidget override does that work.
	/// </summary>
	public virtual void UpdateAnchors() { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public bool autoResizeBoxCollider = false;

	public Color color { get { return mColor; } set { mColor = value; MarkAsChanged(); } }

	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = Mathf.Clamp01(value); color = c; } }

	public Pivot pivot { get { return mPivot; } set { mPivot = value; MarkAsChanged(); } }

	/// <summary>
	/// Only stores the value; in NGUI a depth change also re-sorts the widget within its panel's
	/// draw order.
	/// </summary>
	public int depth { get { return mDepth; } set { mDepth = value; } }

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get { return mWidth; }
		set { int v = Math.Max(value, minWidth); if (v != mWidth) { mWidth = v; OnSizeChanged(); } }
	}

	public int height
	{
		get { return mHeight; }
		set { int v = Math.Max(value, minHeight); if (v != mHeight) { mHeight = v; OnSizeChanged(); } }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public virtual Vector4 border { get { return Vector4.zero; } set { } }

	public virtual Texture mainTexture { get { return null; } set { } }
	public virtual Material material { get { return null; } set { } }

	/// <summary>Where the pivot lies in the widget's rectangle: (0,0) bottom-left, (1,1) top-right.</summary>
	public Vector2 pivotOffset { get { return GetPivotOffset(mPivot); } }

	public static Vector2 GetPivotOffset(Pivot p)
	{
		float x = (p == Pivot.TopLeft || p == Pivot.Left || p == Pivot.BottomLeft) ? 0f : (p == Pivot.TopRight || p == Pivot.Right || p == Pivot.BottomRight) ? 1f : 0.5f;
		float y = (p == Pivot.BottomLeft || p == Pivot.Bottom || p == Pivot.BottomRight) ? 0f : (p == Pivot.TopLeft || p == Pivot.Top || p == Pivot.TopRight) ? 1f : 0.5f;
		return new Vector2(x, y);
	}

	/// <summary>Corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = Math.Max(w, minWidth);
		mHeight = Math.Max(h, minHeight);
		OnSizeChanged();
	}

	protected virtual void OnSizeChanged() { MarkAsChanged(); }

	/// <summary>Called after a change of size or look: the collider follows the size when asked to.</summary>
	public virtual void MarkAsChanged() { if (autoResizeBoxCollider) ResizeCollider(); }

	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}

	/// <summary>Fits a BoxCollider on the same object to the widget's rectangle.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector3[] c = localCorners;
		box.center = (c[0] + c[2]) * 0.5f;
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}

	/// <summary>Places the anchored edges on their targets' rectangles (in the parent's space).</summary>
	public override void UpdateAnchors()
	{
		if (!isAnchored) return;
		Transform parent = transform.parent;
		Vector3[] c = localCorners;
		Vector3 pos = transform.localPosition;
		float left = pos.x + c[0].x, right = pos.x + c[2].x, bottom = pos.y + c[0].y, top = pos.y + c[2].y;
		float nl = left, nr = right, nb = bottom, nt = top;
		if (leftAnchor.target) nl = EdgeOf(leftAnchor, parent, true);
		if (rightAnchor.target) nr = EdgeOf(rightAnchor, parent, true);
		if (bottomAnchor.target) nb = EdgeOf(bottomAnchor, parent, false);
		if (topAnchor.target) nt = EdgeOf(topAnchor, parent, false);
		if (leftAnchor.target && !rightAnchor.target) nr = nl + mWidth;
		if (!leftAnchor.target && rightAnchor.target) nl = nr - mWidth;
		if (bottomAnchor.target && !topAnchor.target) nt = nb + mHeight;
		if (!bottomAnchor.target && topAnchor.target) nb = nt - mHeight;
		mWidth = Math.Max(Mathf.RoundToInt(nr - nl), minWidth);
		mHeight = Math.Max(Mathf.RoundToInt(nt - nb), minHeight);
		Vector2 po = pivotOffset;
		transform.localPosition = new Vector3(nl + po.x * mWidth, nb + po.y * mHeight, pos.z);
		OnSizeChanged();
	}

	static float EdgeOf(AnchorPoint a, Transform space, bool horizontal)
	{
		UIWidget w = a.target.GetComponent<UIWidget>();
		Vector3 lo, hi;
		if (w != null)
		{
			Vector3[] wc = w.worldCorners;
			lo = wc[0]; hi = wc[2];
		}
		else lo = hi = a.target.position;
		if (space != null) { lo = space.InverseTransformPoint(lo); hi = space.InverseTransformPoint(hi); }
		float from = horizontal ? lo.x : lo.y, to = horizontal ? hi.x : hi.y;
		return Mathf.Lerp(from, to, a.relative) + a.absolute;
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public virtual Type type { get { return mType; } set { mType = value; MarkAsChanged(); } }
	public Flip flip { get { return mFlip; } set { mFlip = value; MarkAsChanged(); } }
	public float fillAmount { get { return mFillAmount; } set { float v = Mathf.Clamp01(value); if (v != mFillAmount) { mFillAmount = v; MarkAsChanged(); } } }
}

/// <summary>A sprite's entry in an atlas.</summary>
[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
	public int borderLeft, borderRight, borderTop, borderBottom;
}

/// <summary>An atlas: a named list of sprites. An atlas whose prefab is not in the repository holds no sprites.</summary>
public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] Material material;

	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

	public Texture texture { get { return material != null ? material.mainTexture : null; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in mSprites)
			if (s != null && s.name == name) return s;
		return null;
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } } }

	public string spriteName { get { return mSpriteName; } set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } } }

	public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

	/// <summary>True when the atlas holds a sprite of this name.</summary>
	public bool isValid { get { return GetAtlasSprite() != null; } }

	public override Vector4 border
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			return sp == null ? Vector4.zero : new Vector4(sp.borderLeft, sp.borderBottom, sp.borderRight, sp.borderTop);
		}
		set { }
	}

	public override Texture mainTexture { get { return mAtlas != null ? mAtlas.texture : null; } set { } }

	/// <summary>Sizes the widget to its sprite's pixel size (sliced and tiled sprites keep their size).</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp == null || mType == Type.Sliced || mType == Type.Tiled) return;
		SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
	}

	public override Material material { get { return mMat; } set { if (mMat != value) { mMat = value; MarkAsChanged(); } } }

	/// <summary>Sizes the widget to its texture's pixel size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex == null || mType == Type.Sliced || mType == Type.Tiled) return;
		SetDimensions(Mathf.RoundToInt(tex.width * mRect.width), Mathf.RoundToInt(tex.height * mRect.height));
	}
}
