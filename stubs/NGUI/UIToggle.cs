// Stand-in of NGUI: UIToggle, UIToggledObjects, UIInput, UIProgressBar, UISlider (values and the onChange/onSubmit lists).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	/// <summary>Toggles of the same non-zero group are exclusive.</summary>
	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = false;
	[SerializeField] bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else Set(value);
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	/// <summary>A tap switches the toggle; a checked toggle of a group that must keep one stays checked.</summary>
	void OnClick()
	{
		if (!enabled) return;
		if (!mStarted) Start();
		if (group != 0 && mIsActive && !optionCanBeNone) return;
		value = !value;
	}

	void Set(bool state)
	{
		if (!mStarted) { mIsActive = state; startsActive = state; return; }
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle t in list.ToArray())
				if (t != this && t != null && t.group == group) t.Set(false);
		}
		mIsActive = state;
		// This stub sets the sprite's alpha at once; NGUI's UIToggle fades the active sprite with
		// a short alpha tween unless the change is instant.
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}

/// <summary>Shows the objects of <c>activate</c> while its toggle is on and those of <c>deactivate</c> while it is off.</summary>
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake() { EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle); }

	public void Toggle()
	{
		bool val = UIToggle.current.value;
		if (!enabled) return;
		foreach (GameObject go in activate) NGUITools.SetActive(go, val);
		foreach (GameObject go in deactivate) NGUITools.SetActive(go, !val);
	}
}

/// <summary>
/// This stub takes no typed text, unlike NGUI's UIInput, which edits its value from the keyboard
/// while it is selected; here the value changes only through the value setter.
/// </summary>
public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }

	public static UIInput current;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public int characterLimit = 0;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (mValue == v) { UpdateLabel(); return; }
			mValue = v;
			UpdateLabel();
			UIInput prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	void Start()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null && string.IsNullOrEmpty(mDefaultText) && string.IsNullOrEmpty(mValue)) mDefaultText = label.text;
		UpdateLabel();
	}

	/// <summary>Shows the value (a password as stars) or the default text when empty.</summary>
	public void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue)) label.text = mDefaultText;
		else label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
	}

	/// <summary>Runs the onSubmit list with current set to this input.</summary>
	public void Submit()
	{
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = prev; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public int numberOfSteps = 0;
	/// <summary>
	/// This stub never reads fillDirection, and its ForceUpdate changes only a filled sprite's
	/// fillAmount; NGUI also resizes a foreground that is not filled along this direction.
	/// </summary>
	public FillDirection fillDirection = FillDirection.LeftToRight;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	/// <summary>The value 0..1, snapped to numberOfSteps when that is above 1.</summary>
	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp01(value);
			float after = this.value;
			ForceUpdate();
			if (before != after && current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	public float alpha
	{
		get { return foregroundWidget != null ? foregroundWidget.alpha : (backgroundWidget != null ? backgroundWidget.alpha : 1f); }
		set { if (foregroundWidget != null) foregroundWidget.alpha = value; if (backgroundWidget != null) backgroundWidget.alpha = value; }
	}

	/// <summary>Shows the value on the foreground: a filled sprite's fill amount.</summary>
	public virtual void ForceUpdate()
	{
		UIBasicSprite sp = foregroundWidget as UIBasicSprite;
		if (sp != null && sp.type == UIBasicSprite.Type.Filled) sp.fillAmount = value;
	}

	protected virtual void Start() { ForceUpdate(); }
}

public class UISlider : UIProgressBar
{
	public float sliderValue { get { return value; } set { this.value = value; } }
}
