/*
 * Drives a share card panel inside a ShareView: the constructor looks up its widgets once,
 * ShowSettingShare fills them from the current player and a share description, and the two click
 * handlers hand control back to the parent. Pressing share hides only its own button before asking
 * the parent for the share panel; ShowSettingShare turns that button back on.
 */
using UnityEngine;

public class SettingShare
{
    private GameObject m_objWgt;

    /*var*/
    private UITexture m_texCard;
    private ShareView m_parent;

    private UIButton m_settingShare;
    /*var*/
    private UILabel m_lblPlayerName;
    private UILabel m_lblPlayerFightValue;
    private UILabel m_lblTip1;

    /// <summary>
    /// Widget lookup runs immediately, so obj must already contain the Info children when the panel
    /// is built.
    /// </summary>
    public SettingShare(GameObject obj, ShareView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        WidgetInit();
        
    }

    /*Widget*/
    public void WidgetInit()
    {
        m_texCard = UIHelper.GetChild<UITexture>(m_objWgt, "Info/card");
        m_settingShare = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btn_Share");
        // The share button is wired through its onClick delegate list, while the back sprite below
        // uses UIEventListener, whose handler receives the clicked GameObject; that is why Close
        // takes a parameter.
        EventDelegate.Add(m_settingShare.onClick, OnShowShare);
        UISprite m_back = UIHelper.GetChild<UISprite>(m_objWgt, "Info/back");
        UIEventListener.Get(m_back.gameObject).onClick += Close;

        m_lblPlayerName = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_PlayerName");
        m_lblPlayerFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_FightValue");
        m_lblTip1 = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_Tip1");

    }
    /*interface*/
    public void ShowSettingShare()
    {
        // Re-enables the share button that OnShowShare hid the last time the panel was used.
        m_settingShare.gameObject.SetActive(true);
        m_objWgt.SetActive(true);
        m_texCard.mainTexture = ResourcesManager.Instance.LoadTexture(GamePlayer.Instance.GetPlayerDesc().m_cardCode, "UI/PlayerCard");
        m_lblPlayerName.text = GamePlayer.Instance.Name;
        m_lblPlayerFightValue.text = GamePlayer.Instance.FightPvpValue.ToString();
        // The AsyncLoginCer environment reads the SettingShare2 text and fills in only the invite
        // code; every other environment reads SettingShare and fills in server id, server name and
        // invite code, in that order. Only the first entry of m_shareContent is used. If no
        // description is found, the label keeps whatever text it had before.
        if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            ShareDesc shareDesc = DataManager.Instance.ShareDescContainer.GetData(ShareType.SettingShare2);
            if (shareDesc != null)
            {
                m_lblTip1.text = UIHelper.GetReplaceText(shareDesc.m_shareContent[0], GamePlayer.Instance.InviteCode);
            }
        }
        else
        {
            ShareDesc shareDesc = DataManager.Instance.ShareDescContainer.GetData(ShareType.SettingShare);
            if (shareDesc != null)
            {
                m_lblTip1.text = UIHelper.GetReplaceText(shareDesc.m_shareContent[0], GamePlayer.CurServerId, GamePlayer.CurServerName, GamePlayer.Instance.InviteCode);
            }
        }
    }
    private void OnShowShare()
    {
        // Hides the button before the parent opens its share panel.
        m_settingShare.gameObject.SetActive(false);
        m_parent.OnShowSharePanel();
    }
    private void Close(GameObject obj)
    {
        // Closing hides the share content first and then the whole parent view.
        m_parent.HideShare();
        m_parent.Hide();
    }
}
