/*
 * Login form panel that switches between an account/password form and a guest notice, checks the
 * input and hands off to LoginView for the activation check. m_IsAccount and the two toggled
 * objects stay in step only through SetAccountMode. The register and forget buttons hide this
 * panel and open sibling panels held by the owning LoginView, so Init must receive that LoginView
 * as its container.
 */
using UnityEngine;

public class LoginGroupAccount : IGroup
{
    private UIInput m_InputAccount;
    private UIInput m_InputPwd;
    private LoginView m_LoginView;
    private GameObject m_LabelGuest;
    private GameObject m_Account;

    /// <summary>
    /// True while the account form is visible; false means guest mode.
    /// </summary>
    private bool m_IsAccount = true;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;

        m_Account = GetChild("AccountGroup");
        m_InputAccount = GetChild<UIInput>("AccountGroup/InputAccount");
        m_InputPwd = GetChild<UIInput>("AccountGroup/InputPwd");
        m_LabelGuest = GetChild("LabelGuest");

        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);

        UIButton btnLogin = GetChild<UIButton>("BtnLogin");
        EventDelegate.Add(btnLogin.onClick, OnBtnAccountLogin);

        UIButton btnGuest = GetChild<UIButton>("BtnGuest");
        EventDelegate.Add(btnGuest.onClick, OnBtnGuest);

        UIButton btnRegister = GetChild<UIButton>("BtnRegister");
        EventDelegate.Add(btnRegister.onClick, OnRegister);

        UIButton btnForget = GetChild<UIButton>("BtnForget");
        EventDelegate.Add(btnForget.onClick, OnForget);

        InitData();
    }

    /// <summary>
    /// Applies only in the Qutang SDK environment. A stored client unique id means a guest identity
    /// exists, so guest mode is shown; otherwise a saved account and password prefill the form.
    /// </summary>
    private void InitData()
    {
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.Qutang)
        {
            if (!string.IsNullOrEmpty(GamePlayer.ClientUniqueUserId))
            {
                SetAccountMode(false);
            }
            else if (!string.IsNullOrEmpty(GamePlayer.QutangAccount))
            {
                SetAccountInfo(GamePlayer.QutangAccount, GamePlayer.QutangAccountPwd);
            }
        }
    }

    public string GetAccount()
    {
        return m_InputAccount.value;
    }

    public string GetPassword()
    {
        return m_InputPwd.value;
    }

    public void SetAccountInfo(string account, string password)
    {
        SetAccountMode(true);
        m_InputAccount.value = account;
        m_InputPwd.value = password;
    }

    /// <summary>
    /// In guest mode the first press only reveals the form. Otherwise the account must be non-empty
    /// and the password at least six characters; a five-character password shows
    /// PasswordLengthNotEnough.
    /// </summary>
    private void OnBtnAccountLogin()
    {
        if (!m_IsAccount)
        {
            SetAccountMode(true);
            return;
        }
        if (string.IsNullOrEmpty(m_InputAccount.value))
        {
            GUIManager.Instance.ShowPopView("UserNameNull");
            return;
        }
        if (string.IsNullOrEmpty(m_InputPwd.value) || m_InputPwd.value.Length < 6)
        {
            GUIManager.Instance.ShowPopView("PasswordLengthNotEnough");
            return;
        }
        // The guest id is cleared so no guest identity remains alongside the account credentials
        // saved next.
        GamePlayer.ClientUniqueUserId = null;
        GamePlayer.UserId = m_InputAccount.value;
        GamePlayer.SetQutangAccountInfo(m_InputAccount.value, m_InputPwd.value);
        m_LoginView.CheckUserActivate();
    }

    private void OnBtnGuest()
    {
        GUIManager.Instance.ShowDialogView("GuestLoginInfo", OnContinueGuestLogin, null, OnCancelGuestLogin, null);
    }

    /// <summary>
    /// A confirmed guest login wipes both fields and the saved account info, then runs the same
    /// activation check as an account login.
    /// </summary>
    private void OnContinueGuestLogin(object[] args)
    {
        SetAccountMode(false);
        m_InputAccount.value = string.Empty;
        m_InputPwd.value = string.Empty;
        GamePlayer.SetQutangAccountInfo(string.Empty, string.Empty);
        m_LoginView.CheckUserActivate();
    }

    private void OnCancelGuestLogin(object[] args)
    {
        SetAccountMode(true);
    }

    private void OnRegister()
    {
        Hide();
        m_LoginView.m_RegisterPanel.Register();
    }

    private void OnForget()
    {
        Hide();
        m_LoginView.m_ForgetPanel.Show();
    }

    /// <summary>
    /// Keeps m_IsAccount, the guest label and the account form in step; call this rather than
    /// toggling the objects directly.
    /// </summary>
    public void SetAccountMode(bool isAccount)
    {
        m_IsAccount = isAccount;
        m_LabelGuest.gameObject.SetActive(!isAccount);
        m_Account.SetActive(isAccount);
    }
}
