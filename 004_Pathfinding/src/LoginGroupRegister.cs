/*
 * Shared panel for new registration and password reset. Register and RestPassword pick the mode by
 * showing one of two action buttons. Registration checks lengths and sends the account and
 * password; reset sends the account, the new password and the key kept from the forgot-password
 * panel. Either success stores the credentials in the account panel and switches back to it.
 */
using System.Collections;
using UnityEngine;
using XUPorterJSON;

public class LoginGroupRegister : IGroup
{
    private UIInput m_InputAccount;
    private UIInput m_InputPwd;
    private UIButton m_BtnRegister;
    private UIButton m_BtnRestPwd;
    private GameObject m_GroupObj;
    /// <summary>
    /// Key from the forgot-password flow; only set by RestPassword and used only by the reset
    /// request.
    /// </summary>
    private string m_CDKey = string.Empty;

    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;

        m_InputAccount = GetChild<UIInput>("InputAccount");
        m_InputPwd = GetChild<UIInput>("InputPwd");
        m_BtnRegister = GetChild<UIButton>("BtnRegister");
        EventDelegate.Add(m_BtnRegister.onClick, OnRegisterHandler);
        m_BtnRestPwd = GetChild<UIButton>("BtnRestPwd");
        EventDelegate.Add(m_BtnRestPwd.onClick, OnRestPwdHandler);

        UIButton btnCancel = GetChild<UIButton>("BtnCancel");
        EventDelegate.Add(btnCancel.onClick, OnCancelHandler);
    }

    private void OnRegisterHandler()
    {
        // The account and the password each need six or more characters; a five-character value is
        // refused with a popup.
        if (string.IsNullOrEmpty(m_InputAccount.value) || m_InputAccount.value.Length < 6)
        {
            GUIManager.Instance.ShowPopView("UserNameShort");
            return;
        }
        if (string.IsNullOrEmpty(m_InputPwd.value) || m_InputPwd.value.Length < 6)
        {
            GUIManager.Instance.ShowPopView("PasswordLengthNotEnough");
            return;
        }
        HttpServer.Instance.SendRegister(m_InputAccount.value, m_InputPwd.value, OnRegisterCallBack);
    }

    private void OnRegisterCallBack(string arg)
    {
        if (string.IsNullOrEmpty(arg))
        {
            GUIManager.Instance.ShowPopView("RegisterFailed");
            return;
        }
        // A body that yields no table leaves result 0 and shows RegisterFailed. -1 means the
        // account already exists, and other codes show nothing.
        double result = 0;
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(arg);
        if (ht != null)
        {
            result = (double)ht["result"];
        }
        if (result == 1)
        {
            GUIManager.Instance.ShowPopView("RegisterSuccess");
            // Credentials go into the account panel before the switch, and SetAccountInfo also
            // forces that panel into account mode.
            m_LoginView.m_AccountPanel.SetAccountInfo(m_InputAccount.value, m_InputPwd.value);
            Hide();
            m_LoginView.m_AccountPanel.Show();
        }
        else if (result == 0)
        {
            GUIManager.Instance.ShowPopView("RegisterFailed");
        }
        else if (result == -1)
        {
            GUIManager.Instance.ShowPopView("AccountExist");
        }
    }

    public void Register()
    {
        Show();
        m_BtnRegister.gameObject.SetActive(true);
        m_BtnRestPwd.gameObject.SetActive(false);
        m_InputAccount.value = string.Empty;
        m_InputPwd.value = string.Empty;
    }

    /// <summary>
    /// The account is prefilled from the verified request; only the new password is left for the
    /// player.
    /// </summary>
    public void RestPassword(string account,string cdKey)
    {
        Show();
        m_BtnRegister.gameObject.SetActive(false);
        m_BtnRestPwd.gameObject.SetActive(true);
        m_CDKey = cdKey;
        m_InputAccount.value = account;
        m_InputPwd.value = string.Empty;
    }

    private void OnRestPwdHandler()
    {
        HttpServer.Instance.SendRestPwd(m_InputAccount.value, m_InputPwd.value, m_CDKey, OnRestPwdCallBack);
    }

    private void OnRestPwdCallBack(string arg)
    {
        if (string.IsNullOrEmpty(arg))
        {
            GUIManager.Instance.ShowPopView("RestPasswordFailed");
        }
        else
        {
            // Result codes follow the forgot-password check: 0 failed, -1 no account, and -2 and
            // -3 their own messages. Success prefills the account panel the same way registration
            // does.
            double result = 0;
            Hashtable ht = MiniJsonExtensions.hashtableFromJson(arg);
            if (ht != null)
            {
                result = (double)ht["result"];
            }
            if (result == 1)
            {
                GUIManager.Instance.ShowPopView("RestPasswordSuccess");
                m_LoginView.m_AccountPanel.SetAccountInfo(m_InputAccount.value, m_InputPwd.value);
                Hide();
                m_LoginView.m_AccountPanel.Show();
            }
            else if (result == 0)
            {
                GUIManager.Instance.ShowPopView("RestPasswordFailed");
            }
            else if (result == -1)
            {
                GUIManager.Instance.ShowPopView("AccountNotExist");
            }
            else if (result == -2)
            {
                GUIManager.Instance.ShowPopView("AccountCanNotFindPwd");
            }
            else if (result == -3)
            {
                GUIManager.Instance.ShowPopView("AccountCanNotSuitKey");
            }
        }
    }

    /// <summary>
    /// Cancel in either mode returns to the account panel.
    /// </summary>
    private void OnCancelHandler()
    {
        Hide();
        m_LoginView.m_AccountPanel.Show();
    }
}
