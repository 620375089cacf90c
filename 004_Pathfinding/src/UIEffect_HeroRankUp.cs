/*
 * Plays a hero rank-up sequence on a prebuilt widget. It opens with a card reveal using a
 * replayable effect and camera shake, then shows a result panel where stars pop in one after
 * another, then shows before/after attribute labels. ShowHeroRankUp starts the sequence and
 * schedules two real-time timers. ShowHeroPortrait then chains the star tweens through their
 * onFinished callbacks, ending in ShowHeroAttr. The nested SpecAttr fills the labels and, when its
 * tween ends, calls back into EnableHide, which rebinds the hide button from skip to close;
 * ShowFinal jumps straight to that end state, and m_curHeroData and m_curShowIndex carry state
 * between these callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEffect_HeroRankUp
{
    private GameObject m_objWgt = null;
    private GameObject m_objEffect = null;

    private UITexture m_texHero = null;
    private Material m_matHero = null;
    private TweenAlpha m_TweenAlpha = null;

    private GameObject m_objResult = null;
    private UIPlayTweenExtend m_playTweenResult = null;
    private UIPlayTweenExtend m_playTweenResultBg = null;
    private UICameraShake m_shakeResult = null;

    private GameObject m_objAttr = null;
    private SpecAttr m_Attr = null;

    private GameObject m_objHero = null;
    private TweenAlpha m_taHero = null;
    private UISprite m_sprHero = null;
    private UISprite m_sprRank = null;
    private UISprite m_sprEffect = null;

    /// <summary>
    /// Five slots per row; ranks above 5 reuse the same five sprites over a different background
    /// row.
    /// </summary>
    private UISprite[] m_sprStar = new UISprite[5];
    private TweenAlpha[] m_taStar = new TweenAlpha[5];
    private TweenScale[] m_tcStar = new TweenScale[5];
    private GameObject[] m_objStarEffect = new GameObject[5];
    private UISprite[] m_sprStarBg = new UISprite[5];

    private UIButton m_btnHide = null;

    private Hero m_curHeroData = null;

    private UICameraShake m_cameraShake = null;

    /// <summary>
    /// Index of the star now animating; reset to 0 in ShowHeroPortrait and advanced by
    /// ShowNextStar.
    /// </summary>
    private int m_curShowIndex = 0;

    /// <summary>
    /// Set only by EnableHide; while false, the hide button and Escape skip to the end instead of
    /// closing.
    /// </summary>
    private bool m_IsFinished = false;

    /// <summary>
    /// Looks up every child widget by path once, so the later methods only toggle, tween and
    /// relabel them.
    /// </summary>
    public UIEffect_HeroRankUp(GameObject obj)
    {
        m_objWgt = obj;
        m_cameraShake = m_objWgt.GetComponent<UICameraShake>();
        m_objEffect = UIHelper.GetChild(m_objWgt, "Effect");
        NsEffectManager.SetReplayEffect(m_objEffect);
        m_texHero = UIHelper.GetChild<UITexture>(m_objWgt, "Tex_HeroImage");
        // A fresh material per instance, so the per-hero _MaskTex set in ShowHeroRankUp lives only
        // on this texture.
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHero.material = m_matHero;
        m_TweenAlpha = m_texHero.GetComponent<TweenAlpha>();
        m_objResult = UIHelper.GetChild(m_objWgt, "Result");
        m_playTweenResult = m_objResult.GetComponent<UIPlayTweenExtend>();
        m_playTweenResultBg = UIHelper.GetChild(m_objResult, "Bg").GetComponent<UIPlayTweenExtend>();
        m_shakeResult = m_objResult.GetComponent<UICameraShake>();

        m_objAttr = UIHelper.GetChild(m_objWgt, "Result/Attr");
        // SpecAttr registers EnableHide on its own tween's onFinished, so the end of the attribute
        // animation is what turns the button into a close button.
        m_Attr = new SpecAttr(m_objAttr, this);

        m_objHero = UIHelper.GetChild(m_objWgt, "Result/Hero");
        m_taHero = m_objHero.GetComponent<TweenAlpha>();
        m_sprHero = UIHelper.GetChild<UISprite>(m_objHero, "Hero");
        m_sprRank = UIHelper.GetChild<UISprite>(m_objHero, "Rank");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_objHero, "Effect");

        for (int i = 0; i < m_sprStar.Length; i++)
        {
            m_sprStar[i] = UIHelper.GetChild<UISprite>(m_objHero, "Grid/Star_" + (i + 1).ToString());
            m_taStar[i] = m_sprStar[i].GetComponent<TweenAlpha>();
            m_tcStar[i] = m_sprStar[i].GetComponent<TweenScale>();
            m_objStarEffect[i] = UIHelper.GetChild(m_sprStar[i].gameObject, "effect_jinenglevel_chenggong");

            m_sprStarBg[i] = UIHelper.GetChild<UISprite>(m_objHero, "BgGrid/Star_" + (i + 1).ToString());
        }

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Result/Btn_Hide");
    }

    /// <summary>
    /// Resets the widget to the card-reveal phase and schedules the rest on real-time timers: the
    /// hero sound at 0.8 s, and the result panel at 0.8 s plus the fade duration.
    /// </summary>
    public void ShowHeroRankUp(Hero hero)
    {
        m_IsFinished = false;

        m_cameraShake.StartShake();

        m_objWgt.SetActive(true);
        m_curHeroData = hero;
        m_objEffect.SetActive(true);
        m_objResult.SetActive(false);
        m_objAttr.SetActive(false);

        NsEffectManager.RunReplayEffect(m_objEffect, true);

        m_TweenAlpha.ResetToBeginning();
        m_texHero.gameObject.SetActive(true);

        m_texHero.mainTexture = ResourcesManager.Instance.LoadTexture(m_curHeroData.BaseData.m_cardCode, "UI/HeroCard");
        // The alpha mask is loaded by the card code with an _alpha suffix and bound to the
        // shader's _MaskTex slot.
        m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(m_curHeroData.BaseData.m_cardCode + "_alpha"));

        // The card fade lasts as long as the hero's rank-up sound but never under 3 s. A 2.1 s
        // sound gives a 3 s fade, with ShowHeroPortrait at 3.8 s; a 4.5 s sound gives 4.5 s and
        // 5.3 s.
        float soundLength = AudioManager.Instance.GetSoundLength(m_curHeroData.BaseData.m_upSound);
        if (soundLength <= 3.0f)
        {
            soundLength = 3.0f;
        }
        m_TweenAlpha.duration = soundLength;
        m_TweenAlpha.PlayForward();

        // 设置星级
        if (hero.Star > 5)
        {
            // Above 5 stars the background row switches sprite, since only Star - 5 foreground
            // stars are animated later; at 5 or below it shows empty slots.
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

        // Sprite names for the five foreground stars come from the rank; each star starts hidden
        // with its effect off and is revealed later by ShowHeroPortrait and ShowNextStar.
        List<string> nameList = UIHelper.GetStarNameList(hero.Star);
        for (int i = 0; i < 5; i++)
        {
            m_sprStar[i].gameObject.SetActive(false);
            m_sprStar[i].spriteName = nameList[i];
            m_objStarEffect[i].SetActive(false);
        }

        // Until EnableHide runs, clicking this button skips to the end state instead of closing.
        UIEventListener.Get(m_btnHide.gameObject).onClick = ShowFinal;

        TimerManager.Instance.AddRealTimer("RankUpHeroSound", 0.8f, PlayHeroSound);
        // ShowFinal destroys the DelayShow timer by name, so a skipped sequence does not rerun
        // ShowHeroPortrait.
        TimerManager.Instance.AddRealTimer("DelayShow", 0.8f + soundLength, ShowHeroPortrait);
    }
    
    private void PlayHeroSound()
    {
        AudioManager.Instance.Play2DSound(m_curHeroData.BaseData.m_upSound);
    }

    /// <summary>
    /// Switches from the card effect to the result panel, fades in the hero sprite and starts the
    /// first star; the star chain continues through ShowNextStar.
    /// </summary>
    private void ShowHeroPortrait()
    {
        m_objEffect.SetActive(false);
        m_objResult.SetActive(true);
        m_playTweenResultBg.Play(true);

        m_taHero.ResetToBeginning();
        // 设置整图
        UIHelper.SetHeroHeadSprite(m_sprHero, m_curHeroData.BaseData.m_resCode);

        // 设置品级
        m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHeroData.Color);
        UIHelper.SetItemEffect(m_sprEffect, m_curHeroData.Color);

        m_taHero.PlayForward();

        // Ranks 6 to 10 wrap onto the same five slots: Star 7 gives starNum 2, so two stars
        // animate.
        int starNum = m_curHeroData.Star;
        if (starNum > 5)
        {
            starNum = starNum - 5;
        }

        m_curShowIndex = 0;
        if (starNum > 0)
        {
            // 显示星级，第一阶段5星
            m_sprStar[0].gameObject.SetActive(true);
            m_taStar[0].ResetToBeginning();
            m_tcStar[0].ResetToBeginning();
            // With one star, this callback is replaced right after the if block, because the last
            // star's tween gets ShowHeroAttr and NGUI's SetOnFinished replaces rather than adds.
            // With more stars, the chain moves on to ShowNextStar.
            m_taStar[0].SetOnFinished(ShowNextStar);
            m_objStarEffect[0].SetActive(true);
            m_taStar[0].PlayForward();
            m_tcStar[0].PlayForward();

            // Each star landing shakes the result panel.
            m_shakeResult.StartShake();
        }
        
        // 显示属性
        m_taStar[starNum - 1].SetOnFinished(ShowHeroAttr);
    }

    /// <summary>
    /// Reveals the next star and picks its tween's callback: ShowNextStar until the last of
    /// starNum, then ShowHeroAttr. With starNum 3, index 1 chains to ShowNextStar and index 2
    /// chains to ShowHeroAttr.
    /// </summary>
    private void ShowNextStar()
    {
        // Same 6-to-10 wrap as ShowHeroPortrait, recomputed because only the hero is stored
        // between callbacks.
        int starNum = m_curHeroData.Star;
        if (starNum > 5)
        {
            starNum = starNum - 5;
        }
        m_curShowIndex++;
        m_sprStar[m_curShowIndex].gameObject.SetActive(true);
        m_taStar[m_curShowIndex].ResetToBeginning();
        m_tcStar[m_curShowIndex].ResetToBeginning();
        if (m_curShowIndex < starNum - 1)
        {
            m_taStar[m_curShowIndex].SetOnFinished(ShowNextStar);
        }
        else if (m_curShowIndex == starNum - 1)
        {
            m_taStar[m_curShowIndex].SetOnFinished(ShowHeroAttr);
        }
        m_objStarEffect[m_curShowIndex].SetActive(true);
        m_taStar[m_curShowIndex].PlayForward();
        m_tcStar[m_curShowIndex].PlayForward();

        m_shakeResult.StartShake();
    }

    /// <summary>
    /// Shows the attribute block; when its tween ends, SpecAttr's registration calls EnableHide.
    /// </summary>
    private void ShowHeroAttr()
    {
        m_objAttr.SetActive(true);
        m_Attr.ShowInfo(m_curHeroData, m_curHeroData.Star);
    }

    /// <summary>
    /// Skip path that sets the end state directly: result panel on, hero sprite at its final alpha,
    /// attributes filled, and all five stars shown without effects. It also stops the shake,
    /// cancels the pending DelayShow timer and jumps both panel tweens to their end.
    /// </summary>
    private void ShowFinal(GameObject obj)
    {
        m_objEffect.SetActive(false);
        m_objResult.SetActive(true);
        UIHelper.SetHeroHeadSprite(m_sprHero, m_curHeroData.BaseData.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curHeroData.Color);
        UIHelper.SetItemEffect(m_sprEffect, m_curHeroData.Color);
        // The tween is disabled before its value is forced to the target, so it does not keep
        // animating the alpha afterwards.
        m_taHero.enabled = false;
        m_taHero.value = m_taHero.to;
        m_objAttr.SetActive(true);
        m_Attr.ShowInfo(m_curHeroData, m_curHeroData.Star);
        for (int i = 0; i < 5; i++)
        {
            m_sprStar[i].gameObject.SetActive(true);
            m_objStarEffect[i].SetActive(false);
        }
        m_shakeResult.StopShake();
        TimerManager.Instance.Destroy("DelayShow");
        m_playTweenResult.ShowFinal();
        m_playTweenResultBg.ShowFinal();
        
        // Marks the sequence finished at once, so the next click or Escape closes the widget.
        EnableHide();
    }
    
    /// <summary>
    /// Reached from ShowFinal or from the attribute tween's onFinished; either way, the next click
    /// closes.
    /// </summary>
    private void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHide;
    }
    
    /// <summary>
    /// Hides every part, hides the RichPopView and ends the current pop show on RichPopManager.
    /// </summary>
    private void OnBtnHide(GameObject obj)
    {
        // 关闭界面
        m_objWgt.SetActive(false);
        m_objEffect.SetActive(false);
        m_objResult.SetActive(false);
        GUIManager.Instance.HideView<RichPopView>();
        RichPopManager.Instance.EndPopShow();
    }

    /// <summary>
    /// Returns Ignore when hidden. When finished, it closes and returns Hide; otherwise it skips to
    /// the end and returns Wait, and since ShowFinal calls EnableHide, a second Escape closes.
    /// </summary>
    public EscapeState OnEscape()
    {
        if (m_objWgt.activeInHierarchy == false)
        {
            return EscapeState.Ignore;
        }

        // 如果已经显示完成了，点击隐藏
        if (m_IsFinished)
        {
            this.OnBtnHide(null);
            return EscapeState.Hide;
        }
        else
        {
            // 如果未显示完成，立即显示完成，然后等待继续消息框操作
            this.ShowFinal(null);
            return EscapeState.Wait;
        }
    }

    /// <summary>
    /// Fills the current and previous-rank attribute labels, then plays the attribute panel's
    /// tween.
    /// </summary>
    public class SpecAttr
    {
        private GameObject m_objItem = null;
        private UIPlayTweenExtend m_PlayTween = null;

        //属性值
        private UILabel m_lblAttack = null;             //伤害
        private UILabel m_lblPhyDef = null;             //物理护盾
        private UILabel m_lblMagicDef = null;           //法术护盾
        private UILabel m_lblMaxHp = null;              //生命值
        private UILabel m_lblOriginAttack = null;             //伤害
        private UILabel m_lblOriginPhyDef = null;             //物理护盾
        private UILabel m_lblOriginMagicDef = null;           //法术护盾
        private UILabel m_lblOriginMaxHp = null;              //生命值

        public SpecAttr(GameObject obj, UIEffect_HeroRankUp parent)
        {
            m_objItem = obj;
            m_PlayTween = obj.GetComponent<UIPlayTweenExtend>();
            EventDelegate.Add(m_PlayTween.onFinished, parent.EnableHide);

            m_lblAttack = UIHelper.GetChild<UILabel>(m_objItem, "Attack/Cur");
            m_lblPhyDef = UIHelper.GetChild<UILabel>(m_objItem, "PhyDef/Cur");
            m_lblMagicDef = UIHelper.GetChild<UILabel>(m_objItem, "MagicDef/Cur");
            m_lblMaxHp = UIHelper.GetChild<UILabel>(m_objItem, "MaxHp/Cur");

            m_lblOriginAttack = UIHelper.GetChild<UILabel>(m_objItem, "Attack/Origin");
            m_lblOriginPhyDef = UIHelper.GetChild<UILabel>(m_objItem, "PhyDef/Origin");
            m_lblOriginMagicDef = UIHelper.GetChild<UILabel>(m_objItem, "MagicDef/Origin");
            m_lblOriginMaxHp = UIHelper.GetChild<UILabel>(m_objItem, "MaxHp/Origin");
        }

        /// <summary>
        /// Cur labels use the hero's present growth values; Origin labels use the same stat at star
        /// - 1 with the current Awoke, so for Star 4 they compare rank 4 against rank 3. Every
        /// value is rounded to 2 decimals.
        /// </summary>
        public void ShowInfo(Hero hero, int star)
        {
            int armyType = hero.BaseData.m_armyType;
            // Army type 4 compares magic attack; every other type compares physical attack.
            switch (armyType)
            {
                case 4:
                    m_lblAttack.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：" + Math.Round(hero.GetMagicAttackGrow(), 2).ToString();
                    m_lblOriginAttack.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：" + Math.Round(hero.GetMagicAttackGrowByStarAndAwoke(star - 1, hero.Awoke), 2).ToString();
                    break;
                default:
                    m_lblAttack.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：" + Math.Round(hero.GetPhyAttackGrow(), 2).ToString();
                    m_lblOriginAttack.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：" + Math.Round(hero.GetPhyAttackGrowByStarAndAwoke(star - 1, hero.Awoke), 2).ToString();
                    break;
            }
            
            m_lblPhyDef.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：" + Math.Round(hero.GetPhyDefGrow(), 2).ToString();
            m_lblOriginPhyDef.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：" + Math.Round(hero.GetPhyDefGrowByStarAndAwoke(star - 1, hero.Awoke), 2).ToString();
            m_lblMagicDef.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：" + Math.Round(hero.GetMagicDefGrow(), 2).ToString();
            m_lblOriginMagicDef.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：" + Math.Round(hero.GetMagicDefGrowByStarAndAwoke(star - 1, hero.Awoke), 2).ToString();
            m_lblMaxHp.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：" + Math.Round((double)hero.GetMaxHpGrow(), 2).ToString();
            m_lblOriginMaxHp.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：" + Math.Round(hero.GetMaxHpGrowByStarAndAwoke(star - 1, hero.Awoke), 2).ToString();

            // Replays the panel tween; its end triggers the parent's EnableHide registered in the
            // constructor.
            m_PlayTween.Play(true);
        }
    }
}
