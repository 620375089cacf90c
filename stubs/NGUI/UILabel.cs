// Stand-in of NGUI: UILabel, UIPanel, UIRoot and NGUIText (text is measured with a plain per-character metric; nothing is drawn).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeHeight, ResizeFreely }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] FontStyle mFontStyle = FontStyle.Normal;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] bool mEncoding = true;
	[SerializeField] bool mStateActive = true;
	[SerializeField] Color mActiveColor = Color.white;

	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (mText == v) return;
			mText = v;
			MarkAsChanged();
		}
	}

	public int fontSize { get { return mFontSize; } set { mFontSize = Math.Max(0, value); ProcessText(); } }
	public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; ProcessText(); } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }
	public int spacingX { get { return mSpacingX; } set { mSpacingX = value; ProcessText(); } }
	public int spacingY { get { return mSpacingY; } set { mSpacingY = value; ProcessText(); } }
	public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = Math.Max(0, value); } }
	public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; } }

	/// <summary>The size the text takes with the stand-in's metric (NGUIText).</summary>
	public Vector2 printedSize
	{
		get
		{
			string s = mEncoding ? NGUIText.StripSymbols(mText) : mText;
			bool wrap = mOverflow != Overflow.ResizeFreely;
			return NGUIText.CalculatePrintedSize(s, mFontSize, mSpacingX, mSpacingY, wrap ? mWidth : 0);
		}
	}

	/// <summary>Resizes the widget to its text where the overflow method asks for it.</summary>
	public void ProcessText()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		Vector2 size = printedSize;
		if (mOverflow == Overflow.ResizeFreely) mWidth = Math.Max(Mathf.CeilToInt(size.x), minWidth);
		mHeight = Math.Max(Mathf.CeilToInt(size.y), minHeight);
	}

	public override void MarkAsChanged()
	{
		ProcessText();
		base.MarkAsChanged();
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ProcessText();
	}

	/// <summary>
	/// Fits text into the label's width and the given height. Returns whether all of it fits; finalText is the
	/// part that fits.
	/// </summary>
	public bool Wrap(string text, out string finalText, int height)
	{
		int lineHeight = Math.Max(1, mFontSize + mSpacingY);
		int maxLines = Math.Max(1, (height + mSpacingY) / lineHeight);
		if (mMaxLineCount > 0) maxLines = Math.Min(maxLines, mMaxLineCount);
		List<string> lines = NGUIText.WrapLines(text ?? "", mFontSize, mSpacingX, mWidth);
		if (lines.Count <= maxLines) { finalText = text ?? ""; return true; }
		finalText = string.Join("\n", lines.GetRange(0, maxLines));
		return false;
	}

	/// <summary>
	/// The link ([url=...]) under a world position. The stand-in lays out no glyphs, so a position on the label hits its
	/// first link.
	/// </summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		List<string> urls = NGUIText.GetUrls(mText);
		return urls.Count > 0 ? urls[0] : null;
	}

	/// <summary>Greys the label out (false) or gives it back its colour (true).</summary>
	public void SetState(bool active)
	{
		if (active == mStateActive) return;
		mStateActive = active;
		if (!active) { mActiveColor = color; color = new Color(0.5f, 0.5f, 0.5f, color.a); }
		else color = mActiveColor;
	}
}

public class UIPanel : UIRect
{
	public enum Clipping { None, TextureMask, AlphaClip, SoftClip, ConstrainButDontClip }

	public delegate void OnClippingMoved(UIPanel panel);

	[SerializeField] int mDepth = 0;
	[SerializeField] Clipping mClipping = Clipping.None;
	[SerializeField] Vector4 mClipRange = Vector4.zero;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	/// <summary>Called when the clip offset moves (scroll views move it).</summary>
	[NonSerialized] public OnClippingMoved onClipMove;

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Clipping clipping { get { return mClipping; } set { mClipping = value; } }
	public bool hasClipping { get { return mClipping == Clipping.SoftClip || mClipping == Clipping.TextureMask || mClipping == Clipping.AlphaClip; } }

