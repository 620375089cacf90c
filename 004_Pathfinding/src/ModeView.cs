/*
 * Runs a one-button confirm popup on the Mode2 layer. A ModeView event carries the prompt text, an
 * optional CommonObjectDelegate and an object[] of arguments; the view stores them and pauses the
 * UI filter. Pressing OK resumes the filter, calls the delegate with the stored arguments and
 * hides the view. Hiding or destroying the view drops both references.
 */
using UnityEngine;

public class ModeView : IView
{
    private CommonObjectDelegate m_OkHandler;
    private object[] m_OperateArr;
    private UILabel m_LabConfirmContent;
    private bool m_IsModePop = false;

    protected override void Init()
    {
        m_Layer = UILayer.Mode2;
        m_IsStack = false;
        m_LabConfirmContent = GetChild<UILabel>("lblShow");
        UIButton okBtn = GetChild<UIButton>("btnOK");
        EventDelegate.Add(okBtn.onClick, OnSureConfirmPop);
    }

    protected override void OnHide()
    {
        ClearHandlerEvent();
    }

    protected override void OnDestroy()
    {
        ClearHandlerEvent();
    }

    private void OnSureConfirmPop()
    {
        UIHelper.ResumeFilter();
        m_IsModePop = false;
        if (m_OkHandler != null)
        {
            m_OkHandler(m_OperateArr);
        }

        Hide();
    }

    private void ClearHandlerEvent()
    {
        m_OkHandler = null;
        m_OperateArr = null;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ModeView)
        {
            // When a popup is already pending, the earlier PauseFilter is undone before the new
            // one is applied.
            if (m_IsModePop)
            {
                UIHelper.ResumeFilter();
            }
            ClearHandlerEvent();

            m_IsModePop = true;
            object[] objArr = package.EventObject;
            string promptStr = objArr[0].ToString();
            m_OkHandler = objArr[1] == null ? null : objArr[1] as CommonObjectDelegate;
            m_OperateArr = objArr[2] as object[];
            m_LabConfirmContent.text = promptStr;
            UIHelper.PauseFilter();
        }
    }
}
