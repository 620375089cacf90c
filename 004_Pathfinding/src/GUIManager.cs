/*
 * Keeps one live view per view type, creating each from a UI prefab named after the view's full
 * type name, and drives showing, hiding, per-frame updates and destruction. Two stacks run
 * alongside it: m_UIStack records view types so that hiding a stacked view brings back the one
 * beneath it, and m_OrderViewStack records shown instances in order so the Escape key closes the
 * most recent first. Views call back into the manager from ActiveShow and ActiveHide, so stack
 * changes follow from a view's Show and Hide rather than from ShowView itself. Pop-up, dialog,
 * value-change and mode requests become logic events after text replacement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIManager : MonoBehaviour 
{
	public GUIManager() { }

    /// <summary>
    /// Every view created through ShowView or GetAndCreateView. Lookups scan it linearly and return
    /// the first match, so each type is expected to appear once.
    /// </summary>
    List<IView> m_ViewList;
    /// <summary>
    /// Holds types, not instances, and the last entry is the top. Reshowing an entry goes through
    /// GetAndCreateView, which rebuilds the view if it is no longer in m_ViewList.
    /// </summary>
    List<Type> m_UIStack = new List<Type>();

    private static GUIManager m_Instance = null;
    /// <summary>
    /// Set in Awake, so reads before that return null, and a second GUIManager's Awake replaces it.
    /// </summary>
    public static GUIManager Instance
    {
        get { return m_Instance; }
    }

    void Awake()
    {
        m_Instance = this;

        m_ViewList = new List<IView>();
    }

    /// <summary>
    /// Runs after every MonoBehaviour Update in the frame. Only views that are enabled and have
    /// NeedUpdate set get their Update called.
    /// </summary>
    void LateUpdate()
    {
        for (int i = 0; i < m_ViewList.Count; i++)
        {
            if (m_ViewList[i] != null && m_ViewList[i].Enabled && m_ViewList[i].NeedUpdate)
            {
                m_ViewList[i].Update();
            }
        }
    }

    /// <summary>
    /// Creates and registers the view on first use, and otherwise only shows it if it is hidden, so
    /// showing a visible view does nothing. Show goes through ActiveShow(true), which also pushes
    /// the order stack and the UI stack.
    /// </summary>
    public void ShowView<T>() where T : IView
    {
        string typeName = typeof(T).ToString();
        IView viewObj = GetView<T>();
        if (viewObj == null)
        {
            viewObj = CreateView<T>(typeName);
            if (viewObj != null)
            {
                m_ViewList.Add(viewObj);
                viewObj.Show();
            }
        }
        else
        {
            if (!viewObj.Enabled)
            {
                viewObj.Show();
            }
        }
    }

	/// <summary>
	/// Same path as ShowView&lt;T&gt;(), but the package is delivered right after Show. If the view
	/// is already visible, the package is not delivered.
	/// </summary>
	public void ShowView<T>(EventPackage package) where T : IView
	{
		string typeName = typeof(T).ToString();
		IView viewObj = GetView<T>();
		if (viewObj == null)
		{
			viewObj = CreateView<T>(typeName);
			if (viewObj != null)
			{
				m_ViewList.Add(viewObj);
				viewObj.Show();
				viewObj.OnReceiveLogicEvent(package);
			}
		}
		else
		{
			if (!viewObj.Enabled)
			{
				viewObj.Show();
				viewObj.OnReceiveLogicEvent(package);
			}
		}
	}

    /// <summary>
    /// Hide runs ActiveHide(true), which pops the UI stack and may reshow the view beneath.
    /// </summary>
    public void HideView<T>() where T : IView
    {
        IView viewObj = GetView<T>();
        if (viewObj != null)
        {
            if (viewObj.Enabled)
            {
                viewObj.Hide();
            }
        }
    }

    /// <summary>
    /// Ignores views whose IsStack is false. Pushing the type already on top adds nothing, so
    /// repeated shows do not stack duplicates. Otherwise the current top is hidden with
    /// ActiveHide(false), which takes it off the order stack but leaves its type on m_UIStack so
    /// PopUI can bring it back.
    /// </summary>
    public void PushUI(IView view)
    {
        if (!view.IsStack)
        {
            return;
        }

        if (m_UIStack.Count > 0)
        {
            Type type = m_UIStack[m_UIStack.Count - 1];
            if (type != view.GetType())
            {
                IView topUiView = GetView(type);
                if (topUiView != null)
                {
                    topUiView.ActiveHide(false);
                }
                m_UIStack.Add(view.GetType());
            }
        }
        else
        {
            // An empty stack takes the type without hiding anything.
            m_UIStack.Add(view.GetType());
        }
    }

    /// <summary>
    /// 出栈
    /// </summary>
    /// <param name="view"></param>
    public void PopUI(IView view)
    {
        if (!view.IsStack || m_UIStack.Count == 0)
        {
            return;
        }

        // The top entry is removed whatever its type, and only if it matches the closing view is
        // the new top reshown. Example: with stack [MainUI, A, B], hiding B removes B, then A is
        // found or rebuilt and shown with ActiveShow(false), which does not push it again.
        Type type = m_UIStack[m_UIStack.Count - 1];
        m_UIStack.RemoveAt(m_UIStack.Count - 1);
        if (view.GetType() == type)
        {
            if (m_UIStack.Count > 0)
            {
                Type showType = m_UIStack[m_UIStack.Count - 1];
                IView showView = GetAndCreateView(showType);
                if (showView != null)
                {
                    showView.ActiveShow(false);
                }
            }
        }
    }

    /// <summary>
    /// Unlike ShowView, this builds the view from a runtime Type and registers it without showing
    /// it; callers decide how to show it. Returns null when no prefab matches the type's full name.
    /// </summary>
    public IView GetAndCreateView(Type typeObj)
    {
        IView viewObj = GetView(typeObj);
        if (viewObj == null)
        {
            string name = typeObj.ToString();
            GameObject prefab = ResourcesManager.Instance.GetUIPrefab(name);
            if (prefab == null)
            {
                Debuger.LogWarning("UI prefab's name must be equal to view name!");
                return null;
            }
            GameObject go = Instantiate(prefab) as GameObject;
            if (go != null)
            {
                go.name = name;
                // Needs a public parameterless constructor on the view type.
                viewObj = Activator.CreateInstance(typeObj) as IView;
                viewObj.InitContainer(go);
                m_ViewList.Add(viewObj);
            }
        }
        return viewObj;
    }

    //直接删除view
    void DestroyView<T>() where T : IView
    {
        IView viewObj = GetView<T>();
        if (viewObj != null)
        {
            viewObj.Destroy();
            m_ViewList.Remove(viewObj);
        }
    }

    /// <summary>
    /// 销毁所有UI
    /// </summary>
    public void DestroyAllView()
    {
        // Each view's Destroy also destroys its GameObject and removes its listeners. The UI stack
        // is left untouched here; Release clears it first.
        for (int i = m_ViewList.Count - 1; i >= 0; i--)
        {
            m_ViewList[i].Destroy();
        }

		m_OrderViewStack.Clear();
        m_ViewList.Clear();
		UIHelper.ClearFilter();
    }

    public bool IsViewEnabled<T>() where T : IView
    {
        IView viewObj = GetView<T>();
        if (viewObj != null)
        {
            return viewObj.Enabled;
        }
        return false;
    }

    /// <summary>
    /// Matches on the short type Name, while prefabs are looked up by the full ToString name, so
    /// the two differ for types inside a namespace.
    /// </summary>
    public bool IsViewEnabled(string viewName)
    {
        for (int i = 0; i < m_ViewList.Count; i++)
        {
            if (m_ViewList[i].GetType().Name == viewName)
            {
                return m_ViewList[i].Enabled;
            }
        }

        return false;
    }

    public void ReceiveLogicEvent<T>(EventPackage package) where T : IView
    {
        IView viewObj = GetView<T>();
        if (viewObj != null)
        {
            viewObj.OnReceiveLogicEvent(package);
        }
    }

    /// <summary>
    /// Uses "is", so a view of a type derived from T also matches; GetView(Type) requires the exact
    /// type.
    /// </summary>
    public IView GetView<T>() where T : IView
    {
        for (int i = 0; i < m_ViewList.Count; i++)
        {
            if (m_ViewList[i] is T)
            {
                return m_ViewList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The only lookup that logs when nothing matches.
    /// </summary>
    public IView GetView(string viewName)
    {
        for (int i = 0; i < m_ViewList.Count; i++)
        {
            if (m_ViewList[i].GetType().Name == viewName)
            {
                return m_ViewList[i];
            }
        }
        Debuger.Log("view : " + viewName + " is not exit !");
        return null;
    }

    IView GetView(Type type)
    {
        for (int i = 0; i < m_ViewList.Count; i++)
        {
            if (m_ViewList[i].GetType() == type)
            {
                return m_ViewList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Does not add the view to m_ViewList; ShowView does that after a non-null return.
    /// </summary>
    IView CreateView<T>(string name) where T : IView
    {
        GameObject prefab = ResourcesManager.Instance.GetUIPrefab(name);
        if (prefab == null)
        {
            Debuger.LogWarning("UI prefab's name must be equal to view name!");
            return null;
        }
        GameObject go = Instantiate(prefab) as GameObject;
        if (go != null)
        {
            go.name = name;
            T viewObj = Activator.CreateInstance<T>();
            viewObj.InitContainer(go);
            return viewObj;
        }
        return null;
    }

    /// <summary>
    /// Seeds the stack with MainUI as its bottom entry, and only when the stack is empty.
    /// </summary>
    public void InitUIStack()
    {
        if (m_UIStack.Count == 0)
        {
            m_UIStack.Add(typeof(MainUI));
        }
    }

    /// <summary>
    /// Shows the top without pushing it again, for example after CacheStackView filled the stack
    /// without any view being shown.
    /// </summary>
    public void ShowStackTopView()
    {
        if (m_UIStack.Count > 0)
        {
            Type type = m_UIStack[m_UIStack.Count - 1];
            IView view = GetAndCreateView(type);
            if (view != null)
            {
                view.ActiveShow(false);
            }
        }
    }

    //缓存stack view
    public void CacheStackView<T>() where T : IView
    {
        // Records a type without creating or showing it, putting MainUI underneath first if the
        // stack is empty; ShowStackTopView then builds the top. Duplicates are not checked.
        if (m_UIStack.Count == 0)
        {
            m_UIStack.Add(typeof(MainUI));
        }
        m_UIStack.Add(typeof(T));
    }

    public bool IsCachedStackView<T>() where T : IView
    {
        if (m_UIStack.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < m_UIStack.Count; i++)
        {
            if (m_UIStack[i] == typeof(T))
            {
                return true;
            }
        }

        return false;
    }

    public int GetUIStackCount()
    {
        return m_UIStack.Count;
    }

    public void OnSingleViewShow(IView view)
    {
        // Drops all history, so hiding this view leaves nothing to return to.
        ClearUIStack();
        m_UIStack.Add(view.GetType());
    }

    public void InsertSubView<T>() where T : IView
    {
        if (m_UIStack.Count > 0)
        {
            // Index 1 places the type just above the bottom entry, so it is reached only after
            // everything above it is popped. With a single entry in the stack, it becomes the new
            // top.
            m_UIStack.Insert(1, typeof(T));
        }
    }

    /// <summary>
    /// Shown instances in show order, without duplicates. ActiveShow adds and ActiveHide removes
    /// entries, and EscapeCurView works from the end.
    /// </summary>
    List<IView> m_OrderViewStack = new List<IView>();

    public void PushOrderStack(IView view)
    {
        if (view != null && !m_OrderViewStack.Contains(view))
        {
            m_OrderViewStack.Add(view);
        }
    }

    public void PopOrderStack(IView view)
    {
        if (view != null && m_OrderViewStack.Contains(view))
        {
            m_OrderViewStack.Remove(view);
        }
    }

    void EscapeCurView()
    {
        if (m_OrderViewStack.Count == 0)
            return;
        EscapeState state = EscapeState.Hide;
        // Walks down from the newest entry. Hide removes the view and stops the walk. Ignore
        // removes it and asks the next one down. Any other result, such as the default Wait, stops
        // with the view kept. Null or disabled entries are dropped and skipped.
        while (m_OrderViewStack.Count > 0)
        {
            IView view = m_OrderViewStack[m_OrderViewStack.Count - 1];
            if (view != null && view.Enabled)
            {
                state = view.OnEscape();
                if (state == EscapeState.Hide)
                {
                    m_OrderViewStack.Remove(view);
                    break;
                }
                else if (state == EscapeState.Ignore)
                {
                    m_OrderViewStack.Remove(view);
                }
                else
                {
                    break;
                }
            }
            else
            {
                m_OrderViewStack.Remove(view);
            }
        }
    }

    //清空ui stack
    public void ClearUIStack()
    {
        m_UIStack.Clear();
    }

    public void Release()
    {
        ClearUIStack();

        DestroyAllView();
    }


    void Update()
    {
        //back key down
        if (Input.GetKeyUp(KeyCode.Escape) && UIHelper.GuideControl == null)
        {
            // Reacts on key release, and only while UIHelper.GuideControl is null.
            EscapeCurView();
        }
    }

	public void PopExitGameView()
	{
		// OnExitGame runs only if the user confirms.
		ShowPopView("ExitGame", new CommonObjectDelegate(OnExitGame), null);
	}

	void OnExitGame(params object[] args)
	{
		GameMain.Instance.ExitGame();
	}

	public void ShareCaptureScreen(PLATFORM_TYPE plaform, string title, string desc)
	{
		// Takes a centred band at a 16:9 ratio of the full width, capped by the screen height.
		// Example: 1920x1200 gives height 1080 and y 60; on 1920x1080 the band is the whole
		// screen.
		float captureHeight = Mathf.Min((Screen.width * 9f/16f), Screen.height);
		float captureY = (Screen.height - captureHeight) / 2;
		
		Rect capRect = new Rect(0, captureY, Screen.width, captureHeight);
		
		ShareCaptureScreen(plaform, capRect, title, desc);
	}

	public void ShareCaptureScreen(PLATFORM_TYPE platform, Rect capRect, string title, string desc)
	{
		StartCoroutine(OnCaptureScreen(platform, capRect, title, desc));
	}

	IEnumerator OnCaptureScreen(PLATFORM_TYPE platform, Rect capRect, string text1, string text2)
	{
		// Waiting for the end of the frame lets ReadPixels read the finished frame from the
		// screen.
		yield return new WaitForEndOfFrame();
		
		// Width and height are truncated to whole pixels.
		Texture2D tex = new Texture2D((int)capRect.width, (int)capRect.height, TextureFormat.RGB24, false);
		
		tex.ReadPixels(capRect, 0, 0);
		tex.Apply();
		
		QTGameSdk.ShareTexture(platform, tex, text1, text2);
		
		// The texture is destroyed as soon as the share call returns.
		GameObject.Destroy(tex);
	}

    #region popview
    public void ShowPopView(string showText, CommonObjectDelegate OkHandler, object[] okArgs = null, params object[] replace)
    {
        ShowPopView_Internal(POP_TYPE.NONE, showText, POPVIEW_TYPE.SureAndCancel, OkHandler, okArgs, null, replace);
    }

    public void ShowConfirmView(string showText, CommonObjectDelegate okHandler, object[] okArgs = null, CommonObjectDelegate cancelHandler = null, params object[] textReplace)
    {
        ShowPopView_Internal(POP_TYPE.NONE, showText, POPVIEW_TYPE.SureAndCancel, okHandler, okArgs, cancelHandler, textReplace);
    }

    public void ShowPopView(POP_TYPE popType, string showText, CommonObjectDelegate okHandler, object[] okArgs = null, params object[] replace)
    {
        // When the preference says no pop-up is needed, okHandler runs at once with okArgs, as if
        // confirmed.
        if (PlayerPrefsManager.Instance.IsNeedPop(popType))
        {
            ShowPopView_Internal(popType, showText, POPVIEW_TYPE.SureAndCancel, okHandler, okArgs, null, replace);
        }
        else
        {
            if (okHandler != null)
            {
                okHandler(okArgs);
            }
        }
    }

    public void ShowConfirmView(POP_TYPE popType, string showText, CommonObjectDelegate okHandler, object[] okArgs, CommonObjectDelegate cancelHandler, params object[] textReplace)
    {
        if (PlayerPrefsManager.Instance.IsNeedPop(popType))
        {
            ShowPopView_Internal(POP_TYPE.NONE, showText, POPVIEW_TYPE.SureAndCancel, okHandler, okArgs, cancelHandler, textReplace);
        }
        else
        {
            if (okHandler != null)
            {
                okHandler(okArgs);
            }
        }
    }

    public void ShowPopView(string showTxt, params object[] replace)
    {
        ShowPopView_Internal(POP_TYPE.NONE, showTxt, POPVIEW_TYPE.Mask, null, null, null, replace);
    }

    public void ShowFloatView(string showText, params object[] replace)
    {
        ShowPopView_Internal(POP_TYPE.NONE, showText, POPVIEW_TYPE.FloatLabel, null, null, null, replace);
    }

	public void ShowMessagePopView(string showTxt, params object[] replace)
	{
		ShowPopView_Internal(POP_TYPE.NONE, showTxt, POPVIEW_TYPE.Message, null, null, null, replace);
	}

    void ShowPopView_Internal(POP_TYPE popType, string showText, POPVIEW_TYPE popViewType, CommonObjectDelegate okHandler, object[] okArgs, CommonObjectDelegate cancelHandler, params object[] replace)
    {
        // Placeholders in showText are filled from replace before the event carries the text.
        showText = UIHelper.GetReplaceText(showText, replace);

        LogicEventDispatcher.Instance.SendLogicEventForce<PopView>(LogicEventType.PopView, popType, showText,
            popViewType, okHandler, okArgs, cancelHandler);
    }

    public void ShowDialogView(string showText, CommonObjectDelegate okHandler, object[] args1 = null, CommonObjectDelegate cancelHandler = null, object[] args2 = null, params object[] replace)
    {
        ShowDialogView(showText, okHandler, args1, cancelHandler, args2, null, null, replace);
    }

    public void ShowDialogView(string showText, CommonObjectDelegate okHandler, object[] args1, CommonObjectDelegate cancelHandler, object[] args2, string sureText, string cancelText, params object[] replace)
    {
        // A null replace uses the overload without arguments.
        if (replace == null)
        {
            showText = UIHelper.GetReplaceText(showText);
        }
        else
        {
            showText = UIHelper.GetReplaceText(showText, replace);
        }

        // Button labels go through the same replacement before being sent.
        sureText = UIHelper.GetReplaceText(sureText);
        cancelText = UIHelper.GetReplaceText(cancelText);

        LogicEventDispatcher.Instance.SendLogicEventForce<PopView>(LogicEventType.PopView, POP_TYPE.NONE, showText,
            POPVIEW_TYPE.Dialog, okHandler, args1, cancelHandler, args2, sureText, cancelText);
    }
    #endregion

    #region valuechangeview
    public void ShowValueChangeView(UILabel lbl, float originValue, float curValue, bool showPlus = false)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<ValueChangeView>(LogicEventType.ValueChangeView_Req, lbl, originValue, curValue, showPlus);
    }
    #endregion

    #region mode
    public void ShowModePopView(string showText, CommonObjectDelegate OkHandler, object[] okArgs = null, params object[] replace)
    {
        showText = UIHelper.GetReplaceText(showText, replace);

        LogicEventDispatcher.Instance.SendLogicEventForce<ModeView>(LogicEventType.ModeView, showText, OkHandler, okArgs);
    }
    #endregion
}
