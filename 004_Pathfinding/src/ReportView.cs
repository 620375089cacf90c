/*
 * Sends a report text and a contact field through HttpServer. Submitting with empty content does
 * nothing; after sending, the content field is cleared and the view hides.
 */
using UnityEngine;

public class ReportView : IView 
{
    private UIInput m_InputContent;
    private UIInput m_InputContact;

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        m_InputContact = GetChild<UIInput>("InputContact");
        m_InputContent = GetChild<UIInput>("InputContent");
        UIButton btnSubmit = GetChild<UIButton>("btnSubmit");
        EventDelegate.Add(btnSubmit.onClick, OnSubmitReport);
        UIButton btnCancel = GetChild<UIButton>("btnCancel");
        EventDelegate.Add(btnCancel.onClick, OnCancel);
    }

    private void OnSubmitReport()
    {
        // Only the content is required; the contact value is sent as it stands, even if empty.
        if (string.IsNullOrEmpty(m_InputContent.value))
        {
            return;
        }
        HttpServer.Instance.SendGameReport(m_InputContent.value, m_InputContact.value);
        m_InputContent.value = string.Empty;
        Hide();
    }

    private void OnCancel()
    {
        Hide();
    }
}
