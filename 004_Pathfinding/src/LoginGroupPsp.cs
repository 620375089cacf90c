/*
 * Provider login panel: each button in the grid forwards its LOGIN_TYPE to the owning LoginView's
 * LoginByPspType, and the close button only hides the panel. The guest button asks for
 * confirmation only when no client unique id is stored yet.
 */
using UnityEngine;

public class LoginGroupPsp : IGroup
{
    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;
        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);

        UIButton btnGoogle = GetChild<UIButton>("Grid/BtnGoogle");
        EventDelegate.Add(btnGoogle.onClick, OnBtnGoogleHandler);

        UIButton btnFacebook = GetChild<UIButton>("Grid/BtnFacebook");
        EventDelegate.Add(btnFacebook.onClick, OnBtnFacebookHandler);

        UIButton btnGuest = GetChild<UIButton>("Grid/BtnGuest");
        EventDelegate.Add(btnGuest.onClick, OnBtnGuestHandler);

        UIButton btnAfreeca = GetChild<UIButton>("Grid/BtnAfreeca");
        EventDelegate.Add(btnAfreeca.onClick, OnBtnAfreecaHandler);
        // The grid is repositioned once, after all buttons are found, so its layout matches the
        // buttons as they are at init.
        UIGrid grid = GetChild<UIGrid>("Grid");
        grid.Reposition();
        
    }

    private void OnBtnAfreecaHandler()
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Afreeca);
    }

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

    /// <summary>
    /// The params signature lets this serve as the dialog's confirm callback.
    /// </summary>
    private void OnSureGuestLogin(params object[] args)
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Guest);
    }

    private void OnBtnGoogleHandler()
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Google);
    }

    private void OnBtnFacebookHandler()
    {
        m_LoginView.LoginByPspType(LOGIN_TYPE.Facebook);
    }
}
