/*
 * Pops the player's login activities one at a time by walking an index through the activity
 * manager's login list. PopOpActivity shows the template matching the activity's tempId, loads its
 * background over the air, fills its awards and plays the pop animation. It skips entries with no
 * awards, a null first award, or a recharge popup already shown today. The index advances on a
 * successful claim, and also on the hide button or escape, which only work after the
 * PopLoginOpactivityFinish event arrives; the view hides once the index runs past the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginOpActivityView : IView
{
    /// <summary>
    /// Width and height requested for each downloaded background in UpdateBg.
    /// </summary>
    const int TITLE_IMAGE_WIDTH = 1024;
    const int TITLE_IMAGE_HEIGH = 1024;

    //Common
    UITexture m_Background;
    UIButton m_BtnHide;
    Animation m_PopAnimation;
    /// <summary>
    /// Gates escape and the hide button until the pop animation reports that it has finished; reset
    /// on each pop.
    /// </summary>
    public bool m_IsPopAniFinished = false;
    public int m_CurPopOpActivityId = 0;
    public int m_CurPopOpActivityAwardId = 0;
    public int m_CurPopOpActivityIndex = 0;
    public bool m_CurPopOpCanGet = false;

    //Template
    private LoginAcTemplate m_LoginAcTemplate;
    private LoginRechargeTemplate m_LoginRecharge;
    /// <summary>
    /// Every template the view owns, searched by ShowTemplate for a matching m_Type.
    /// </summary>
    List<BaseLoginAc> m_TempList = new List<BaseLoginAc>();

    protected override void Init()
    {
        WidgetInit();
    }
    #region init
    void WidgetInit()
    {
        m_BtnHide = GetChild<UIButton>("BtnHide");
        m_Background = GetChild<UITexture>("TexBg");
        m_PopAnimation = m_Background.GetComponent<Animation>();

        m_LoginAcTemplate = new LoginAcTemplate(GetChild("TexBg/template5"), this, OP_TEMPLATE.LoginPop);
        m_LoginRecharge = new LoginRechargeTemplate(GetChild("TexBg/template7"), this, OP_TEMPLATE.RechargePackage);

        m_TempList.Add(m_LoginAcTemplate);
        m_TempList.Add(m_LoginRecharge);
    }
    #endregion
    #region event
    protected override void OnShow()
    {
        // The scene camera is turned on while the view is shown and off again in OnHide.
        GamePlayer.Instance.GetSceneManager().ShowSceneCamera(true);
        PopOpActivity();
        AddLogicEventListener(LogicEventType.LoginOpActivityGetSuc);
        AddLogicEventListener(LogicEventType.LoginOpActivityUpdate);
        AddLogicEventListener(LogicEventType.PopLoginOpactivityFinish);
        AddLogicEventListener(LogicEventType.OpActivityAwardUpdate);
    }
    protected override void OnHide()
    {
        GamePlayer.Instance.GetSceneManager().ShowSceneCamera(false);
        RemoveLogicEventListener(LogicEventType.LoginOpActivityGetSuc);
        RemoveLogicEventListener(LogicEventType.LoginOpActivityUpdate);
        RemoveLogicEventListener(LogicEventType.PopLoginOpactivityFinish);
        RemoveLogicEventListener(LogicEventType.OpActivityAwardUpdate);
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.LoginOpActivityGetSuc)
        {
            // A successful claim moves on to the next login activity.
            m_CurPopOpActivityIndex++;
            PopOpActivity();
        }
        else if (package.EventType == LogicEventType.LoginOpActivityUpdate)
        {
            PopOpActivity();
        }
        else if (package.EventType == LogicEventType.PopLoginOpactivityFinish)
        {
            OnPopAniFinished();
        }
        else if (package.EventType == LogicEventType.OpActivityAwardUpdate)
        {
            // Award states are refreshed only while the recharge template is marked as shown
            // today.
            if (m_LoginRecharge != null && m_LoginRecharge.isTodayShow)
            {
                m_LoginRecharge.RefreshAwardState();
            }
        }
    }
    #endregion
    #region other
    void ShowTemplate(OP_TEMPLATE type)
    {
        // The template whose m_Type equals the cast tempId is shown and every other template is
        // hidden, so no template is shown when none matches.
        for (int i = 0; i < m_TempList.Count; i++)
        {
            if (m_TempList[i].m_Type == type)
            {
                m_TempList[i].Show();
            }
            else
            {
                m_TempList[i].Hide();
            }
        }
    }

    /// <summary>
    /// 弹出CurIndex的登陆活动。如果CurIndex >= 登陆活动数量。则Hide 该界面
    /// </summary>
    bool PopOpActivity()
    {
        // Returns true only when the index has run past the list and the view was hidden. Each
        // skip path advances the index, recurses and returns false, whatever the recursive call
        // returned.
        OpActivity curActivity = GamePlayer.Instance.GetOpActivityManager().GetLoginOpActivity(m_CurPopOpActivityIndex);
        if (curActivity == null)
        {
            Hide();
            return true;
        }
        List<OpActivityAward> awradList = curActivity.AwardList;

        // An activity with no awards is logged and skipped.
        if (awradList == null || awradList.Count == 0)
        {
            Debuger.LogWarning("LoginOpActivity: awardList is null. OpAcivityId@" + curActivity.BaseData.id);
            m_CurPopOpActivityIndex++;
            PopOpActivity();
            return false;
        }

        ShowTemplate((OP_TEMPLATE)(curActivity.BaseData.tempId));

        // Template 5 handles only the first award; extra awards only log a warning.
        if (curActivity.BaseData.tempId == 5)
        {
            if (awradList.Count > 1)
            {
                Debuger.LogWarning("LoginOpActivity: awardList count is larger than 1. OpAcivityId@" + curActivity.BaseData.id);
            }

            OpActivityAward award = awradList[0];
            if (award == null)
            {
                Debuger.LogWarning("LoginOpActivity: the first award is null. OpAcivityId@" + curActivity.BaseData.id);
                m_CurPopOpActivityIndex++;
                PopOpActivity();
                return false;
            }

            m_CurPopOpActivityId = curActivity.BaseData.id;
            m_CurPopOpActivityAwardId = award.BaseData.id;
            UpdateBg(curActivity.BaseData.id, curActivity.BaseData.descImg);
            m_LoginAcTemplate.UpdateAwardList(award);
            // State 0 makes the template's button open the recharge view instead of claiming.
            if (award.BaseData.state == 0)
            {
                m_CurPopOpCanGet = false;
            }
            else
            {
                m_CurPopOpCanGet = true;
            }
            // The flag stays false until PopLoginOpactivityFinish comes back after this animation.
            m_IsPopAniFinished = false;
            m_PopAnimation.Play();

            return false;
        }
        else if (curActivity.BaseData.tempId == 7)
        {
            // The once-per-day skip only applies when LoginPopRemind is open.
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.LoginPopRemind))
            {
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                // Appending seven zeros multiplies the server timestamp by 10^7, which converts
                // seconds into TimeSpan's 100 ns ticks. Added to the local-time epoch, this gives
                // the current local date.
                long lTime = long.Parse(CommonHelper.ServerTimestamp + "0000000");
                TimeSpan toNow = new TimeSpan(lTime);
                DateTime dateTime = startTime.Add(toNow);

                int rechargeShowDate = PlayerPrefsManager.Instance.GetLoginRechargeDay();
                m_LoginRecharge.isTodayShow = true;
                // A stored day of 0 means none is recorded. A match on day-of-year skips this
                // activity for today.
                if (rechargeShowDate != 0 && dateTime.DayOfYear == rechargeShowDate)
                {
                    m_CurPopOpActivityIndex++;
                    PopOpActivity();
                    m_LoginRecharge.isTodayShow = false;
                    return false;
                }
            } 


            UpdateBg(curActivity.BaseData.id, curActivity.BaseData.descImg);
            m_CurPopOpActivityId = curActivity.BaseData.id;

            m_LoginRecharge.Update(curActivity);

            m_IsPopAniFinished = false;
            m_PopAnimation.Play();
            return false;
        }

        return false;
    }
    void UpdateBg(int opActivityId, string bgUrl)
    {
        // The activity id and the URL are passed as extra arguments for OnLoadBgFinished.
        DownloadManager.Instance.LoadOTATexture(bgUrl, TITLE_IMAGE_WIDTH, TITLE_IMAGE_HEIGH, OnLoadBgFinished, opActivityId, bgUrl);
    }

    void OnLoadBgFinished(params object[] args)
    {
        int resultCode = (int)(args[0]);
        string path = args[1].ToString();

        // The first argument is compared with the activity now on screen, so a background that
        // arrives after the popup has moved on is dropped.
        if (resultCode == m_CurPopOpActivityId && m_Background != null)
        {
            string fileName = CommonHelper.GetFileNameWithoutSuffix(path);
            m_Background.mainTexture = ResourcesManager.Instance.LoadAssetOTA<Texture2D>(fileName);
        }
    }
    void OnBtnHideClick()
    {
        m_CurPopOpActivityIndex++;
        PopOpActivity();
    }
    private void OnPopAniFinished()
    {
        m_IsPopAniFinished = true;
        // The third argument registers the handler as one-shot, so each finished animation allows
        // a single hide click.
        EventDelegate.Add(m_BtnHide.onClick, OnBtnHideClick, true);
    }
    #endregion
    #region implement
    public override EscapeState OnEscape()
    {
        // Escape is ignored before the animation finishes. After it finishes, escape advances the
        // index and reports Hide only when PopOpActivity found nothing left.
        if (m_IsPopAniFinished)
        {
            m_CurPopOpActivityIndex++;
            bool isResult = PopOpActivity();
            if (isResult)
            {
                return EscapeState.Hide;
            }
        }
        return EscapeState.Wait;
    }
    #endregion
}
