/*
 * One row of a friend invite list. It shows a friend's nickname and head image and sends an invite
 * once several checks pass. Init captures the owning KakaoObj, which receives the SDK result.
 * RefreshData rebinds the row to new data or blanks it for null. An invite click checks the daily
 * and monthly limits, message permission and OS match in turn, then asks for confirmation before
 * calling the SDK.
 */
using System;
using UnityEngine;

public class KakaoFriend : IGroup
{
    private UITexture m_HeadTex;
    private UILabel m_LblName;
    private UIButton m_BtnInvite;

    public KakaoFriendInfo m_Data;
    private KakaoObj m_Container;

    /// <summary>
    /// Compared in OnClickInvite with the friend's lower-cased TalkOS. RefreshData sets it to
    /// "android".
    /// </summary>
    string m_SelfOS = string.Empty;

    public KakaoFriend()
    {

    }

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LblName = this.GetChild<UILabel>("lblName");
        m_HeadTex = this.GetChild<UITexture>("KakaoHead");
        m_BtnInvite = this.GetChild<UIButton>("btnSend");
        EventDelegate.Add(m_BtnInvite.onClick, OnClickInvite);

        m_Container = (KakaoObj)ownerContainer;
    }

    public void RefreshData(KakaoFriendInfo data, string name)
    {
        m_Data = data;
        m_UIGameObj.name = name;
        // A row past the loaded friends gets null and stays blank, with no invite, until its page
        // arrives.
        if (data == null)
        {
            m_LblName.text = string.Empty;
            m_BtnInvite.isEnabled = false;
            return;
        }
        
        m_LblName.text = data.NickName;

        SetInvited(m_Data.IsInvited);

        m_SelfOS = "android";

        if (string.IsNullOrEmpty(data.MiniImageUrl))
        {
            m_HeadTex.mainTexture = ResourcesManager.Instance.LoadTexture("socicalDefaultHead", "UI/Texture"); 
        }
        else
        {
            // Passes the bound data through so that the callback can tell whether the row has
            // since been rebound to another friend.
            DownloadManager.Instance.LoadOTATexture(m_Data.MiniImageUrl, 110, 110, LoadBgImageFinish, data);
        }
    }

    void LoadBgImageFinish(params object[] ars)
    {
        // Applies the texture only if ars[0] is still the bound data, so a late download for an
        // earlier friend cannot overwrite the current head.
        if (m_HeadTex != null && ars != null && ars.Length > 0 && ars[0] == m_Data)
        {
            string filename = CommonHelper.GetFileNameWithoutSuffix(m_Data.MiniImageUrl);
            m_HeadTex.mainTexture = ResourcesManager.Instance.LoadAssetOTA<Texture2D>(filename);
        }
    }

    public void SetInvited(bool value)
    {
        // Stores the flag in m_Data and enables the button only while the friend has not been
        // invited.
        m_BtnInvite.isEnabled = !(m_Data.IsInvited = value);
    }

    public void SetPosition(int i)
    {
        // Rows stack downward 65 units apart. For example, i = 3 gives y = -195.
        m_UIGameObj.transform.localPosition = new Vector3(0, -i*65,0);
    }

    public GameObject GetGameObject()
    {
	    return m_UIGameObj;
    }

    private void OnClickInvite()
    {
        Debuger.Log("IsAllowedMsg : "+m_Data.IsAllowedMsg + "    OS : "+m_Data.TalkOS);
        netData.KakaoFriendsData kakaoData = GamePlayer.Instance.GetFriendManager().m_KakaoData;
        // Checks run in a fixed order: day limit, month limit, message permission, then OS. The
        // first one that fails shows its popup and stops the invite.
        if (kakaoData.todayCnt >= CommonDefine.KakaoFriendDefine.m_DayNum)
        {
            GUIManager.Instance.ShowPopView("InviteFriendDay", CommonDefine.KakaoFriendDefine.m_DayNum, kakaoData.todayCnt);
            return;
        }

        if (kakaoData.monthCnt >= CommonDefine.KakaoFriendDefine.m_MonthNum)
        {
            GUIManager.Instance.ShowPopView("InviteFriendMonth", CommonDefine.KakaoFriendDefine.m_MonthNum, kakaoData.monthCnt);
            return;
        }

        if (!m_Data.IsAllowedMsg)
        {
            GUIManager.Instance.ShowPopView("DeclineInvite");
            return;
        }

        if (m_SelfOS != m_Data.TalkOS.ToLower())
        {
            GUIManager.Instance.ShowPopView("NotSupportedOS");
            return;
        }

        GUIManager.Instance.ShowConfirmView("ConfirmSendInvite", OnConfirmInvite, null, null, m_Data.NickName);
    }

    private void OnConfirmInvite(params object[] args)
    {
       
        // The SDK result is sent to the owning container's OnCallbackInvite, not back to this row.
        QTGameSdk.SendInviteFriend(m_Data.UUid, m_Container.OnCallbackInvite);
    }

}
