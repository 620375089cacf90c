/*
 * Hosts five popup kinds on the top layer — confirm, mask, message, float labels and dialog — each
 * driven by one logic event whose objects[2] picks the kind. Confirm, mask and dialog call
 * UIHelper.PauseFilter when shown, and each of their close paths calls ResumeFilter. Confirm and
 * dialog share the OK and cancel handlers and their argument arrays. Message and float texts are
 * queued. Messages play one at a time, chained by the tween's onFinished callback. Floats start
 * from Update, at most one per 0.4 s, using a fixed pool of labels. Every close path calls
 * CheckHide, which hides the whole view only when no popup kind is still active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopView : IView
{
    #region Field
    /// <summary>
    /// Pool size. Init looks up LabelFloat1 to LabelFloat5, and FloatFinished treats a full pool as
    /// "no float showing".
    /// </summary>
    const int FLOAT_COUNT = 5;

    /// <summary>
    /// Shared by confirm and dialog. A new confirm or dialog clears them first, so only the latest
    /// popup's callbacks can run.
    /// </summary>
    CommonObjectDelegate m_OkHandler;
    object[] m_OperateArr;
    CommonObjectDelegate m_CancelHandler;
    /// <summary>
    /// Set only by dialog events. After a confirm event it stays null, so the confirm cancel
    /// handler receives null.
    /// </summary>
    object[] m_CancelArr;

    GameObject m_ConfirmPop;
    UILabel m_LabConfirmContent;
    UIButton m_BtnClose;
    UIToggle m_TogRemember;
    bool m_IsConfirmPop = false;

    GameObject m_MaskPop;
    UILabel m_LabMaskContent;
    bool m_IsMaskPop = false;

    GameObject m_MessagePop;
    UIPlayTween m_MsgPopTweener;
    UILabel m_LabMsgContent;
    Queue<string> m_MsgInfoQueue = new Queue<string>();
    /// <summary>
    /// True while a message tween is playing. It keeps ShowNextMsgPop from starting a second
    /// message over it.
    /// </summary>
    bool m_IsShowMsgPopAni = false;
    bool m_IsShowMsgPop = false;

    GameObject m_FloatPop;
    Queue<FloatLabel> m_LabelQueue = new Queue<FloatLabel>();
    Queue<string> m_FloatInfoQueue = new Queue<string>();
    /// <summary>
    /// RealTime at which the last float started. Update compares against it.
    /// </summary>
    float m_LastFloatTime = 0f;
    bool m_IsShowFloat = false;

    GameObject m_DialogPop;
    UILabel m_LabSure;
    UILabel m_LabCancel;
    UILabel m_LabDialogContent;
    bool m_IsDialogPop = false;
    /// <summary>
    /// Default button texts read from the prefab in Init. They are restored whenever a dialog event
    /// supplies no override.
    /// </summary>
    string m_SureText;
    string m_CancelText;

    /// <summary>
    /// Kept so the "remember" toggle stores the not-pop state for the popup type that was shown.
    /// </summary>
    POP_TYPE m_PopType;

    #endregion

    #region Ctor
    public PopView()
    {

    }
    #endregion

    #region IView

    protected override void Init()
    {
        m_Layer = UILayer.Top;
        m_IsStack = false;

        m_ConfirmPop = this.GetChild("ConfirmPop");
        m_LabConfirmContent = this.GetChild<UILabel>("ConfirmPop/lblShow");
        UIButton _btnSure = this.GetChild<UIButton>("ConfirmPop/btnOK");
        EventDelegate.Add(_btnSure.onClick, OnSureConfirmPop);
        m_BtnClose = this.GetChild<UIButton>("ConfirmPop/btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnCloseConfirmPop);
        m_TogRemember = this.GetChild<UIToggle>("ConfirmPop/Check");

        m_MaskPop = this.GetChild("MaskPop");
        m_LabMaskContent = this.GetChild<UILabel>("MaskPop/lblText");
        UIEventListener.Get(this.GetChild("MaskPop/SpriteClose")).onClick = OnCloseMaskPop;

        m_MessagePop = this.GetChild("MessagePop");
        m_MsgPopTweener = m_MessagePop.GetComponent<UIPlayTween>();
        EventDelegate.Add(m_MsgPopTweener.onFinished, OnMessagePopFinished);
        m_LabMsgContent = this.GetChild<UILabel>("MessagePop/LabelInfo");

        m_FloatPop = this.GetChild("FloatPop");
        for (int _i = 1; _i <= FLOAT_COUNT; _i++)
        {
            GameObject _go = this.GetChild("FloatPop/LabelFloat" + _i);
            FloatLabel _label = new FloatLabel();
            // FloatLabel.Init casts its container back to PopView, which is how a finished label
            // returns through FloatFinished.
            _label.InitGroup(this, _go);
            m_LabelQueue.Enqueue(_label);
        }

        m_DialogPop = this.GetChild("DialogPop");
        m_LabSure = this.GetChild<UILabel>("DialogPop/btnSure/lblSure");
        // Captured before any event can overwrite the label.
        m_SureText = m_LabSure.text;
        m_LabCancel = this.GetChild<UILabel>("DialogPop/btnCancel/lblCancel");
        m_CancelText = m_LabCancel.text;
        m_LabDialogContent = this.GetChild<UILabel>("DialogPop/lblShow");
        UIButton _btnDialogSure = this.GetChild<UIButton>("DialogPop/btnSure");
        EventDelegate.Add(_btnDialogSure.onClick, OnSureDialogPop);
        UIButton _btnDialogCancel = this.GetChild<UIButton>("DialogPop/btnCancel");
        EventDelegate.Add(_btnDialogCancel.onClick, OnCancelDialogPop);
    }

    protected override void OnDestroy()
    {
        ClearHandlerEvent();
    }

    /// <summary>
    /// Deactivates every panel, but leaves the state flags and queues untouched.
    /// </summary>
    protected override void OnHide()
    {
        m_MaskPop.SetActive(false);
        m_ConfirmPop.SetActive(false);
        m_MessagePop.SetActive(false);
        m_FloatPop.SetActive(false);
        m_DialogPop.SetActive(false);
    }

    public override EscapeState OnEscape()
    {
        // Escape takes the cancel path of each open modal popup, so cancel handlers run just as
        // they do for the close buttons.
        if (m_IsConfirmPop)
            OnCloseConfirmPop();
        if (m_IsDialogPop)
            OnCancelDialogPop();
        if (m_IsMaskPop)
            OnCloseMaskPop(null);

        return EscapeState.Hide;
    }

    /// <summary>
    /// Hides the view only after every popup kind has finished. A queued message or a float still
    /// animating keeps it visible.
    /// </summary>
    private void CheckHide()
    {
        if (!m_IsConfirmPop && !m_IsDialogPop && !m_IsMaskPop && !m_IsShowFloat && !m_IsShowMsgPop)
        {
            this.Hide();
        }
    }
    #endregion

    #region private

    private void OnSureConfirmPop()
    {
        UIHelper.ResumeFilter();
        m_IsConfirmPop = false;
        m_ConfirmPop.SetActive(false);
        // The remember choice is saved only when the user confirms, not when the popup is closed.
        if (m_TogRemember.value)
        {
            PlayerPrefsManager.Instance.SetNotPopState(m_PopType);
        }
        if (m_OkHandler != null)
            m_OkHandler(m_OperateArr);

        CheckHide();
    }

    private void OnCloseConfirmPop()
    {
        UIHelper.ResumeFilter();
        m_IsConfirmPop = false;
        m_ConfirmPop.SetActive(false);
        if (m_CancelHandler != null)
            m_CancelHandler(m_CancelArr);

        CheckHide();
    }

    private void OnCloseMaskPop(GameObject go)
    {
        UIHelper.ResumeFilter();
        m_IsMaskPop = false;
        m_MaskPop.SetActive(false);

        CheckHide();
    }

    private void OnSureDialogPop()
    {
        UIHelper.ResumeFilter();
        m_IsDialogPop = false;
        m_DialogPop.SetActive(false);
        if (m_OkHandler != null)
            m_OkHandler(m_OperateArr);

        CheckHide();
    }

    private void OnCancelDialogPop()
    {
        UIHelper.ResumeFilter();
        m_IsDialogPop = false;
        m_DialogPop.SetActive(false);
        if (m_CancelHandler != null)
            m_CancelHandler(m_CancelArr);

        CheckHide();
    }

    private void ClearHandlerEvent()
    {
        m_OkHandler = null;
        m_OperateArr = null;
        m_CancelHandler = null;
        m_CancelArr = null;
    }
    #endregion

    #region Receive Broadcast
    /// <summary>
    /// Event payload: [0] pop type, read for confirm; [1] text; [2] view kind; [3] OK handler; [4]
    /// OK args; [5] cancel handler; [6] cancel args, read only for dialog; [7] and [8] optional
    /// sure and cancel labels, read only for dialog.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        m_TogRemember.value = false;
        object[] objects = package.EventObject;
        string _msgInfo = objects[1].ToString();

        POPVIEW_TYPE _viewType = (POPVIEW_TYPE)(int)objects[2];
        if (_viewType == POPVIEW_TYPE.SureAndCancel)
        {
            // Replacing a confirm that is already open resumes the filter first, so pauses and
            // resumes stay paired when PauseFilter runs again below.
            if(m_IsConfirmPop){
                UIHelper.ResumeFilter();
            }
            ClearHandlerEvent();
            m_PopType = (POP_TYPE)(int)objects[0];
            // Unfalse popups hide the remember toggle.
            if(m_PopType == POP_TYPE.Unfalse){
                m_TogRemember.gameObject.SetActive(false);
            }else{
                m_TogRemember.gameObject.SetActive(true);
            }
            m_IsConfirmPop = true;
            m_ConfirmPop.SetActive(true);
            m_BtnClose.gameObject.SetActive(true);
            m_OkHandler = (objects[3] == null ? null : objects[3] as CommonObjectDelegate);
            m_OperateArr = objects[4] as object[];
            m_CancelHandler = (objects[5] == null ? null : objects[5] as CommonObjectDelegate);
            m_LabConfirmContent.text = _msgInfo;

            UIHelper.PauseFilter();
        }
        else if (_viewType == POPVIEW_TYPE.Mask)
        {
            if(m_IsMaskPop){
                UIHelper.ResumeFilter();
            }
            m_IsMaskPop = true;
            m_MaskPop.SetActive(true);
            AudioManager.Instance.Play2DSound("Sound_130003");
            m_LabMaskContent.text = _msgInfo;

            UIHelper.PauseFilter();
        }
        else if (_viewType == POPVIEW_TYPE.FloatLabel)
        {
            m_IsShowFloat = true;
            m_FloatInfoQueue.Enqueue(_msgInfo);
            m_FloatPop.SetActive(true);
            // Turns on Update, which starts queued floats.
            NeedUpdate = true;
        }
        else if (_viewType == POPVIEW_TYPE.Message)
        {
            m_IsShowMsgPop = true;
            m_MsgInfoQueue.Enqueue(_msgInfo);
            m_MessagePop.SetActive(true);
            // If a message is already animating this returns at once, and the new text plays after
            // the current tween finishes.
            ShowNextMsgPop();
        }
        else if (_viewType == POPVIEW_TYPE.Dialog)
        {
            if(m_IsDialogPop){
                UIHelper.ResumeFilter();
            }

            ClearHandlerEvent();
            m_IsDialogPop = true;
            m_DialogPop.SetActive(true);
            m_OkHandler = (objects[3] == null ? null : objects[3] as CommonObjectDelegate);
            m_OperateArr = objects[4] as object[];
            m_CancelHandler = (objects[5] == null ? null : objects[5] as CommonObjectDelegate);
            m_CancelArr = objects[6] as object[];
            // An override is used only when it is non-null and non-empty. Otherwise the prefab
            // text captured in Init comes back.
            if (objects[7] != null && string.IsNullOrEmpty(objects[7].ToString()) == false)
                m_LabSure.text = objects[7].ToString();
            else
                m_LabSure.text = m_SureText;
            if (objects[8] != null && string.IsNullOrEmpty(objects[8].ToString()) == false)
                m_LabCancel.text = objects[8].ToString();
            else
                m_LabCancel.text = m_CancelText;
            m_LabDialogContent.text = _msgInfo;

            UIHelper.PauseFilter();
        }
    }

    /// <summary>
    /// Starts the next queued message unless one is playing. An empty queue closes the message
    /// panel and lets CheckHide decide whether the view can hide.
    /// </summary>
    void ShowNextMsgPop()
    {
        if (m_IsShowMsgPopAni)
            return;
        if (m_MsgInfoQueue.Count == 0)
        {
            m_IsShowMsgPop = false;
            m_MessagePop.SetActive(false);

            CheckHide();
            return;
        }
        m_IsShowMsgPopAni = true;
        string _msg = m_MsgInfoQueue.Dequeue();
        m_LabMsgContent.text = _msg;
        m_MsgPopTweener.Play(true);
    }

    void OnMessagePopFinished()
    {
        m_IsShowMsgPopAni = false;
        ShowNextMsgPop();
    }

    #endregion

    #region 飘字
    
    /// <summary>
    /// Update stops itself once the float queue is empty. Otherwise it starts a float once more
    /// than 0.4 s of real time has passed. For example, after a start at 1.0 the next can start
    /// after 1.4.
    /// </summary>
    public override void Update()
    {
        if (m_FloatInfoQueue.Count == 0)
        {
            NeedUpdate = false;
            return;
        }

        if (RealTime.time - m_LastFloatTime > 0.4f)
        {
            ShowNextFloat();
        }
    }

    void ShowNextFloat()
    {
        if (m_FloatInfoQueue.Count == 0)
        {
            return;
        }
        // If every label is busy, the text stays queued and m_LastFloatTime is not reset. Update
        // then retries each frame until a label is returned.
        if (m_LabelQueue.Count == 0)
        {
            return;
        }

        m_LastFloatTime = RealTime.time;
        FloatLabel _floatGroup = m_LabelQueue.Dequeue();
        _floatGroup.Show();
        _floatGroup.SetText(m_FloatInfoQueue.Dequeue());
    }

    /// <summary>
    /// Returns the finished label to the pool. With 5 labels, the fifth return means none is
    /// showing, so the float flag clears.
    /// </summary>
    public void FloatFinished(FloatLabel flabel)
    {
        flabel.Hide();
        m_LabelQueue.Enqueue(flabel);
        if (m_LabelQueue.Count == FLOAT_COUNT)
        {
            m_IsShowFloat = false;
            CheckHide();
        }
    }

    #endregion
    #region nested type

    /// <summary>
    /// One pooled float label. When its tween finishes it reports back to the owning PopView.
    /// </summary>
    public class FloatLabel : IGroup
    {
        UILabel m_LabFloat;
        UIPlayTween m_Tweener;

        PopView m_Owner;

        #region ctor
        public FloatLabel()
        {

        }
        #endregion
        #region override

        protected override void Init(IControlContiner ownerContainer)
        {
            m_Owner = ownerContainer as PopView;
            m_LabFloat = m_UIGameObj.GetComponent<UILabel>();
            m_Tweener = m_UIGameObj.GetComponent<UIPlayTween>();
            EventDelegate.Add(m_Tweener.onFinished, OnFloatFinished);
        }
        #endregion
        #region public method

        void OnFloatFinished()
        {
            m_Owner.FloatFinished(this);
        }

        public void SetText(string text)
        {
            m_LabFloat.text = text;
            m_Tweener.Play(true);
        }

        #endregion
    }

    #endregion
}
