/*
 * Runs a hero level-up popup. It fills the current and after-level attribute labels for one hero,
 * slides and fades the panel in and out, and shows an experience bar with four experience-potion
 * slots that send item-use requests. ShowView has to run first, because it sets the current hero
 * and the cached level and experience that ShowExpPotion and OnSliderFinish compare against.
 * ShowExpPotion(true) animates the bar from the cached values to the hero's current ones, and
 * while that runs UpdateWgt keeps the bar-head effect on the slider. A potion slot starts a shared
 * "pressExpPotion" repeat timer on long press, and HideView, RefreshView and OnDestroyed all stop
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

#region 模块信息
/*----------------------------------------------------------------
// 模块名：HeroLevelUp
// 创建日期：2016.3.2
// 模块描述：英雄界面-英雄升级弹窗
//----------------------------------------------------------------*/
#endregion



public class HeroLevelUp : IView
{
    #region Property
    /// <summary>
    /// 英雄基本属性面板-当前属性名称
    /// </summary>
    private UILabel m_lblBasicAttackTitle;

    /// <summary>
    /// 英雄基本属性面板-当前防御名称
    /// </summary>
    private UILabel m_lblBasicPhyDefTitle;

    /// <summary>
    /// 英雄基本属性面板-当前法防名称
    /// </summary>
    private UILabel m_lblBasicMagicDefTitle;

    /// <summary>
    /// 英雄基本属性面板-当前生命名称
    /// </summary>
    private UILabel m_lblBasicMaxHpTitle;

    /// <summary>
    /// 英雄基本属性面板-当前攻击数值
    /// </summary>
    private UILabel m_lblBasicAttack;

    /// <summary>
    /// 英雄基本属性面板-当前防御数值
    /// </summary>
    private UILabel m_lblBasicPhyDef;

    /// <summary>
    /// 英雄基本属性面板-当前法防数值
    /// </summary>
    private UILabel m_lblBasicMagicDef;

    /// <summary>
    /// 英雄基本属性面板-当前生命数值
    /// </summary>
    private UILabel m_lblBasicMaxHp;

    /// <summary>
    /// 英雄基本属性面板-升级后攻击力数值
    /// </summary>
    private UILabel m_lblAdvancedAttack;

    /// <summary>
    /// 英雄基本属性面板-升级后物理防御数值
    /// </summary>
    private UILabel m_lblAdvancedPhyDef;

    /// <summary>
    /// 英雄基本属性面板-升级后法术防御数值
    /// </summary>
    private UILabel m_lblAdvancedMagicDef;

    /// <summary>
    /// 英雄基本属性面板-升级后生命数值
    /// </summary>
    private UILabel m_lblAdvancedMaxHp;

    /// <summary>
    /// 英雄升级弹窗
    /// </summary>
    private GameObject m_wgtHeroLevelUp;

    /// <summary>
    /// 英雄升级弹窗缓动-位置
    /// </summary>
    private TweenPosition m_TweenPosition;

    /// <summary>
    /// 英雄升级弹窗缓动-透明度
    /// </summary>
    private TweenAlpha m_TweenAlpha;

    /// <summary>
    /// 英雄升级弹窗-初始位置
    /// </summary>
    private Vector3 m_Pos_Origin;

    /// <summary>
    /// 英雄升级弹窗-计算完成位置
    /// </summary>
    private Vector3 m_Pos_Change;

    /// <summary>
    /// 英雄升级弹窗是否正在展示
    /// </summary>
    public bool _isShow = false;

    // 经验控制
    /// <summary>
    /// 当前点击升级的英雄
    /// </summary>
    private Hero m_curHero;

    /// <summary>
    /// 英雄到达等级上限时显示
    /// </summary>
    private GameObject m_objMaxTip;

    /// <summary>
    /// 获得升级的经验素材
    /// </summary>
    private GameObject m_wgtCost;

    /// <summary>
    /// 经验条,为了动画修改
    /// </summary>
    private UISlider m_slider;

    /// <summary>
    /// 经验slider的tween
    /// </summary>
    private TweenSliderExtend m_twSlider;

    /// <summary>
    /// 当前等级值文本
    /// </summary>
    private UILabel m_lblLv;

    /// <summary>
    /// 获得的所有经验素材
    /// </summary>
    private GameObject m_objExp;

    /// <summary>
    /// 经验素材滚动
    /// </summary>
    private UIScrollView m_svExp;

    /// <summary>
    /// 经验素材grid
    /// </summary>
    private UIGrid m_gridExp;

