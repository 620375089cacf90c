/*
 * Shows rule text in a modal layer. A CommonRuleShow event passes the text as its first object,
 * and a click on the mask or the scroll area hides the view.
 */
using UnityEngine;

public class RuleView : IView
{
    private UILabel m_LblShow;
    private UIScrollView m_ScrollView;
    private GameObject m_Mask;

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Mode;
        m_ScrollView = GetChild<UIScrollView>("Wgt_Rule/ScrollView");
        m_Mask = GetChild("Wgt_Rule/mask");
        m_LblShow = GetChild<UILabel>("Wgt_Rule/ScrollView/Label");
        UIEventListener.Get(m_Mask).onClick = OnClickMask;
        UIEventListener.Get(m_ScrollView.gameObject).onClick = OnClickMask;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.CommonRuleShow)
        {
            // The first event object must be a string, because the cast throws otherwise.
            string text = (string)package.EventObject[0];
            SetText(text);
        }
    }

    private void SetText(string text)
    {
        m_LblShow.text = text;
        // Resets the scroll to its start for the new text, then fits a collider to the scroll view
        // so clicks on it reach OnClickMask.
        m_ScrollView.ResetPosition();

        NGUITools.AddWidgetCollider(m_ScrollView.gameObject);
    }

    private void OnClickMask(GameObject go)
    {
        Hide();
    }
}
