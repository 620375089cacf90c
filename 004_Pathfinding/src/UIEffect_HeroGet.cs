/*
 * Plays a queue of hero-acquisition cards one at a time. ShowResult appends heroes, either from
 * Hero objects or by looking up ids, and starts playback only when nothing is showing; each press
 * of the hide button or escape advances to the next card. Each card disables the hide and share
 * buttons, fills in the background, loads the card texture and its alpha mask, plays the hero's
 * sound and schedules the flash effect. The tween's finish callback re-enables the buttons. When
 * the queue runs out, the widget hides, the queue and counters reset, and a finish event is sent
 * before the popup ends.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 英雄获得界面类
/// </summary>
public class UIEffect_HeroGet
{
    /// <summary>
    /// 挂载对象
    /// </summary>
    private GameObject m_objWgt;

    /// <summary>
    /// 英雄形象图
    /// </summary>
    private UITexture m_texHeroImage;

    /// <summary>
    /// Created per instance in the constructor and assigned to the hero texture, so setting
    /// _MaskTex on it changes only this widget's image.
    /// </summary>
    private Material m_matHeroImage;
    /// <summary>
    /// 背景图
    /// </summary>
    private UITexture m_texBg;

    /// <summary>
    /// 隐藏按钮
    /// </summary>
    private UIButton m_btnHide;

    /// <summary>
    /// 闪光粒子视觉效果
    /// </summary>
    private GameObject m_objEffect;

    /// <summary>
    /// 扩展缓动控件
    /// </summary>
    private UIPlayTweenExtend m_playTweenExtend;

    /// <summary>
    /// 英雄展示列表
    /// </summary>
    private List<HeroDesc> m_nHeroList = new List<HeroDesc>();

    /// <summary>
    /// 当前显示的英雄数量
    /// </summary>
    private int m_nShowTimes = 0;

    private UIButton m_btnShare;
    /// <summary>
    /// Template id of the card now showing. It is reset to 0 when the queue finishes, and the share
    /// handler does nothing while it is 0.
    /// </summary>
    private int m_nCurShowHeroId = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    public UIEffect_HeroGet(GameObject obj)
    {
        m_objWgt = obj;

        m_texHeroImage = UIHelper.GetChild<UITexture>(m_objWgt, "Tex_HeroImage");
        //动态材质
        m_matHeroImage = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHeroImage.material = m_matHeroImage;

        m_playTweenExtend = m_objWgt.GetComponent<UIPlayTweenExtend>();
        // Ties re-enabling of the hide and share buttons to the end of each card's tween.
        EventDelegate.Add(m_playTweenExtend.onFinished, EnableHide);

        m_texBg = UIHelper.GetChild<UITexture>(m_objWgt, "Tex_Bg");

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
        // The hide button advances the queue directly to the next card.
        EventDelegate.Add(m_btnHide.onClick, ShowHeroImage);

        m_objEffect = UIHelper.GetChild(m_objWgt, "aaplane_1");
        NsEffectManager.SetReplayEffect(m_objEffect);

        m_btnShare = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Share");
        EventDelegate.Add(m_btnShare.onClick, OnBtnShareClick);
    }

    /// <summary>
    /// 展示结果
    /// </summary>
    public void ShowResult(List<Hero> heroList)
    {
        for (int i = 0, count = heroList.Count; i < count; i++)
        {
            m_nHeroList.Add(heroList[i].BaseData);
        }

        // Calling ShowResult while cards are still playing only appends, so the new heroes show
        // after the current ones. With an empty list and no playback, ShowHeroImage takes its else
        // branch and sends the finish event at once.
        if (m_nShowTimes == 0)
        {
            ShowHeroImage();
        }
    }

    public void ShowResult(List<int> idList)
    {
        for (int i = 0, count = idList.Count; i < count; i++)
        {
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(idList[i]);
            m_nHeroList.Add(desc);
        }

        if (m_nShowTimes == 0)
        {
            ShowHeroImage();
        }
    }

    /// <summary>
    /// 展示英雄图像
    /// </summary>
    private void ShowHeroImage()
    {
        // Buttons stay disabled until the tween's onFinished calls EnableHide, so a card cannot be
        // advanced mid-animation.
        UnableHide();
        m_objEffect.gameObject.SetActive(false);

        // With three queued heroes, the calls made at m_nShowTimes 0, 1 and 2 each show a card,
        // and the fourth call takes the else branch.
        if (m_nShowTimes < m_nHeroList.Count)
        {

            m_objWgt.SetActive(true);

            /**重置缓动控件-方便计算 */
            m_playTweenExtend.ResetOp();

            //设置英雄大图而渐显图片
            ChangeBgFillAmount();

            m_texHeroImage.gameObject.SetActive(true);

            HeroDesc curHeroDesc = m_nHeroList[m_nShowTimes];

            AudioManager.Instance.Play2DSound(curHeroDesc.m_upSound);

            m_nCurShowHeroId = m_nHeroList[m_nShowTimes].m_tempId;

            m_texHeroImage.mainTexture = ResourcesManager.Instance.LoadTexture(curHeroDesc.m_cardCode, "UI/HeroCard");
            m_texHeroImage.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(curHeroDesc.m_cardCode + "_alpha"));

            m_playTweenExtend.Play(true);

            // Incremented after use, so it now points at the next card.
            m_nShowTimes++;
        }
        else
        {
            m_objWgt.SetActive(false);
            /// 清空
            m_nHeroList.Clear();
            m_nShowTimes = 0;
            m_nCurShowHeroId = 0;

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroGet_ShowFinish);

            GUIManager.Instance.HideView<RichPopView>();
            RichPopManager.Instance.EndPopShow();
        }

    }

    /// <summary>
    /// 背景图点击响应
    /// </summary>
    private void OnBtnHideClick()
    {
        ShowHeroImage();
    }

    /// <summary>
    /// 增加背景图渐显
    /// </summary>
    private void ChangeBgFillAmount()
    {
        // The background restarts empty for each card; the repeating timer fills it, and the flash
        // effect appears one second later.
        m_texBg.fillAmount = 0;
        TimerManager.Instance.AddRealTimerRepeat("ChangeHeroFillAmount", 0.005f, UpdateFillAmount);
        TimerManager.Instance.AddRealTimer("DelayShow", 1, ShowEffect);
    }

    /// <summary>
    /// 更新背景图fillmount 值
    /// </summary>
    private void UpdateFillAmount()
    {
        // Each tick adds 0.075. Starting from 0, the 14th tick reaches 1.05, which is clamped to 1
        // and stops the repeating timer.
        float fillAmount = m_texBg.fillAmount + 0.075f;

        if (fillAmount >= 1)
        {
            m_texBg.fillAmount = 1;
            TimerManager.Instance.Destroy("ChangeHeroFillAmount");
        }
        else
        {
            m_texBg.fillAmount = fillAmount;
        }
    }

    private void ShowEffect()
    {
        NsEffectManager.RunReplayEffect(m_objEffect, true);
        m_objEffect.SetActive(true);
    }

    /// <summary>
    /// 活动再点击/或指引时已出现的情况
    /// </summary>
    private void EnableHide()
    {
        m_btnHide.enabled = true;
        // The share button is revealed only when the SDK reports that sharing should be shown.
        if (QTGameSdk.NeedShowShare())
        {
            m_btnShare.gameObject.SetActive(true);
        }
    }

    private void UnableHide()
    {
        m_btnHide.enabled = false;
        m_btnShare.gameObject.SetActive(false);
    }

    public EscapeState OnEscape()
    {
        if (!m_objWgt.activeInHierarchy)
            return EscapeState.Ignore;
        // While the hide button is disabled the card is still animating, so escape does nothing
        // and returns Wait. Otherwise it advances and returns Hide only when that advance emptied
        // the queue and deactivated the widget.
        if (m_btnHide.enabled)
        {
            //隐藏
            ShowHeroImage();
            if (!m_objWgt.activeInHierarchy)
                return EscapeState.Hide;
        }
        //等待
        return EscapeState.Wait;
    }

    private void OnBtnShareClick()
    {
        Debug.Log("m_nCurShowHeroId   " + m_nCurShowHeroId);
        if (m_nCurShowHeroId != 0)
        {
            ShareManager.Instance.ShareHeroGet(m_nCurShowHeroId, ShareType.GetHero);
        }
    }
}