    /// <summary>
    /// 经验素材列表
    /// </summary>
    private List<SpecExpPotion> m_expList = new List<SpecExpPotion>();

    /// <summary>
    /// 经验条头部特效
    /// </summary>
    private GameObject m_objEffect;

    /// <summary>
    /// 获取经验的快捷获取的按钮
    /// </summary>
    private UIButton m_btnGet;

    /// <summary>
    /// 当前界面缓存等级
    /// </summary>
    private int m_cacheLv;

    /// <summary>
    /// 当前界面缓存经验
    /// </summary>
    private long m_cacheExp;

    /// <summary>
    /// True while a slider gain animation is running, and UpdateWgt only moves the bar-head effect
    /// while it is set. ShowExpPotion(true) sets it. OnSliderFinish clears it once the cached level
    /// has caught up, and HideView and RefreshView clear it too.
    /// </summary>
    private bool m_bIfUpdate;
    #endregion

    #region UI构造及销毁

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="transform">GUI窗口界面根节点t的ransform</param>
    /// <param name="specHero">当前英雄</param>
    public HeroLevelUp(Transform transform, Hero specHero)
    {
        // The passed transform is the popup root itself. specHero is not used here, because the
        // hero is taken later in ShowView.
        m_wgtHeroLevelUp = transform.gameObject;

        // The tween components are found or added and left disabled before anything plays, so the
        // panel does not animate as soon as it is built.
        AddTweenComponent(transform);
        WidgetInit();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnDestroyed()
    {
        // Stops the shared long-press timer that a potion slot may have started.
        TimerManager.Instance.Destroy("pressExpPotion");
    }

    /// <summary>
    /// 层级下沉关闭
    /// </summary>
    public void OnHideOp()
    {
        // Jumps the slider tween to its end state before disabling it, so the bar shows its target
        // value rather than a mid-animation value.
        m_twSlider.Sample(1, true);
        m_twSlider.enabled = false;
    }

    private void WidgetInit()
    {
        m_Pos_Origin = m_wgtHeroLevelUp.transform.localPosition;
        // The shown position is the scene position moved 377 units along x. TweenShow moves the
        // panel between these two points.
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 377f, m_Pos_Origin.y, 0); //计算得到动画位置值

        m_lblBasicAttackTitle = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicAttackTitle");
        m_lblBasicPhyDefTitle = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicPhyDefTitle");
        m_lblBasicMagicDefTitle = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicMagicDefTitle");
        m_lblBasicMaxHpTitle = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicMaxHpTitle");
        m_lblBasicAttack = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicAttack");
        m_lblBasicPhyDef = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicPhyDef");
        m_lblBasicMagicDef = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicMagicDef");
        m_lblBasicMaxHp = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_BasicMaxHp");
        m_lblAdvancedAttack = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_AdvancedAttack");
        m_lblAdvancedPhyDef = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_AdvancedPhyDef");
        m_lblAdvancedMagicDef = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_AdvancedMagicDef");
        m_lblAdvancedMaxHp = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelInfo/Lbl_AdvancedMaxHp");

        //经验升级相关
        m_objMaxTip = UIHelper.GetChild(m_wgtHeroLevelUp, "Lbl_MaxTip");
        m_wgtCost = UIHelper.GetChild(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost");
        m_slider = UIHelper.GetChild<UISlider>(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Slider");
        m_twSlider = m_slider.GetComponent<TweenSliderExtend>();
        m_lblLv = UIHelper.GetChild<UILabel>(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Lbl_Lv");

        m_objEffect = UIHelper.GetChild(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Slider/effect_tililine");
        NsEffectManager.SetReplayEffect(m_objEffect);

        m_objExp = UIHelper.GetChild(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Exp");
        m_svExp = UIHelper.GetChild<UIScrollView>(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Exp/Scroll View");
        m_gridExp = UIHelper.GetChild<UIGrid>(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Exp/Scroll View/Grid");
        // Four slot objects named ExpPotion_0 to ExpPotion_3 are expected under the grid.
        // ShowExpPotion maps slot index i to item id 80004 - i.
        for (int i = 0; i < 4; i++)
        {
            GameObject obj = UIHelper.GetChild(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Exp/Scroll View/Grid/ExpPotion_" + i);
            SpecExpPotion item = new SpecExpPotion(obj);
            m_expList.Add(item);
        }


        m_btnGet = UIHelper.GetChild<UIButton>(m_wgtHeroLevelUp, "Wgt_HeroLevelUpCost/Btn_Get");
        EventDelegate.Add(m_btnGet.onClick, OnBtnGetClick);
    }

    /// <summary>
    /// 添加动画
    /// </summary>
    private void AddTweenComponent(Transform transform)
    {
        // Tweens already on the root are reused, and EaseOut is only set on a newly added one, so
        // easing configured on the object is kept.
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        m_TweenAlpha.enabled = false;

        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;
    }
    #endregion

    #region 接口

    /// <summary>
    /// 展示界面，并更新数据
    /// </summary>
    public void ShowView(Hero specHero)
    {
        // Calls while the panel is shown are ignored, so a hero change while visible has to go
        // through UpdateHeroData and ShowExpPotion instead.
        if (!_isShow)
        {
            m_curHero = specHero;
            UpdateHeroData(specHero);
            // Passing true sets the slider value directly with no tween. ShowExpPotion(false) then
            // leaves the bar still and resets the scroll view.
            InitCacheData(specHero, true);
            ShowExpPotion(false);

            // Activates the panel before tweening so the fade-in is visible. The alpha tween's
            // finish calls ShowWgt again.
            ShowWgt();
            TweenShow();

            _isShow = true;
        }
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void HideView()
    {
        // The panel plays its tweens backwards and is only deactivated when the alpha tween
        // finishes and calls HideWgt.
        if (_isShow)
        {
            TweenHide();
            m_twSlider.enabled = false;
            _isShow = false;
            TimerManager.Instance.Destroy("pressExpPotion");

            m_objEffect.SetActive(false);
            m_bIfUpdate = false;
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshView()
    {
        //这个方法用于隐藏界面不销毁数据，数据会保留
        if (_isShow)
        {
            // Unlike HideView, this rewinds both tweens to their start and deactivates the panel
            // at once, so the next ShowView plays forward from the origin. The hero, cached values
            // and slots stay as they are.
            _isShow = false;
            m_TweenAlpha.ResetToBeginning();
            m_TweenPosition.ResetToBeginning();
            TimerManager.Instance.Destroy("pressExpPotion");
            HideWgt();
            m_twSlider.enabled = false;
            m_objEffect.SetActive(false);
            m_bIfUpdate = false;
        }
    }

    #region 动画
    /// <summary>
    /// 动画效果-正向
    /// </summary>
    private void TweenShow()
    {
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;

        m_TweenAlpha.from = 0;
        m_TweenAlpha.to = 1;
        m_TweenAlpha.duration = 0.5f;

        // Replaces the finish callback that TweenHide set to HideWgt. Without this the forward
        // tween would deactivate the panel as it ends.
        m_TweenAlpha.SetOnFinished(ShowWgt);

        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    /// <summary>
    /// 动画效果-反向
    /// </summary>
    private void TweenHide()
    {
        m_TweenAlpha.SetOnFinished(HideWgt);
        // Reverse play runs from the current tween factor back to the from values, so a hide
        // started mid-show turns back from where it is.
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void ShowWgt()
    {
        m_wgtHeroLevelUp.SetActive(true);
    }

    private void HideWgt()
    {
        m_wgtHeroLevelUp.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 缓存数据
    /// </summary>
    private void InitCacheData(Hero hero, bool changeSlider)
    {
        m_cacheLv = hero.Level;
        m_cacheExp = hero.Exp;
        if(changeSlider)
        {
            // Bar fill is the experience toward the next level. For example, Exp 150 against a
            // GetHeroUpExp of 600 gives 0.25.
            m_slider.value = (float)m_cacheExp / (float)DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(m_cacheLv);
        }
        m_lblLv.text = string.Format("Lv.{0}", m_cacheLv);
    }

    /// <summary>
    /// Public hook that only moves the effect while a gain animation is running.
    /// </summary>
    public void UpdateWgt()
    {
        if(m_bIfUpdate)
            UpdateEffectPos();
    }

    private void UpdateEffectPos()
    {
        // Maps the slider value to an x offset of value * 295 + 20. A value of 0 gives 20, 0.5
        // gives 167.5 and 1 gives 315.
        m_objEffect.transform.localPosition = new Vector3((m_slider.value * 295) + 20, 0, 0);
    }

    /// <summary>
    /// 更新英雄落地信息
    /// </summary>
    public void UpdateHeroData(Hero specHero)
    {
        m_curHero = specHero;
        // Only the Magic army type shows magic attack; every other type falls through to physical
        // attack.
        switch (specHero.BaseData.m_armyType)
        {
            case (int)ArmyType.Magic:
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：";
                // The current value is the floor of the summed base and added attributes. The
                // after-level value also adds the grow amount: 120.6 + 10.2 = 130.8 shows as 130,
                // and adding a grow of 5.5 gives 136.3, which shows as 136.
                m_lblBasicAttack.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicAttack] + specHero.HeroSumAddAttr[HeroAttrType.magicAttack]).ToString();
                m_lblAdvancedAttack.text = Mathf.FloorToInt(
                        specHero.HeroSumAttr[HeroAttrType.magicAttack] + specHero.HeroSumAddAttr[HeroAttrType.magicAttack]
                        + specHero.GetMagicAttackGrow()).ToString();
                break;
            default:
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：";
                m_lblBasicAttack.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyAttack] + specHero.HeroSumAddAttr[HeroAttrType.phyAttack]).ToString();
                m_lblAdvancedAttack.text = Mathf.FloorToInt(
                        specHero.HeroSumAttr[HeroAttrType.phyAttack] + specHero.HeroSumAddAttr[HeroAttrType.phyAttack]
                        + specHero.GetPhyAttackGrow()).ToString();
                break;
        }
        m_lblBasicPhyDefTitle.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：";
        m_lblBasicPhyDef.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyDef] + specHero.HeroSumAddAttr[HeroAttrType.phyDef]).ToString();
        m_lblBasicMagicDefTitle.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：";
        m_lblBasicMagicDef.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicDef] + specHero.HeroSumAddAttr[HeroAttrType.magicDef]).ToString();
        m_lblBasicMaxHpTitle.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：";
        m_lblBasicMaxHp.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.maxHp] + specHero.HeroSumAddAttr[HeroAttrType.maxHp]).ToString();

        m_lblAdvancedPhyDef.text = Mathf.FloorToInt(
                specHero.HeroSumAttr[HeroAttrType.phyDef] + specHero.HeroSumAddAttr[HeroAttrType.phyDef]
                + specHero.GetPhyDefGrow()).ToString();
        m_lblAdvancedMagicDef.text = Mathf.FloorToInt(
                specHero.HeroSumAttr[HeroAttrType.magicDef] + specHero.HeroSumAddAttr[HeroAttrType.magicDef]
                + specHero.GetMagicDefGrow()).ToString();
        m_lblAdvancedMaxHp.text = Mathf.FloorToInt(
                specHero.HeroSumAttr[HeroAttrType.maxHp] + specHero.HeroSumAddAttr[HeroAttrType.maxHp]
                + specHero.GetMaxHpGrow()).ToString();

        //到顶部判断
        if (m_curHero.Level >= GamePlayer.Instance.Lv || DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_curHero.Level) == null)
        {
            // The hero counts as capped when its level has reached the player level, or when no
            // upgrade row exists for its level. In that case the tip is shown and the cost area
            // and effect are hidden.
            m_objMaxTip.SetActive(true);
            m_wgtCost.SetActive(false);
            m_objEffect.SetActive(false);
        }
        else
        {
            m_objMaxTip.SetActive(false);
            m_wgtCost.SetActive(true);
            m_objEffect.SetActive(true);
            // Restarts the bar-head effect each time the cost area is shown.
            NsEffectManager.RunReplayEffect(m_objEffect, true);
        }
    }

    /// <summary>
    /// 显示经验条
    /// </summary>
    public void ShowExpPotion(bool bNeedChange)
    {
        // OnSliderFinish is registered on the slider tween before the tween may be started below.
        m_twSlider.SetOnFinished(OnSliderFinish);
        if (bNeedChange)
        {
            // Tweens over 1 second toward the fill for the hero's current level, passing the
            // number of levels gained since the cache. For example, with a cached Lv 5 and a hero
            // now at Lv 7 with 200 of 800 exp, the target is 0.25 and the gap is 2. OnSliderFinish
            // then raises the cached level one step per finish.
            TweenSliderExtend.Begin(m_slider.gameObject, 1f, (float)m_curHero.Exp / (float)DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(m_curHero.Level),
                m_curHero.Level - m_cacheLv);
            m_bIfUpdate = true;
        }

        bool i = false;
        for (int id = 0; id < m_expList.Count; id++)
        {
            // Slot 0 shows item 80004, slot 1 shows 80003, slot 2 shows 80002 and slot 3 shows
            // 80001.
            int itemId = 80004 - id;
            m_expList[id].UpdateData(itemId, m_curHero);
            // Becomes true if any slot reports an owned count above zero. The potion group is then
            // shown; otherwise the button that leads to the trial view is shown instead.
            i |= m_expList[id].m_bIsShow;
        }
        if (i) //只要有一个经验药水满足，就显示
        {
            m_objExp.SetActive(true);
            m_btnGet.gameObject.SetActive(false);
            // Slots that UpdateData deactivated would leave gaps, so the grid is laid out again.
            m_gridExp.Reposition();
        }
        else
        {
            m_objExp.SetActive(false);
            m_btnGet.gameObject.SetActive(true);
        }

        if (!bNeedChange)
        {
            // The scroll position is reset only on a fresh show, so refreshing after a potion use
            // keeps the player's scroll place.
            m_svExp.ResetPosition();
        }
        // Places the effect for the current slider value even when no tween was started.
        UpdateEffectPos();
    }

    private void OnSliderFinish()
    {
        // While the hero's level is above the cached level, each finish raises the cached level by
        // one and updates the label. Once they are equal, effect tracking stops.
        if(m_curHero.Level > m_cacheLv)
        {
            m_cacheLv++;
            m_lblLv.text = string.Format("Lv.{0}", m_cacheLv);
        }
        else
        {
            m_bIfUpdate = false;
        }
    }

    /// <summary>
    /// 点击获取数据，跳转试炼
    /// </summary>
    private void OnBtnGetClick()
    {
        // The trial view only opens when its function is unlocked; otherwise a not-open message
        // pops up.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Trail))
        {
            GUIManager.Instance.ShowView<TrialView>();
        }
        else
        {
            GUIManager.Instance.ShowPopView("TrialNotOpenNow");
        }
    }
    #endregion

    #region 内部类
    /// <summary>
    /// 经验药水插槽管理
    /// </summary>
    public class SpecExpPotion
    {
        private GameObject m_objItem;
        private UIButton m_btnItem;
        private UISprite m_sprItem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UILabel m_lblNum;
        private GameObject m_objMask;

        private int m_nId;//物品ID
        private Hero m_nHero;
        private int m_nNum;//物品数量
        private int m_nItemReqvLv;//需要的玩家等级
        private ItemDesc m_nCurDesc;

        /// <summary>
        /// Real time at which the current long press began. The click and timer handlers use it to
        /// scale how many items to use.
        /// </summary>
        private float m_nCachePressTime;//长按缓存的时间
        /// <summary>
        /// Set only from the owned count, ignoring the level requirement. ShowExpPotion ORs it
        /// across all slots to decide whether to show the potion group.
        /// </summary>
        public bool m_bIsShow;
        private bool m_bIfPress;

        public SpecExpPotion(GameObject obj)
        {
            m_objItem = obj;
            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            // Both handlers are attached: onClick sends a single use, and onPress starts or stops
            // the repeating timer.
            UIEventListener.Get(m_btnItem.gameObject).onPress = OnBtnItemPress;
            m_sprItem = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Item");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Item/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Item/sprEffect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Num");
            m_objMask = UIHelper.GetChild(m_objItem, "Spr_Item/Mask");
        }

        /// <summary>
        /// Stores the item id and hero that the click and press handlers later use, then redraws
        /// the slot from the item table and the player's inventory.
        /// </summary>
        public void UpdateData(int id, Hero curHero)
        {
            m_nId = id;
            m_nHero = curHero;
            m_nCurDesc = DataManager.Instance.ItemDescContainer.GetItemData(id);
            m_nItemReqvLv = m_nCurDesc.m_reqLv;

            UIHelper.SetItemIcon(m_sprItem, m_nCurDesc.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(m_nCurDesc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, m_nCurDesc.m_color);
            m_lblName.text = m_nCurDesc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(m_nCurDesc.m_color);
            m_nNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nCurDesc.m_id);
            m_lblNum.text = m_nNum.ToString();
            m_objMask.SetActive(m_nNum == 0);//如果数量为0，变灰色底
            // The slot is shown only when at least one is owned and the player level meets the
            // item's requirement.
            m_objItem.SetActive(m_nNum > 0 && (GamePlayer.Instance.Lv >= m_nItemReqvLv));//如果不满足等级或数量为0，隐藏   
            m_bIsShow = m_nNum > 0;
        }

        private void OnBtnItemClick()
        {
            // The guide event is sent on every click, before any check.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "UseExpItem");
            if (m_nNum > 0)
            {
                if (GamePlayer.Instance.Lv >= m_nItemReqvLv)
                {
                    // Uses the same cap test as UpdateHeroData. A use is only sent while the hero
                    // is below the player level and an upgrade row exists for its level.
                    if (m_nHero.Level < GamePlayer.Instance.Lv && DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_nHero.Level) != null)
                    {
                        int count = 1;
                        // During a press, count is the whole seconds since the press began, so 2.7
                        // s gives 2. Anything below 1 becomes 1.
                        if(m_bIfPress)
                            count = (int)(Time.realtimeSinceStartup - m_nCachePressTime);
                        count = count > 1 ? count : 1;
                        if (count > 1)
                        {
                            // Clamps to the owned count; for example, owning 3 while count is 5
                            // gives 3. A count of 1 needs no clamp because at least one is owned
                            // here.
                            count = m_nNum >= count ? count : m_nNum;
                        }
                        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(m_nId, count, m_nHero.Uid);
                    }
                    else
                    {
                        // On every failure branch the shared timer is stopped, so a held press
                        // does not keep retrying.
                        GUIManager.Instance.ShowPopView("LvCannotHigherThanPlayer");
                        TimerManager.Instance.Destroy("pressExpPotion");
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("PlayerLvNoEnough", m_nItemReqvLv);
                    TimerManager.Instance.Destroy("pressExpPotion");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
                TimerManager.Instance.Destroy("pressExpPotion");
            }
        }

        /// <summary>
        /// 按下经验素材的按钮
        /// </summary>
        private void OnBtnItemPressNum()
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "UseExpItem");
            if (m_nNum > 0)
            {
                if (GamePlayer.Instance.Lv >= m_nItemReqvLv)
                {
                    if (m_nHero.Level < GamePlayer.Instance.Lv && DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_nHero.Level) != null)
                    {
                        // Each timer tick defaults to 3 items. While pressed, it uses three per
                        // second held, so 2.5 s gives 7. Owning fewer than 3 uses all owned. Above
                        // 3 it clamps to the owned count, so 7 with 5 owned gives 5.
                        int count = 3;
                        if (m_bIfPress)
                            count = (int)((Time.realtimeSinceStartup - m_nCachePressTime) * 3);
                        if (m_nNum < 3)
                            count = m_nNum;
                        else if (count > 3)
                        {
                            count = m_nNum >= count ? count : m_nNum;
                        }
                        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(m_nId, count, m_nHero.Uid);
                    }
                    else
                    {
                        GUIManager.Instance.ShowPopView("LvCannotHigherThanPlayer");
                        TimerManager.Instance.Destroy("pressExpPotion");
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("PlayerLvNoEnough", m_nItemReqvLv);
                    TimerManager.Instance.Destroy("pressExpPotion");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
                TimerManager.Instance.Destroy("pressExpPotion");
            }
        }

        /// <summary>
        /// 按下经验素材的按钮
        /// </summary>
        private void OnBtnItemPress(GameObject obj, bool isPress)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "UseExpItem");
            // The press state is stored first, so the click and tick handlers see whether a hold
            // is in progress.
            m_bIfPress = isPress;
            if (m_nNum > 0)
            {
                if (isPress)
                {
                    if (GamePlayer.Instance.Lv >= m_nItemReqvLv)
                    {
                        if (m_nHero.Level < GamePlayer.Instance.Lv && DataManager.Instance.HeroUpDescContainer.GetHeroUpData(m_nHero.Level) != null)
                        {
                            // Records the start time and starts a 1-second real-time repeat that
                            // calls OnBtnItemPressNum. Its name is shared by all slots and the
                            // view, so any Destroy with that name stops it.
                            m_nCachePressTime = Time.realtimeSinceStartup;
                            TimerManager.Instance.AddRealTimerRepeat("pressExpPotion", 1f, OnBtnItemPressNum);
                        }
                        else
                        {
                            TimerManager.Instance.Destroy("pressExpPotion");
                            GUIManager.Instance.ShowPopView("LvCannotHigherThanPlayer");
                        }
                    }
                    else
                    {
                        GUIManager.Instance.ShowPopView("PlayerLvNoEnough", m_nItemReqvLv);
                        TimerManager.Instance.Destroy("pressExpPotion");
                    }
                }
                else
                {
                    // Releasing the press stops the repeat.
                    TimerManager.Instance.Destroy("pressExpPotion");
                }
            }
            else
            {
                // With none owned, any press or release stops the timer and shows the not-enough
                // message.
                TimerManager.Instance.Destroy("pressExpPotion");
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
        }
    }
    #endregion
}
