/*
 * Two-button login panel: the provider button and the guest button both end in
 * LoginView.LoginByPspType with the matching LOGIN_TYPE.
 */
using UnityEngine;

public class LoginGroupKakao : IGroup
{
    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;
        UIButton btnKakao = GetChild<UIButton>("BtnKakao");
        EventDelegate.Add(btnKakao.onClick, OnBtnKakaoHandler);

        UIButton btnGuest = GetChild<UIButton>("BtnGuest");
        EventDelegate.Add(btnGuest.onClick, OnBtnGuestHandler);
    }

    /// <summary>
    /// With no stored client unique id this would be a first guest login, so a confirmation dialog
    /// runs first. An existing id logs in at once.
    /// </summary>
    private void OnBtnGuestHandler()
    {
        if (string.IsNullOrEmpty(GamePlayer.ClientUniqueUserId))
        {
            GUIManager.Instance.ShowDialogView("LoginByGuest", OnSureGuestLogin);
        }
        else
        {
            m_LoginView.LoginByPspType(LOGIN_TYPE.Guest);
        }
    }

    private void OnSureGuestLogin(params object[] args)
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Guest);
    }

    private void OnBtnKakaoHandler()
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Kakao);
    }
}
