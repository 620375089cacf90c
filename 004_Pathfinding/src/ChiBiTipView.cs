/*
 * Shows a tip text on a layer-one, non-stacking view. A ChiBi_TipShow logic event supplies the
 * string as the first payload element, showing the view registers a named real-time timer with
 * Hide as its callback, and hiding clears the label.
 */
using UnityEngine;

public class ChiBiTipView : IView
{
    #region 组件
    private UILabel m_lblText;
    #endregion

    public ChiBiTipView()
    {

    }

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        m_lblText = GetChild<UILabel>("Pnl_Text/Text");
    }

    protected override void OnShow()
    {
        TimerManager.Instance.AddRealTimer("ChiBiTipView", 10.0f, Hide);
    }

    protected override void OnHide()
    {
        m_lblText.text = string.Empty;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChiBi_TipShow)
        {
            if (package.EventObject != null)
            {
                // The payload is cast straight to string, so a first element of any other type
                // throws InvalidCastException.
                string str = (string)(package.EventObject[0]);
                m_lblText.text = str;
            }
        }
    }
}
