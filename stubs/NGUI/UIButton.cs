// Stand-in of NGUI: UIButtonColor, UIButton, UIButtonScale (state colours and sprites, onClick).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	[SerializeField] protected Color mDefaultColor = Color.white;
	[SerializeField] protected bool mInitDone = false;
	protected State mState = State.Normal;

	public State state { get { return mState; } set { SetState(value, false); } }

	/// <summary>The target's colour in the normal state.</summary>
	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { mInitDone = true; mDefaultColor = value; if (mState == State.Normal) ApplyColor(value); }
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected UIWidget targetWidget
	{
		get { GameObject t = tweenTarget != null ? tweenTarget : gameObject; return t.GetComponent<UIWidget>(); }
	}

	protected virtual void Awake() { Init(); }

	/// <summary>Takes the target widget's colour as the normal colour, once.</summary>
	protected void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = targetWidget;
		if (w != null) mDefaultColor = w.color;
	}

	public Color GetStateColor(State s)
	{
		switch (s)
		{
			case State.Hover: return hover;
			case State.Pressed: return pressed;
			case State.Disabled: return disabledColor;
			default: return defaultColor;
		}
	}

	protected void ApplyColor(Color c)
	{
		UIWidget w = targetWidget;
		if (w != null) w.color = c;
	}

	public virtual void SetState(State s, bool instant)
	{
		Init();
		mState = s;
		// The colour is set at once whatever instant is, and duration is never used; NGUI's
		// UIButtonColor tweens to it over duration unless instant.
		ApplyColor(GetStateColor(s));
	}

	public void UpdateColor(bool instant) { SetState(mState, instant); }

	protected virtual void OnPress(bool isPressed)
	{
		if (!isEnabled) return;
		SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	protected virtual void OnEnable() { if (mInitDone && isEnabled) SetState(State.Normal, true); }
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public bool dragHighlight = false;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[SerializeField] bool mButtonEnabled = true;

	/// <summary>Whether the button reacts: it is enabled, not switched off, and its collider (if any) is on.</summary>
	public override bool isEnabled
	{
		get
		{
			if (!enabled || !mButtonEnabled) return false;
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			mButtonEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// <summary>The target sprite's sprite in the normal state.</summary>
	public string normalSprite
	{
		get { if (string.IsNullOrEmpty(mNormalSprite)) { UISprite sp = targetWidget as UISprite; if (sp != null) mNormalSprite = sp.spriteName; } return mNormalSprite; }
		set { mNormalSprite = value; if (mState == State.Normal) SetSprite(value); }
	}

	void SetSprite(string name)
	{
		UISprite sp = targetWidget as UISprite;
		if (sp != null && !string.IsNullOrEmpty(name)) sp.spriteName = name;
	}

	public override void SetState(State s, bool instant)
	{
		string normal = normalSprite;
		base.SetState(s, instant);
		switch (s)
		{
			case State.Hover: SetSprite(hoverSprite); break;
			case State.Pressed: SetSprite(pressedSprite); break;
			case State.Disabled: SetSprite(disabledSprite); break;
			default: SetSprite(normal); break;
		}
	}

	/// <summary>Gives every sprite under the button the colour of the state.</summary>
	public void UpdatChildSpriteColor(State s)
	{
		Color c = GetStateColor(s);
		foreach (UISprite sp in GetComponentsInChildren<UISprite>(true)) sp.color = c;
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	[SerializeField] Vector3 mScale;
	[SerializeField] bool mStarted = false;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		// The hover scale is never applied: this class has no OnHover, unlike NGUI's
		// UIButtonScale.
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
	}
}
