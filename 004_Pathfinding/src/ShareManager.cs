/*
 * Queues share popups and shows them in arrival order, one at a time, by sending each to
 * ShareView. The public entry points filter requests and call StartShowShare; ShowNextShare takes
 * the head only while nothing is showing, and EndShareShow frees the slot and shows the next.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class ShareData
{
    public ShareType shareType;

    public object[] shareArgs;
}

public class ShareManager
{
    private static ShareManager m_Instance = null;
    public static ShareManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ShareManager();
            }
            return m_Instance;
        }
    }

    //当前分享值
    private ShareData m_CurShareData;
    //是否显示中
    private bool m_bIsShowing;
    //分享队列
    private List<ShareData> m_ShareList = new List<ShareData>();

    /// <summary>
    /// 武将获得显示分享
    /// </summary>
    public void ShareHeroGet(int heroTempId, ShareType type)
    {
        // Only heroes with a template entry are queued; types other than GetHero and ShareHero are
        // ignored.
        if (DataManager.Instance.HeroDesContainer.GetData(heroTempId) != null)
        {
            if (type == ShareType.GetHero)
            {
                StartShowShare(ShareType.GetHero, new object[] { heroTempId });
            }
            else if (type == ShareType.ShareHero)
            {
                StartShowShare(ShareType.ShareHero, new object[] { heroTempId });
            }
        }
    }

    /// <summary>
    /// 人气武将设置时
    /// </summary>
    public void SettingHeroShare(int playerid, ShareType type)
    {
        // Requests for other players are ignored; the queued argument is the local player's id.
        if (playerid != GamePlayer.Instance.Cid)
        {
            return;
        }

        if (type == ShareType.SettingShare)
        {
            StartShowShare(ShareType.SettingShare, new object[] { GamePlayer.Instance.Cid });
        }
        else if (type == ShareType.DianFeng)
        {
            StartShowShare(ShareType.DianFeng, new object[] { GamePlayer.Instance.Cid });
        }
    }

    /// <summary>
    /// 开始实行弹出显示
    /// </summary>
    private void StartShowShare(ShareType type, params object[] args)
    {
        ShareData data = new ShareData();
        data.shareType = type;
        data.shareArgs = args;
        this.m_ShareList.Add(data);

        // No sorting here; entries show in the order they arrived.
        this.ShowNextShare();
    }

    /// <summary>
    /// 显示下一积累效果
    /// </summary>
    public void ShowNextShare()
    {
        if (this.m_bIsShowing)
        {
            return;
        }

        if (this.m_ShareList.Count == 0)
        {
            this.m_CurShareData = null;
            this.m_bIsShowing = false;
            return;
        }

        this.m_bIsShowing = true;
        this.m_CurShareData = m_ShareList[0];
        this.m_ShareList.RemoveAt(0);

        this.ShowCurShare();
    }

    /// <summary>
    /// 开始显示
    /// </summary>
    public void ShowCurShare()
    {
        // All four handled types send the same event with the whole data; any other type sends
        // nothing, and m_bIsShowing stays true until EndShareShow.
        if (this.m_CurShareData.shareType == ShareType.SettingShare)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ShareView>(LogicEventType.ShareShow, m_CurShareData);
        }
        else if (this.m_CurShareData.shareType == ShareType.GetHero)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ShareView>(LogicEventType.ShareShow, m_CurShareData);
        }
        else if (this.m_CurShareData.shareType == ShareType.ShareHero)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ShareView>(LogicEventType.ShareShow, m_CurShareData);
        }
        else if (this.m_CurShareData.shareType == ShareType.DianFeng)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ShareView>(LogicEventType.ShareShow, m_CurShareData);
        }
    }

    /// <summary>
    /// 结束弹出显示
    /// </summary>
    public void EndShareShow()
    {
        if (this.m_CurShareData != null)
        {
            this.m_bIsShowing = false;
            this.m_CurShareData = null;
            this.ShowNextShare();
        }
    }

    /// <summary>
    /// Resets queue and current share without notifying ShareView.
    /// </summary>
    public void Clear()
    {
        this.m_ShareList.Clear();
        this.m_CurShareData = null;
        this.m_bIsShowing = false;
    }
}
