/*
 * Login queue panel: shows the queue position and, five seconds after each update, asks LoginView
 * to retry login through the named timer AutoSendLogin. Hiding the panel destroys that timer, and
 * cancel hides the panel and then disconnects.
 */
using UnityEngine;

public class LoginGroupQueue : IGroup
{
    private UILabel m_LabelText;
    private GameObject m_Group;

    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;
        m_LabelText = GetChild<UILabel>("LabText");
        UIButton btnCancel = GetChild<UIButton>("BtnCancel");
        EventDelegate.Add(btnCancel.onClick, OnCancelHandler);
        // In the AsyncLoginCer environment the player cannot leave the queue, so the cancel button
        // is hidden.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            btnCancel.gameObject.SetActive(false);
        }
    }

    public void OnLoginQueue(int queue)
    {
        m_LabelText.text = UIHelper.GetReplaceText("LoginQueue", queue);
        TimerManager.Instance.AddTimer("AutoSendLogin", 5f, AutoSendLogin);
    }

    private void AutoSendLogin()
    {
        m_LoginView.AutoLoginOnQueue();
    }

    private void OnCancelHandler()
    {
        Hide();
        NetworkManager.Instance.Disconnect();
    }

    protected override void OnHide()
    {
        TimerManager.Instance.Destroy("AutoSendLogin");
    }
}
