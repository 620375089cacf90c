/*
 * Base for top-level UI screens. On creation, the root is placed under the UI camera, initialised,
 * and given panel depths from its layer. Showing and hiding report to GUIManager's order stack,
 * and, when the call is user-initiated, to its UI stack and play a sound.
 */
using UnityEngine;

/// <summary>
/// UI层基类
/// </summary>
public abstract class IView : IControlContiner
{
	protected UILayer m_Layer;                   //ui层级
	public bool NeedUpdate = false;              //是否需要每帧更新
    /// <summary>
    /// When false, PushUI and PopUI ignore this view.
    /// </summary>
    protected bool m_IsStack = true;
    protected bool m_IsAudio = true;

    #region public properties
    public UILayer Layer
    {
        get { return m_Layer; }
    }

    public bool IsStack
    {
        get { return m_IsStack; }
    }

    public bool IsAudio
    {
        get
        {
            return m_IsAudio;
        }
    }
    #endregion

    public override void InitContainer(GameObject prefab)
	{
		m_UIGameObj = prefab;

		m_CachedTrans = m_UIGameObj.transform;
		m_CachedTrans.parent = UICamera.mainCamera.transform;
		m_CachedTrans.localPosition = Vector3.zero;
		m_CachedTrans.localScale = Vector3.one;

		// Init runs before ApplyLayer, so a subclass can set m_Layer there and have it applied to
		// panel depths.
		Init();

		ApplyLayer();
	}

    #region private methods
    #region framework

    protected override void Init()
	{

	}

	public override void Show()
	{
        ActiveShow(true);
    }

    /// <summary>
    /// isActive true marks a user show: the type is pushed on the UI stack and, below the Loading
    /// layer, a sound plays. GUIManager restores covered views with false, which skips both.
    /// </summary>
    public void ActiveShow(bool isActive)
    {
        GUIManager.Instance.PushOrderStack(this);
        if (isActive)
        {
            GUIManager.Instance.PushUI(this);
        }
        if (isActive && IsAudio && m_Layer < UILayer.Loading)
        {
            AudioManager.Instance.Play2DSound("Sound_130001");
        }

        m_Enabled = true;
        m_UIGameObj.SetActive(true);
		OnShow();


		//guide
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnViewShow", m_UIGameObj.name);
	}

	public override void Hide()
	{
		ActiveHide(true);
	}

    /// <summary>
    /// The view leaves the order stack before OnHide. With isActive true, PopUI may then reshow the
    /// view beneath.
    /// </summary>
    public void ActiveHide(bool isActive)
    {
        GUIManager.Instance.PopOrderStack(this);
        m_Enabled = false;

        OnHide();

        m_UIGameObj.SetActive(false);

        if (isActive)
        {
            GUIManager.Instance.PopUI(this);
        }
        if (isActive && IsAudio && m_Layer < UILayer.Loading)
        {
            AudioManager.Instance.Play2DSound("Sound_130002");
        }
    }

    public virtual void Update()
	{
	}

    /// <summary>
    /// Wait makes Escape stop at this view without closing it. Override to return Hide or Ignore.
    /// </summary>
    public virtual EscapeState OnEscape()
    {
        return EscapeState.Wait;
    }

    /// <summary>
    /// 完全析构
    /// </summary>
    public override void Destroy()
	{
		base.Destroy();

		GameObject.Destroy(m_UIGameObj);
	}  

	/// <summary>
	/// The root panel's depth becomes the layer value, and other panels below it are offset by that
	/// value. Example: with a layer value of 100, a child panel at depth 3 ends at 103.
	/// </summary>
	void ApplyLayer()
	{
		UIPanel panel = m_UIGameObj.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = (int)m_Layer;
		}

        UIPanel[] childPanels = m_UIGameObj.GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < childPanels.Length; i++ )
        {
            if (childPanels[i].gameObject != m_UIGameObj)
            {
                childPanels[i].depth += (int)m_Layer;
            }
        }
    }
    #endregion
    #endregion
}
