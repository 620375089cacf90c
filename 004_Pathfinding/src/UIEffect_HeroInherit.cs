/*
 * Plays a hero inheritance animation in timed stages, then shows a before/after comparison of
 * rank, level and stars. ShowHeroInherit stores the hero and four values, shakes the camera, plays
 * the effect and fades in the card art for the hero's sound length, at least three seconds. It
 * schedules the hero sound at 0.8 s and ShowHeroPortrait at 0.8 s plus that length.
 * ShowHeroPortrait reveals the result panel, portrait and stars, then hands the values to the
 * nested SpecAttr, whose tween finish calls back into EnableHide. Until then the hide button jumps
 * straight to the final state through ShowFinal; after it, the button and escape close the popup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 英雄传承界面逻辑类
/// </summary>
public class UIEffect_HeroInherit
{
    /// <summary>
    /// 挂载对象
    /// </summary>
    private GameObject m_objWgt;

    /// <summary>
    /// 进阶特效
    /// </summary>
    private GameObject m_objEffect;

    /// <summary>
    /// 英雄形象图
    /// </summary>
    private UITexture m_texHero;

    private Material m_matHero;
    private TweenAlpha m_TweenAlpha;

    /// <summary>
    /// 结果显示
    /// </summary>
    private GameObject m_objResult;

    private UIPlayTweenExtend m_playTweenResult;
    private UIPlayTweenExtend m_playTweenResultBg;
    private UICameraShake m_shakeResult;


    /// <summary>
    /// 属性显示
    /// </summary>
    private GameObject m_objAttr;

    /// <summary>
    /// Nested helper that fills the before/after panel; its tween finish is wired to the parent's
    /// EnableHide.
    /// </summary>
    private SpecAttr m_Attr;

    /// <summary>
    /// 英雄头像
    /// </summary>
    private GameObject m_objHero;
    private TweenAlpha m_taHero;
    private UISprite m_sprHero;
    private UISprite m_sprRank;
    private UISprite m_sprEffect;
    /// <summary>
    /// Five star slots, each with a success effect and a background sprite behind it; the three
    /// arrays are indexed together by slot.
    /// </summary>
    private UISprite[] m_sprStar = new UISprite[5];
    private GameObject[] m_objStarEffect = new GameObject[5];
    private UISprite[] m_sprStarBg = new UISprite[5];

    /// <summary>
    /// 隐藏按钮
    /// </summary>
    private UIButton m_btnHide;

    /// <summary>
    /// 英雄信息
    /// </summary>
    private Hero m_curHeroData;
    /// <summary>
    /// Values passed to ShowHeroInherit, kept so the delayed ShowHeroPortrait and ShowFinal can
    /// hand them to SpecAttr.
    /// </summary>
    private int m_nOriginRank = 0;
    private int m_nCurRank = 0;
    private int m_nOriginLevel = 0;
    private int m_nCurLevel = 0;

    private UICameraShake m_cameraShake;

    /// <summary>
    /// False while the animation runs. EnableHide sets it, and both the attribute tween's finish
    /// and ShowFinal reach EnableHide.
    /// </summary>
    private bool m_IsFinished = false;
    /// <summary>
    /// 初始化
    /// </summary>
    public UIEffect_HeroInherit(GameObject obj)
    {
        m_objWgt = obj;

        m_cameraShake = m_objWgt.GetComponent<UICameraShake>();

        m_objEffect = UIHelper.GetChild(m_objWgt, "Effect");
        NsEffectManager.SetReplayEffect(m_objEffect);

        m_texHero = UIHelper.GetChild<UITexture>(m_objWgt, "Tex_HeroImage");
        //动态材质
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHero.material = m_matHero;
        m_TweenAlpha = m_texHero.GetComponent<TweenAlpha>();

        m_objResult = UIHelper.GetChild(m_objWgt, "Result");
        m_playTweenResult = m_objResult.GetComponent<UIPlayTweenExtend>();
        m_playTweenResultBg = UIHelper.GetChild(m_objResult, "Bg").GetComponent<UIPlayTweenExtend>();
        m_shakeResult = m_objResult.GetComponent<UICameraShake>();

        m_objAttr = UIHelper.GetChild(m_objWgt, "Result/Attr");
        // Passing this lets SpecAttr register the private EnableHide, which a nested class is
        // allowed to reach.
        m_Attr = new SpecAttr(m_objAttr, this);

        m_objHero = UIHelper.GetChild(m_objWgt, "Result/Hero");
        m_taHero = m_objHero.GetComponent<TweenAlpha>();
        m_sprHero = UIHelper.GetChild<UISprite>(m_objHero, "Hero");
        m_sprRank = UIHelper.GetChild<UISprite>(m_objHero, "Rank");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_objHero, "Effect");
        for (int i = 0; i < 5; i++)
        {
            m_sprStar[i] = UIHelper.GetChild<UISprite>(m_objHero, "Grid/Star_" + (i + 1));
            // Each star sprite owns its effect child, found by name under that sprite.
            m_objStarEffect[i] = UIHelper.GetChild(m_sprStar[i].gameObject, "effect_jinenglevel_chenggong");
            m_sprStarBg[i] = UIHelper.GetChild<UISprite>(m_objHero, "BgGrid/Star_" + (i + 1));
        }

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Result/Btn_Hide");
    }
    /// <summary>
    /// 显示英雄升阶属性
    /// </summary>
    public void ShowHeroInherit(Hero hero, int originRank, int curRank, int originLevel, int curLevel)
    {
        m_IsFinished = false;

        AudioManager.Instance.Play2DSound("Sound_130008");
        m_cameraShake.StartShake();

        m_objWgt.SetActive(true);
        m_curHeroData = hero;
        m_nOriginRank = originRank;
        m_nCurRank = curRank;
        m_nOriginLevel = originLevel;
        m_nCurLevel = curLevel;

        m_objEffect.SetActive(true);

        // The result and attribute panels stay hidden until ShowHeroPortrait runs, so only the
        // effect and card art are visible.
        m_objResult.SetActive(false);
        m_objAttr.SetActive(false);

        NsEffectManager.RunReplayEffect(m_objEffect, true);

        // Reset before reuse so each show fades in from the tween's start value.
        m_TweenAlpha.ResetToBeginning();
        m_texHero.gameObject.SetActive(true);
        m_texHero.mainTexture = ResourcesManager.Instance.LoadTexture(m_curHeroData.BaseData.m_cardCode, "UI/HeroCard");
        m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(m_curHeroData.BaseData.m_cardCode + "_alpha"));

        // The fade lasts as long as the hero's sound but never less than 3 s: a 2.5 s sound gives
        // 3 and a 4.2 s sound gives 4.2. The same value delays ShowHeroPortrait.
        float waitTime = AudioManager.Instance.GetSoundLength(m_curHeroData.BaseData.m_upSound);
        if (waitTime <= 3)
        {
            waitTime = 3;
        }
        m_TweenAlpha.duration = waitTime;
        m_TweenAlpha.PlayForward();

        // Above five stars the background slots switch to another sprite and the visible stars
        // count from the sixth, so a 7-star hero shows 2 stars over the alternate background.
        if (hero.Star > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                m_sprStarBg[i].spriteName = "icon_xingxing_1";
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                m_sprStarBg[i].spriteName = "iconStar_empty";
            }
        }

        // Stars are named now but hidden, with their effects off, until ShowHeroPortrait reveals
        // them. Every slot reads from this list, so it must hold at least five names.
        List<string> starNameList = UIHelper.GetStarNameList(hero.Star);
        for (int i = 0; i < 5; i++)
        {
            m_sprStar[i].gameObject.SetActive(false);
            m_sprStar[i].spriteName = starNameList[i];
            m_objStarEffect[i].SetActive(false);
        }

        // The first click skips to the final state; EnableHide later replaces this handler with
        // OnBtnHide.
        UIEventListener.Get(m_btnHide.gameObject).onClick = ShowFinal;
        TimerManager.Instance.AddRealTimer("RankUpHeroSound", 0.8f, PlayHeroSound);
        // Fires when the hero sound, started at 0.8 s, would end if it is at least 3 s long.
        // ShowFinal destroys this timer by name, so a skipped show does not run the portrait stage
        // again.
        TimerManager.Instance.AddRealTimer("DelayShow", 0.8f + waitTime, ShowHeroPortrait);
    }

    private void PlayHeroSound()
    {
        AudioManager.Instance.Play2DSound(m_curHeroData.BaseData.m_upSound);
    }

    /// <summary>
    /// 显示英雄头像
    /// </summary>
    private void ShowHeroPortrait()
    {
        m_objEffect.SetActive(false);
        m_objResult.SetActive(true);
        m_playTweenResultBg.Play(true);

        m_taHero.ResetToBeginning();
        UIHelper.SetHeroHeadSprite(m_sprHero, m_curHeroData.BaseData.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHeroData.BaseData.m_quality);
        UIHelper.SetItemEffect(m_sprEffect, m_curHeroData.BaseData.m_quality);
        m_taHero.PlayForward();

        // Uses the same mapping as the background choice: a star count over five shows Star - 5
        // slots, so 8 stars show 3.
        int starCount = m_curHeroData.Star > 5 ? m_curHeroData.Star - 5 : m_curHeroData.Star;

        for (int i = 0; i < 5; i++)
        {
            m_sprStar[i].gameObject.SetActive(i < starCount);
            m_objStarEffect[i].SetActive(i < starCount);
        }
        /// 设置属性 和 属性动画
        ShowHeroAttr();
    }
    /// <summary>
    /// 展示英雄属性
    /// </summary>
    private void ShowHeroAttr()
    {
        m_objAttr.SetActive(true);
        m_Attr.ShowInfo(m_curHeroData.BaseData, m_nOriginRank, m_nCurRank, m_nOriginLevel, m_nCurLevel);
    }

    /// <summary>
    /// Builds the same end state as ShowHeroPortrait plus SpecAttr without waiting. The portrait's
    /// alpha tween is disabled and set to its target value instead of being played.
    /// </summary>
    private void ShowFinal(GameObject obj)
    {
        m_objEffect.SetActive(false);
        m_objResult.SetActive(true);

        UIHelper.SetHeroHeadSprite(m_sprHero, m_curHeroData.BaseData.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHeroData.BaseData.m_quality);
        UIHelper.SetItemEffect(m_sprEffect, m_curHeroData.BaseData.m_quality);
        m_taHero.enabled = false;
        m_taHero.value = m_taHero.to;

        m_objAttr.SetActive(true);
        m_Attr.ShowInfo(m_curHeroData.BaseData, m_nOriginRank, m_nCurRank, m_nOriginLevel, m_nCurLevel);

        int starCount = m_curHeroData.Star > 5 ? m_curHeroData.Star - 5 : m_curHeroData.Star;

        for (int i = 0; i < 5; i++)
        {
            // Slots and effects both follow the tier count, as in ShowHeroPortrait.
            m_sprStar[i].gameObject.SetActive(i < starCount);
            m_objStarEffect[i].SetActive(i < starCount);
        }

        m_shakeResult.StopShake();
        // Cancels the pending portrait stage so it cannot replay the reveal over this final state.
        TimerManager.Instance.Destroy("DelayShow");
        // Snaps both result tweens to their end, then arms the close handler directly rather than
        // waiting for the attribute tween's finish.
        m_playTweenResult.ShowFinal();
        m_playTweenResultBg.ShowFinal();
        EnableHide();
    }

    /// <summary>
    /// 活动再点击/或指引时已出现的情况
    /// </summary>
    private void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHide;
    }

    /// <summary>
    /// Hides the widget and its sub-panels, then closes the host popup view and ends the pop-show
    /// sequence.
    /// </summary>
    private void OnBtnHide(GameObject obj)
    {
        //隐藏控件
        m_objWgt.SetActive(false);
        m_objEffect.SetActive(false);
        m_objResult.SetActive(false);

        GUIManager.Instance.HideView<RichPopView>();
        RichPopManager.Instance.EndPopShow();
    }

    /// <summary>
    /// 携带英雄展示属性
    /// </summary>
    public class SpecAttr
    {
        /// <summary>
        /// 挂载对象
        /// </summary>
        private GameObject m_objItem;

        /// <summary>
        /// 缓动控件
        /// </summary>
        private UIPlayTweenExtend m_PlayTween;

        /// <summary>
        /// 名字
        /// </summary>
        private UILabel m_lblOriginName;
        private UILabel m_lblOriginRank;
        private UILabel m_lblOriginLevel;
        private UILabel m_lblCurName;
        private UILabel m_lblCurRank;
        private UILabel m_lblCurLevel;

        private UISprite[] m_sprOriginStar = new UISprite[5];
        private UISprite[] m_sprCurStar = new UISprite[5];

        /// <summary>
        /// 初始化
        /// </summary>
        public SpecAttr(GameObject obj, UIEffect_HeroInherit parent)
        {
            m_objItem = obj;
            m_PlayTween = obj.GetComponent<UIPlayTweenExtend>();
            // When this panel's tween finishes, the parent arms its close handler.
            EventDelegate.Add(m_PlayTween.onFinished, parent.EnableHide);


            for (int i = 0; i < 5; i++)
            {
                // Slots are found by the child names 0 through 4 under each grid.
                m_sprOriginStar[i] = UIHelper.GetChild<UISprite>(m_objItem, "Star/OriginStar/Grid/" + i);
                m_sprCurStar[i] = UIHelper.GetChild<UISprite>(m_objItem, "Star/CurStar/Grid/" + i);
            }

            m_lblOriginName = UIHelper.GetChild<UILabel>(m_objItem, "Name/Origin");
            m_lblCurName = UIHelper.GetChild<UILabel>(m_objItem, "Name/Cur");

            m_lblOriginRank = UIHelper.GetChild<UILabel>(m_objItem, "Rank/Origin/Label");
            m_lblCurRank = UIHelper.GetChild<UILabel>(m_objItem, "Rank/Cur/Label");

            m_lblOriginLevel = UIHelper.GetChild<UILabel>(m_objItem, "Level/Origin/Label");
            m_lblCurLevel = UIHelper.GetChild<UILabel>(m_objItem, "Level/Cur/Label");
        }

        /// <summary>
        /// Both halves follow the same steps from a total rank: GetStarByRank gives the star count
        /// and GetCurRankBySumRank gives the extra rank shown as a suffix. The tween plays only
        /// after both halves are filled.
        /// </summary>
        public void ShowInfo(HeroDesc desc, int originRank, int curRank, int originLevel, int curLevel)
        {
            int originSumRank = UIHelper.GetStarByRank(originRank);
            int originRankCount = UIHelper.GetCurRankBySumRank(originRank);
            List<string> originStarList = UIHelper.GetStarNameList(UIHelper.GetStarByRank(originRank));
            // Star counts above five show only the excess, so 6 shows one star. All five names are
            // read, so the list must hold at least five.
            int originStarCount = originSumRank > 5 ? originSumRank - 5 : originSumRank;
            for (int i = 0; i < m_sprOriginStar.Length; i++)
            {
                m_sprOriginStar[i].gameObject.SetActive(i < originStarCount);
                m_sprOriginStar[i].spriteName = originStarList[i];
            }
            m_lblOriginName.text = UIHelper.GetHeroPrefixName(desc.m_name, originRank);
            m_lblOriginName.color = UIHelper.GetQualityColor(desc.m_quality);

            m_lblOriginLevel.text = originLevel.ToString();
            // A non-zero extra rank shows with a plus sign, so 2 becomes +2; zero shows as a plain
            // 0.
            if (originRankCount != 0)
            {
                m_lblOriginRank.text = string.Format("+{0}", originRankCount);
            }
            else
            {
                m_lblOriginRank.text = "0";
            }

            int curSumRank = UIHelper.GetStarByRank(curRank);
            int curRankCount = UIHelper.GetCurRankBySumRank(curRank);
            List<string> curStarList = UIHelper.GetStarNameList(UIHelper.GetStarByRank(curRank));
            // Same excess-over-five mapping as the origin half, applied to the current rank.
            int curStarCount = curSumRank > 5 ? curSumRank - 5 : curSumRank;
            for (int i = 0; i < m_sprCurStar.Length; i++)
            {
                m_sprCurStar[i].gameObject.SetActive(i < curStarCount);
                m_sprCurStar[i].spriteName = curStarList[i];
            }
            m_lblCurName.text = UIHelper.GetHeroPrefixName(desc.m_name, curRank);
            m_lblCurName.color = UIHelper.GetQualityColor(desc.m_quality);


            m_lblCurLevel.text = curLevel.ToString();
            // Same plus-sign rule as the origin label.
            if (curRankCount != 0)
            {
                m_lblCurRank.text = string.Format("+{0}", curRankCount);
            }
            else
            {
                m_lblCurRank.text = "0";
            }
            m_PlayTween.Play(true);
        }
    }

    /// <summary>
    /// The first escape during the animation skips to the final state and reports Wait. Once
    /// finished, escape closes and reports Hide. It reports Ignore while the widget is hidden.
    /// </summary>
    public EscapeState OnEscape()
    {
        if (!m_objWgt.activeInHierarchy)
            return EscapeState.Ignore;

        if (m_IsFinished)
        {
            OnBtnHide(null);
            return EscapeState.Hide;
        }
        ShowFinal(null);
        return EscapeState.Wait;
    }
}