	/// <summary>Clip rectangle: x, y = centre, z, w = size, in the panel's space.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			mClipOffset = value;
			onClipMove?.Invoke(this);
		}
	}

	public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }

	/// <summary>Whether a world position is inside the clip rectangle (always, when the panel does not clip).</summary>
	public bool IsVisible(Vector3 worldPos)
	{
		if (mClipping == Clipping.None || mClipping == Clipping.ConstrainButDontClip) return true;
		Vector3 p = transform.InverseTransformPoint(worldPos);
		Vector4 r = finalClipRegion;
		return Mathf.Abs(p.x - r.x) <= r.z * 0.5f && Mathf.Abs(p.y - r.y) <= r.w * 0.5f;
	}

	/// <summary>Updates the panel's widgets' anchors at once.</summary>
	public void Refresh()
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			if (w.isAnchored) w.UpdateAnchors();
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>The virtual screen height that UI coordinates use.</summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle != Scaling.Flexible) return manualHeight;
			int h = Screen.height;
			if (h <= 0) return manualHeight;
			return Mathf.Clamp(h, minimumHeight, maximumHeight);
		}
	}
}

/// <summary>Text helpers: BBCode symbols and the stand-in's text metric (ASCII is half a font size wide, others a full one).</summary>
public static class NGUIText
{
	/// <summary>Length of an encoding symbol ([ff0000], [-], [b], [url=...], ...) at index, or 0.</summary>
	public static int ParseSymbol(string text, int index)
	{
		if (index >= text.Length || text[index] != '[') return 0;
		int close = text.IndexOf(']', index + 1);
		if (close < 0) return 0;
		string inner = text.Substring(index + 1, close - index - 1);
		if (inner.Length == 0) return 0;
		string lower = inner.ToLowerInvariant();
		bool known = inner == "-" || lower == "b" || lower == "/b" || lower == "i" || lower == "/i" || lower == "u" || lower == "/u" ||
			lower == "s" || lower == "/s" || lower == "sub" || lower == "/sub" || lower == "sup" || lower == "/sup" || lower == "c" || lower == "/c" ||
			lower == "/url" || lower.StartsWith("url=") || (IsHex(inner) && (inner.Length == 6 || inner.Length == 8 || inner.Length == 2));
		return known ? inner.Length + 2 : 0;
	}

	static bool IsHex(string s)
	{
		foreach (char c in s) if (!Uri.IsHexDigit(c)) return false;
		return true;
	}

	/// <summary>The text without its encoding symbols.</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		var sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			int n = ParseSymbol(text, i);
			if (n > 0) { i += n; continue; }
			sb.Append(text[i++]);
		}
		return sb.ToString();
	}

	/// <summary>The targets of the [url=...] links, in order.</summary>
	public static List<string> GetUrls(string text)
	{
		var urls = new List<string>();
		if (string.IsNullOrEmpty(text)) return urls;
		for (int i = text.IndexOf("[url=", StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf("[url=", i + 1, StringComparison.OrdinalIgnoreCase))
		{
			int close = text.IndexOf(']', i);
			if (close < 0) break;
			urls.Add(text.Substring(i + 5, close - i - 5));
		}
		return urls;
	}

	public static float GlyphWidth(char c, int fontSize) { return c < 128 ? fontSize * 0.5f : fontSize; }

	/// <summary>Breaks text into lines no wider than maxWidth (0 = no limit).</summary>
	public static List<string> WrapLines(string text, int fontSize, int spacingX, int maxWidth)
	{
		var lines = new List<string>();
		foreach (string para in (text ?? "").Split('\n'))
		{
			var line = new StringBuilder();
			float w = 0f;
			foreach (char c in para)
			{
				float gw = GlyphWidth(c, fontSize) + spacingX;
				if (maxWidth > 0 && w + gw > maxWidth && line.Length > 0) { lines.Add(line.ToString()); line.Clear(); w = 0f; }
				line.Append(c);
				w += gw;
			}
			lines.Add(line.ToString());
		}
		return lines;
	}

	public static Vector2 CalculatePrintedSize(string text, int fontSize, int spacingX, int spacingY, int maxWidth)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		List<string> lines = WrapLines(text, fontSize, spacingX, maxWidth);
		float width = 0f;
		foreach (string l in lines)
		{
			float w = 0f;
			foreach (char c in l) w += GlyphWidth(c, fontSize) + spacingX;
			width = Mathf.Max(width, w);
		}
		return new Vector2(width, lines.Count * fontSize + (lines.Count - 1) * spacingY);
	}
}
