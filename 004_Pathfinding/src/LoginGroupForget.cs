/*
 * Forgotten-password panel: checks the account and key locally and asks the HTTP server to verify
 * them. On success it passes both to the register panel's reset mode so a new password can be set.
 * Cancel clears the inputs and returns to the account panel.
 */
using System.Collections;
using UnityEngine;
using XUPorterJSON;

public class LoginGroupForget : IGroup
{
    private UIInput m_InputAccount;
    private UIInput m_InputCDKey;
    private GameObject m_GroupObj;

    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;

        m_InputAccount = GetChild<UIInput>("InputAccount");
        m_InputCDKey = GetChild<UIInput>("InputCDKey");

        UIButton btnSure = GetChild<UIButton>("BtnSure");
        EventDelegate.Add(btnSure.onClick, OnGetPassword);
        UIButton btnCancel = GetChild<UIButton>("BtnCancel");
        EventDelegate.Add(btnCancel.onClick, OnCancelHandler);
    }

    private void OnGetPassword()
    {
        // The account needs at least six characters, the same rule the register panel uses; the
        // key only needs to be non-empty.
        if (string.IsNullOrEmpty(m_InputAccount.value) || m_InputAccount.value.Length < 6)
        {
            GUIManager.Instance.ShowPopView("UserNameShort");
            return;
        }
        if (string.IsNullOrEmpty(m_InputCDKey.value))
        {
            GUIManager.Instance.ShowPopView("PleaseInputCDKey");
            return;
        }
        Debuger.Log("GetPassword");
        HttpServer.Instance.SendFindPwd(m_InputAccount.value, m_InputCDKey.value, OnGetPasswordCallBack);
    }

    private void OnGetPasswordCallBack(string arg)
    {
        if (string.IsNullOrEmpty(arg))
        {
            GUIManager.Instance.ShowPopView("FindPasswordFailed");
        }
        else
        {
            // A body that yields no table leaves result 0, shown as FindPasswordFailed. Codes -1
            // to -3 each get their own message; values outside 1 to -3 show nothing.
            double result = 0;
            Hashtable ht = MiniJsonExtensions.hashtableFromJson(arg);
            if (ht != null)
            {
                result = (double)ht["result"];
            }

            if (result == 1)
            {
                // The verified account and key go to the register panel, which keeps the key for
                // its reset request.
                Hide();
                m_LoginView.m_RegisterPanel.RestPassword(m_InputAccount.value, m_InputCDKey.value);
            }
            else if (result == 0)
            {
                GUIManager.Instance.ShowPopView("FindPasswordFailed");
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

    private void OnCancelHandler()
    {
        m_InputAccount.value = string.Empty;
        m_InputCDKey.value = string.Empty;
        Hide();
        m_LoginView.m_AccountPanel.Show();
    }
}
