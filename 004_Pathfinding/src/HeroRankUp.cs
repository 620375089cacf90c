/*
 * Drives the hero rank-up panel: it fills the current hero's stats, star sprites and requirements,
 * and lets the player send a rank-up request. UpdateHeroData does the work. It reads the
 * star-table record for the hero's rank and picks one of two paths. A non-zero soul stone need
 * selects the soul-stone star-up path. A zero need selects the equipment-and-pill path, run
 * through SmallRankUpInfo and a HeroRankMaterial list. The selected equipment (m_specEquip) and
 * the material-panel flag are shared by the toggle callback, the button-state logic and the click
 * handler, which sends the request through PlayerNetLogic.SendStarHero. Showing and hiding slide
 * and fade the widget with NGUI tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Panel controller implementing IView. It is built once per widget with a starting hero, and later
/// calls to ShowView or UpdateHeroData swap in other heroes.
/// </summary>
public class HeroRankUp : IView
{

    /// <summary>
    /// 右边部分的组件
    /// </summary>
    private GameObject m_objRankInfo;

    private UILabel m_lblBasicAttackTitle;
    private UILabel m_lblBasicPhyDefTitle;
    private UILabel m_lblBasicMagicDefTitle;
    private UILabel m_lblBasicMaxHpTitle;

    private UILabel m_lblBasicAttack;
    private UILabel m_lblBasicPhyDef;
    private UILabel m_lblBasicMagicDef;
    private UILabel m_lblBasicMaxHp;
    private UILabel m_lblBasicName;
    /// <summary>
    /// Exactly five star slots, filled by index 0..4 from UIHelper.GetStarNameList, so that list
    /// must hold at least five names.
    /// </summary>
    private UISprite[] m_sprHeroStar = new UISprite[5];
    private UISprite m_sprBasic;
    private UISprite m_sprBasicRank;
    private UISprite m_sprBasicEffect;

    private UILabel m_lblAdvancedAttack;
    private UILabel m_lblAdvancedPhyDef;
    private UILabel m_lblAdvancedMagicDef;
    private UILabel m_lblAdvancedMaxHp;


    /// <summary>
    /// 可以强化的组件
    /// </summary>
    private GameObject m_wgtRankObtain;

    #region 大强化

    private UISprite m_sprSoulStone;
    private UISprite m_sprSoulStoneRank;
    private UISprite m_sprSoulStoneEffect;
    private UILabel m_lblSoulStoneName;
    private UILabel m_lblSoulStoneCount;
    private GameObject m_lblUnableTip;
    private GameObject m_lblEnableTip;

    #endregion 大强化

    private UILabel m_lblLevelTip;
    /// <summary>
    /// 已经满星提示
    /// </summary>
    private GameObject m_lblMaxStarTip;
    /// <summary>
    /// 未解锁礼包提示
    /// </summary>
    private GameObject m_lblWarning;

    /// <summary>
    /// The rank-up button is shared by both paths. On the equipment path its visibility is set by
    /// ChangeBtnState, and on the soul stone path by the branches in UpdateHeroData.
    /// </summary>
    private UIButton m_btnRankUp;

    private GameObject m_objBtnRankUpEffect;

    private UIButton m_btnSoulStoneSearch;

    private UIButton m_btnAutoWear;


    private GameObject m_wgtHeroRankUp;

    private TweenPosition m_TweenPosition;
    private TweenAlpha m_TweenAlpha;

    private Vector3 m_Pos_Origin;
    private Vector3 m_Pos_Change;

    /// <summary>
    /// True while the panel is shown or sliding in. ShowView and HideView check it so that a
    /// repeated call does not replay the tween.
    /// </summary>
    public bool _isShow = false;

    private GameObject m_wgtActivatedHeroSearch;
    /// <summary>
    /// Created lazily on the first soul stone search click, so it stays null until then.
    /// OnReceiveItemListUpdate checks for null before refreshing it.
    /// </summary>
    public ActivatedHeroSearch m_ActivatedHeroSearch;

    private GameObject m_objBigRankWgt;

    private GameObject m_objSmallRankWgt;

    private SmallRankUpInfo m_SmallRankUpInfo;

    private HeroRankMaterial m_HeroRankMaterial;

    /// <summary>
    /// Mirrors whether the HeroRankMaterial panel is open. Every ShowView, HideView or RefreshView
    /// call on that panel in this class updates the flag in the same step.
    /// </summary>
    private bool _ifHeroRankMaterialShow = false;

    private GameObject m_wgtHeroRankMaterial;

    /// <summary>
    /// The hero being displayed. UpdateHeroData replaces it, and SmallRankUpInfo reads it through
    /// its parent reference.
    /// </summary>
    private Hero m_specHero;

    /// <summary>
    /// Soul stone count cached by UpdateHeroData and compared there against the table need times
    /// the awoke multiplier.
    /// </summary>
    private int m_SoulStoneNum;

    /// <summary>
    /// Equipment ticked in the material list for the equipment rank-up, or null when nothing is
    /// ticked. It is cleared on every UpdateHeroData call, so a data refresh drops the selection.
    /// </summary>
    private Equip m_specEquip;

    /// <summary>
    /// Required equipment position from the star table for the hero's army type. It is kept so an
    /// unticked slot can be redrawn as the required placeholder.
    /// </summary>
    private int m_nNeedPos;

    /// <summary>
    /// Required equipment quality, kept for the same placeholder redraw as the position.
    /// </summary>
    private int m_nNeedQuality;

    /// <summary>
    /// WidgetInit must run before AddTweenComponent because the tween endpoints are copied from
    /// m_Pos_Origin and m_Pos_Change, which WidgetInit sets.
    /// </summary>
    public HeroRankUp(Transform transform, Hero specHero)
    {
        m_specHero = specHero;
        this.m_wgtHeroRankUp = transform.gameObject;
        this.WidgetInit();
        this.AddTweenComponent(transform);
    }

    /// <summary>
    /// Redraws from the stored hero after the item inventory changes, so stone and pill counts and
    /// button states pick up the new totals. It also refreshes the search panel if that panel has
    /// been created.
    /// </summary>
    public void OnReceiveItemListUpdate()
    {
        UpdateHeroData(m_specHero);
        if (m_ActivatedHeroSearch != null)
        {
            m_ActivatedHeroSearch.UpdateHeroData(m_specHero);
        }
    }

    /// <summary>
    /// Reuses tween components already on the widget or adds new ones. Both are configured as a 0.5
    /// second slide plus a fade from 0 to 1.
    /// </summary>
    private void AddTweenComponent(Transform transform)
    {
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();

        // Only a freshly added TweenAlpha gets EaseOut. An existing component keeps its own easing
        // method.
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        // Disabled so the tween does not run on its own when added. It plays only through
        // PlayForward or PlayReverse in TweenShow and TweenHide.
        m_TweenAlpha.enabled = false;

        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;

        // The slide runs from the widget's original local position to the shifted one. PlayReverse
        // in TweenHide therefore moves it back to the original.
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;
        m_TweenAlpha.from = 0.0f;
        m_TweenAlpha.to = 1.0f;
        m_TweenAlpha.duration = 0.5f;
    }

    private void WidgetInit()
    {
        // The position is captured once at construction. If the widget is moved later, the tween
        // still uses this starting point.
        m_Pos_Origin = m_wgtHeroRankUp.transform.localPosition;
        // The target keeps the original y, adds 377 to x and sets z to 0.
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 377.0f, m_Pos_Origin.y, 0.0f);

        m_objRankInfo = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankInfo");

        // 右 左 部分
        m_lblBasicName = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Lbl_Name");

        m_lblBasicAttackTitle = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicAttackTitle");
        m_lblBasicPhyDefTitle = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicPhyDefTitle");
        m_lblBasicMagicDefTitle = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicMagicDefTitle");
        m_lblBasicMaxHpTitle = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicMaxHpTitle");

        m_lblBasicAttack = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicAttack");
        m_lblBasicPhyDef = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicPhyDef");
        m_lblBasicMagicDef = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicMagicDef");
        m_lblBasicMaxHp = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_BasicMaxHp");

        m_lblAdvancedAttack = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_AdvancedAttack");
        m_lblAdvancedPhyDef = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_AdvancedPhyDef");
        m_lblAdvancedMagicDef = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_AdvancedMagicDef");
        m_lblAdvancedMaxHp = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Lbl_AdvancedMaxHp");

        m_sprBasic = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur");
        m_sprBasicRank = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Spr_Rank");
        m_sprBasicEffect = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Spr_Effect");
        m_sprHeroStar[0] = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Grid/Star_1");
        m_sprHeroStar[1] = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Grid/Star_2");
        m_sprHeroStar[2] = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Grid/Star_3");
        m_sprHeroStar[3] = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Grid/Star_4");
        m_sprHeroStar[4] = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankInfo/Spr_Cur/Grid/Star_5");

        m_wgtRankObtain = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain");

        m_sprSoulStone = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Bg_SoulStone/Spe_SoulSton");
        m_sprSoulStoneRank = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Bg_SoulStone");
        m_sprSoulStoneEffect = UIHelper.GetChild<UISprite>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Bg_SoulStone/Spr_Effect");
        m_lblSoulStoneName = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Lbl_SoulStoneName");
        m_lblSoulStoneCount = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Lbl_SoulStoneNum");

        m_btnRankUp = UIHelper.GetChild<UIButton>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Btn_RankUp");
        // Button handlers are attached once here. Constructing a second HeroRankUp on the same
        // widget would add a second set of handlers.
        EventDelegate.Add(m_btnRankUp.onClick, OnBtnRankUpClick);
        m_objBtnRankUpEffect = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Btn_RankUp/effect");

        m_btnSoulStoneSearch = UIHelper.GetChild<UIButton>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Btn_SoulStoneObtain");
        EventDelegate.Add(m_btnSoulStoneSearch.onClick, OnBtnSoulStoneSearchClick);

        m_btnAutoWear = UIHelper.GetChild<UIButton>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Btn_AutoWear");
        EventDelegate.Add(m_btnAutoWear.onClick, OnBtnAutoWearClick);

        m_lblUnableTip = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Lbl_UnableTip");
        m_lblEnableTip = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Lbl_EnableTip");
        m_lblLevelTip = UIHelper.GetChild<UILabel>(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone/Lbl_LevelTip");

        // The activated-hero-search widget and the rank material widget are looked up as siblings
        // under this widget's parent, so the widget must have a parent.
        m_wgtActivatedHeroSearch = UIHelper.GetChild(m_wgtHeroRankUp.transform.parent.gameObject, "Wgt_ActivatedHeroSearch");

        m_lblMaxStarTip = UIHelper.GetChild(m_wgtHeroRankUp, "Lbl_MaxTip");

        m_lblWarning = UIHelper.GetChild(m_wgtHeroRankUp, "Lbl_Warning");

        m_objBigRankWgt = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SpecSoulStone");
        m_objSmallRankWgt = UIHelper.GetChild(m_wgtHeroRankUp, "Wgt_HeroRankObtain/Wgt_SmallRankInfo");

        // The small rank-up slot's equipment button is wired to OnBtnItemClick, which toggles the
        // material list panel.
        m_SmallRankUpInfo = new SmallRankUpInfo(m_objSmallRankWgt, this, OnBtnItemClick);

        m_wgtHeroRankMaterial = UIHelper.GetChild(m_wgtHeroRankUp.transform.parent.gameObject, "Wgt_HeroRankMaterial");

        if (m_HeroRankMaterial == null)
        {
            m_HeroRankMaterial = new HeroRankMaterial(m_wgtHeroRankMaterial);
        }
    }

    /// <summary>
    /// Clears the equipment manager's current rank equipment, the same reset done at the start of
    /// OnBtnRankUpClick.
    /// </summary>
    public void OnHideOp()
    {
        GamePlayer.Instance.GetEquipManager().m_nCurRankEquip = null;
    }
    #region IView 成员

    /// <summary>
    /// 基于战役升级
    /// </summary>
    /// <param name="specHero"></param>
    public void ShowView(Hero specHero)
    {
        // Data is filled before the tween starts, so the panel slides in already showing the new
        // hero.
        if (!_isShow)
        {
            UpdateHeroData(specHero);

            TweenShow();
            _isShow = true;
        }
    }

    public void HideView()
    {
        if (_isShow)
        {
            _isShow = false;
            TweenHide();
        }
        // The material list is closed whether or not the main panel was showing.
        if (_ifHeroRankMaterialShow)
        {
            m_HeroRankMaterial.HideView();
            _ifHeroRankMaterialShow = false;
        }
    }

    /// <summary>
    /// Hides at once without animation. It rewinds both tweens to their start so the next TweenShow
    /// plays from the original position at alpha 0.
    /// </summary>
    public void RefreshView()
    {
        if (_isShow)
        {
            _isShow = false;
            m_TweenAlpha.ResetToBeginning();
            m_TweenPosition.ResetToBeginning();
            HideWgt();
        }
        if (_ifHeroRankMaterialShow)
        {
            m_HeroRankMaterial.RefreshView();
            _ifHeroRankMaterialShow = false;
        }
    }

    /// <summary>
    /// The widget is activated first so it is visible while it fades in. The finish callback then
    /// keeps it active.
    /// </summary>
    private void TweenShow()
    {
        ShowWgt();

        // NGUI's SetOnFinished replaces the previous finish callback. This removes the HideWgt
        // callback left by TweenHide, so a show after a hide does not end deactivated.
        m_TweenAlpha.SetOnFinished(ShowWgt);

        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    /// <summary>
    /// Plays both tweens backwards and deactivates the widget only when the fade finishes.
    /// </summary>
    private void TweenHide()
    {
        m_TweenAlpha.SetOnFinished(HideWgt);

        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void ShowWgt()
    {
        m_wgtHeroRankUp.SetActive(true);
    }

    private void HideWgt()
    {
        m_wgtHeroRankUp.SetActive(false);
    }

    /// <summary>
    /// UI数据填充
    /// </summary>
    /// <param name="specHero"></param>
    public void UpdateHeroData(Hero specHero)
    {
        // Runs the whole panel refresh for the given hero. It chooses the max-star, soul stone or
        // equipment layout and sets every label, sprite and button for it.
        m_specHero = specHero;
        //更新配件选择的状态
        m_specEquip = null;
        // Star tier shown by the five star sprites, with three ranks per tier. For example, Rank 4
        // gives (5/3)+1 = 2 and Rank 1 gives (2/3)+1 = 1.
        int nCurRank = ((specHero.Rank + 1) / 3) + 1;
        m_lblMaxStarTip.SetActive(false);
        // At 10 stars only the max-star tip stays visible. The info and obtain sections and all
        // rank-up buttons are hidden.
        if (specHero.Star == 10)
        {
            m_SmallRankUpInfo.HideWgt();
            m_wgtRankObtain.SetActive(false);
            m_objRankInfo.SetActive(false);
            m_lblMaxStarTip.SetActive(true);
            m_lblUnableTip.SetActive(false);
            m_lblEnableTip.SetActive(false);
            m_lblLevelTip.gameObject.SetActive(false);
            m_btnRankUp.gameObject.SetActive(false);
            m_btnAutoWear.gameObject.SetActive(false);
            m_SmallRankUpInfo.HideWgt();
        }
        else
        {
            m_objRankInfo.SetActive(true);
            //星星
            List<string> nameList = UIHelper.GetStarNameList(nCurRank);
            for (int i = 0; i < 5; ++i)
            {
                m_sprHeroStar[i].spriteName = nameList[i];
            }
            // Zero when the next rank is a star-up rank, which selects the growth view. Any other
            // value selects the equipment rank-up attribute view. For example, Rank 2 gives 3%3 =
            // 0 and Rank 3 gives 4%3 = 1.
            int temp = (specHero.Rank + 1) % 3;
            //刷新左侧英雄信息
            m_lblBasicName.text = UIHelper.GetHeroPrefixName(specHero.BaseData.m_name, specHero.Rank + 1);
            m_lblBasicName.color = UIHelper.GetQualityColor(specHero.Color);
            //属性值
            if (temp == 0)
            {
                OnChangeStarUpAttr();
            }
            else
            {
                OnChangeRankUpAttr();
            }
            UIHelper.SetHeroHeadSprite(m_sprBasic, specHero.BaseData.m_resCode);
            UIHelper.SetItemEffect(m_sprBasicEffect, specHero.Color);
            m_sprBasicRank.spriteName = UIHelper.GetQualityIcon(specHero.Color);

            //根据英雄ID寻找英雄碎片
            int soulStoneId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[specHero.TempId];
            ItemDesc soulStone = DataManager.Instance.ItemDescContainer.GetItemData(soulStoneId);
            // A missing item record falls back to quality 0 for the rank sprite and effect.
            if (soulStone != null)
            {
                UIHelper.SetSoulIcon(m_sprSoulStone, soulStone.m_resCode);
                m_sprSoulStoneRank.spriteName = UIHelper.GetQualityIcon(soulStone.m_color);
                UIHelper.SetItemEffect(m_sprSoulStoneEffect, soulStone.m_color);
            }
            else
            {
                m_sprSoulStoneRank.spriteName = UIHelper.GetQualityIcon(0);
                UIHelper.SetItemEffect(m_sprSoulStoneEffect, 0);
            }
            // The player's current stone count, used for the count label and the enable checks
            // below.
            m_SoulStoneNum = GamePlayer.Instance.GetItemManager().GetItemCount(soulStoneId);

            m_lblSoulStoneName.text = m_specHero.BaseData.m_name + DataManager.Instance.LanguageContainer.GetText("SoulStone");
            // Multiplier from the hero's awoke value that scales both the stone need and the pill
            // need.
            int nTimes = UIHelper.GetRankUpTimeByAwoke(m_specHero.Awoke);
            // Shows have/need. For example, 12 stones held, a table need of 20 and a multiplier of
            // 2 give "(12/40)".
            m_lblSoulStoneCount.text = string.Format("({0}/{1})"
                , m_SoulStoneNum
                , DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_specHero.Rank).m_need * nTimes);
            m_lblSoulStoneCount.UpdateAnchors();
            HeroStarDesc item = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(specHero.Rank);
            // With no star record for this rank, the obtain section and buttons keep their
            // previous state.
            if (item != null)
            {
                m_wgtRankObtain.SetActive(true);

                // A non-zero stone need selects the soul stone layout. A zero need selects the
                // equipment-and-pill layout in the else branch.
                if (item.m_need != 0)
                {
                    m_objBigRankWgt.SetActive(true);
                    m_objSmallRankWgt.SetActive(false);
                    m_SmallRankUpInfo.HideWgt();
                    m_lblMaxStarTip.SetActive(false);
                    m_lblWarning.SetActive(false);
                    // Enough stones and a high enough level give a green count, an active rank-up
                    // button with its effect, and hide the search and auto-wear buttons.
                    if (m_SoulStoneNum >= item.m_need * nTimes
                        && m_specHero.Level >= item.m_lv)
                    {
                        m_lblSoulStoneCount.color = Color.green;
                        m_lblUnableTip.SetActive(false);
                        m_lblEnableTip.SetActive(true);
                        m_lblLevelTip.gameObject.SetActive(false);
                        m_btnRankUp.gameObject.SetActive(true);
                        UIHelper.SetButtonColor(m_btnRankUp, Color.white);
                        m_objBtnRankUpEffect.SetActive(true);
                        m_btnAutoWear.gameObject.SetActive(false);
                        m_btnSoulStoneSearch.gameObject.SetActive(false);
                    }
                    else if (m_SoulStoneNum < item.m_need * nTimes)
                    {
                        // Stones are short, so the rank-up button is hidden and the search button
                        // is shown. This branch is checked before the level branch.
                        m_lblSoulStoneCount.color = Color.red;
                        m_lblUnableTip.SetActive(true);
                        m_lblLevelTip.gameObject.SetActive(false);
                        m_lblEnableTip.SetActive(false);
                        m_btnRankUp.gameObject.SetActive(false);
                        m_btnAutoWear.gameObject.SetActive(false);
                        m_btnSoulStoneSearch.gameObject.SetActive(true);
                    }
                    else if (m_specHero.Level < item.m_lv)
                    {
                        // Stones are enough but the level is too low. The button stays visible but
                        // darkened with no effect, and the tip names the required level.
                        m_lblSoulStoneCount.color = Color.red;
                        m_lblLevelTip.gameObject.SetActive(true);
                        m_lblLevelTip.text = UIHelper.GetReplaceText("RankUpLevelLimit", new object[1] { item.m_lv });
                        m_lblUnableTip.SetActive(false);
                        m_lblEnableTip.SetActive(false);
                        m_btnRankUp.gameObject.SetActive(true);
                        UIHelper.SetButtonColor(m_btnRankUp, Color.black);
                        m_objBtnRankUpEffect.SetActive(false);
                        m_btnAutoWear.gameObject.SetActive(false);
                        m_btnSoulStoneSearch.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Equipment path. The rank-up and auto-wear buttons start hidden, and
                    // ChangeBtnState then shows one of them.
                    m_objBigRankWgt.SetActive(false);
                    m_objSmallRankWgt.SetActive(true);
                    m_btnRankUp.gameObject.SetActive(false);
                    m_btnAutoWear.gameObject.SetActive(false);
                    m_lblMaxStarTip.SetActive(false);
                    m_btnSoulStoneSearch.gameObject.SetActive(false);
                    //配件升阶
                    int kind = specHero.BaseData.m_armyType;
                    m_nNeedPos = 0;
                    m_nNeedQuality = 0;
                    // Each needEquip entry is read as army type at index 0, position at 1 and
                    // quality at 2. The last entry whose type matches the hero's army type wins.
                    // With no match, position and quality stay 0.
                    for (int i = 0; i < item.m_needEquip.Length; i++)
                    {
                        int equipType = XmlHelper.GetIntValue(item.m_needEquip[i], 0);
                        if (equipType == kind)
                        {
                            m_nNeedPos = XmlHelper.GetIntValue(item.m_needEquip[i], 1);
                            m_nNeedQuality = XmlHelper.GetIntValue(item.m_needEquip[i], 2);
                        }
                    }
                    // Loads the material list for this army type and requirement and registers
                    // OnMaterialTog as the toggle callback.
                    m_HeroRankMaterial.InitData(specHero.BaseData.m_armyType, m_nNeedPos, m_nNeedQuality, OnMaterialTog);
                    // Uid 0 draws the slot as an empty placeholder for the required position and
                    // quality.
                    m_SmallRankUpInfo.UpdateEquipData(m_nNeedPos, 0, m_nNeedQuality);
                    m_SmallRankUpInfo.UpdatePillInfo(specHero);

                    //配件和晋阶丹
                    ChangeBtnState();
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 属性变化 因为有指定装备晋阶 所以显示指定装备提供的属性 
    /// </summary>
    private float GetAdvancedAttr(float basicAttr, int rank, int level, float grow, float addPer)
    {
        // Difference of two rounded terms. The first is the stat at rank+1, with level growth
        // scaled by the next tier, times (1+addPer). The second is the stat at the current rank
        // times addPer. Example: basicAttr 100, rank 0, level 10, grow 2, addPer 0 gives first
        // term (100*1.15 + 10*1*2)*1 = 135 and second term 0, so the result is 135.
        int temp = Mathf.RoundToInt((basicAttr * (1 + 0.05f * Mathf.Pow(rank + 1, 2.2f) + 0.1f * Mathf.Pow(rank + 1, 1.2f)) + level * Mathf.Pow(((rank + 1) / 3) + 1, 1.2f) * grow) * (1 + addPer))
        - Mathf.RoundToInt((basicAttr * (1 + 0.05f * Mathf.Pow(rank, 2.2f) + 0.1f * Mathf.Pow(rank, 1.2f)) + level * Mathf.Pow((rank / 3) + 1, 1.2f) * grow) * addPer);
        // The integer difference is returned as a float, and callers cast it back to int.
        return temp;
    }

    #region 右侧信息，属性更新

    /// <summary>
    /// Star-up view. The basic labels show per-star growth scaled to Star+1, and the advanced
    /// labels show GetAdvancedAttr minus the hero's current summed stat.
    /// </summary>
    private void OnChangeStarUpAttr()
    {
        float result = 0.0f;
        int kind = m_specHero.BaseData.m_armyType;
        // Army type 4 shows magic attack growth. Every other type shows physical attack growth.
        switch (kind)
        {
            case 4:
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("MagicalAttackGrow") + "：";
                // The grow value per star is scaled to the next star count (Star+1).
                m_lblBasicAttack.text = System.Math.Round(m_specHero.GetMagicAttackGrowByStarAndAwoke(1, m_specHero.Awoke) * (m_specHero.Star + 1), 2).ToString();
                break;
            default:
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("PhysicAttackGrow") + "：";
                m_lblBasicAttack.text = System.Math.Round(m_specHero.GetPhyAttackGrowByStarAndAwoke(1, m_specHero.Awoke) * (m_specHero.Star + 1), 2).ToString();
                break;
        }
        m_lblBasicPhyDefTitle.text = DataManager.Instance.LanguageContainer.GetText("PhysicDefGrow") + "：";
        m_lblBasicMagicDefTitle.text = DataManager.Instance.LanguageContainer.GetText("MagicalDefGrow") + "：";
        m_lblBasicMaxHpTitle.text = DataManager.Instance.LanguageContainer.GetText("MaxHpGrow") + "：";

        m_lblBasicPhyDef.text = System.Math.Round(m_specHero.GetPhyDefGrowByStarAndAwoke(1, m_specHero.Awoke) * (m_specHero.Star + 1), 2).ToString();
        // Magic defence and max HP use the same per-star scaling as the other stats.
        m_lblBasicMagicDef.text = System.Math.Round(m_specHero.GetMagicDefGrowByStarAndAwoke(1, m_specHero.Awoke) * (m_specHero.Star + 1), 2).ToString();
        m_lblBasicMaxHp.text = System.Math.Round(m_specHero.GetMaxHpGrowByStarAndAwoke(1, m_specHero.Awoke) * (m_specHero.Star + 1), 2).ToString();

        // Anchors are refreshed after the texts change so widgets anchored to these labels follow
        // their new widths.
        m_lblBasicPhyDef.UpdateAnchors();
        m_lblBasicMagicDef.UpdateAnchors();
        m_lblBasicMaxHp.UpdateAnchors();
        m_lblBasicAttack.UpdateAnchors();

        result = 0.0f;
        kind = m_specHero.BaseData.m_armyType;
        switch (kind)
        {
            case 4:
                result = GetAdvancedAttr(m_specHero.BaseData.m_magicAttack, m_specHero.Rank, m_specHero.Level, m_specHero.GetMagicAttackGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.magicAttackPer]);
                // Both values are truncated to int before subtracting. For example, a result of
                // 135 and a summed attack of 120.7 give 135 - 120 = 15.
                m_lblAdvancedAttack.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.magicAttack]).ToString();
                break;
            default:
                result = GetAdvancedAttr(m_specHero.BaseData.m_phyAttack, m_specHero.Rank, m_specHero.Level, m_specHero.GetPhyAttackGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.phyAttackPer]);
                m_lblAdvancedAttack.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.phyAttack]).ToString();
                break;
        }

        result = GetAdvancedAttr(m_specHero.BaseData.m_phyDef, m_specHero.Rank, m_specHero.Level, m_specHero.GetPhyDefGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.phyDefPer]);

        m_lblAdvancedPhyDef.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.phyDef]).ToString();

        result = GetAdvancedAttr(m_specHero.BaseData.m_magicDef, m_specHero.Rank, m_specHero.Level, m_specHero.GetMagicDefGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.magicDefPer]);

        m_lblAdvancedMagicDef.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.magicDef]).ToString();

        result = GetAdvancedAttr(m_specHero.BaseData.m_hp, m_specHero.Rank, m_specHero.Level, m_specHero.GetMaxHpGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.maxHpPer]);

        m_lblAdvancedMaxHp.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.maxHp]).ToString();

        m_lblAdvancedAttack.gameObject.SetActive(true);
        m_lblAdvancedPhyDef.gameObject.SetActive(true);
        m_lblAdvancedMagicDef.gameObject.SetActive(true);
        m_lblAdvancedMaxHp.gameObject.SetActive(true);

        // The star-up view has no equipment choice, so an open material list is closed here.
        if (_ifHeroRankMaterialShow)
        {
            m_HeroRankMaterial.HideView();
            _ifHeroRankMaterialShow = false;
        }
    }

    /// <summary>
    /// 属性变化 装备提供的属性
    /// </summary>
    private void OnChangeRankUpAttr()
    {
        // Equipment rank-up view. Each basic label shows the GetAdvancedAttr result plus the
        // hero's summed additional stat. Each advanced label shows the result minus the summed
        // stat. Both are truncated to int.
        float result = 0.0f;
        int kind = m_specHero.BaseData.m_armyType;
        switch (kind)
        {
            case 4:
                result = GetAdvancedAttr(m_specHero.BaseData.m_magicAttack, m_specHero.Rank, m_specHero.Level, m_specHero.GetMagicAttackGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.magicAttackPer]);
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：";
                // Example: a result of 135 and an added attack of 10.6 give (int)145.6 = 145.
                m_lblBasicAttack.text = ((int)(result + m_specHero.HeroSumAddAttr[HeroAttrType.magicAttack])).ToString();
                m_lblAdvancedAttack.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.magicAttack]).ToString();
                break;
            default:
                result = GetAdvancedAttr(m_specHero.BaseData.m_phyAttack, m_specHero.Rank, m_specHero.Level, m_specHero.GetPhyAttackGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.phyAttackPer]);
                m_lblBasicAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：";
                m_lblBasicAttack.text = ((int)(result + m_specHero.HeroSumAddAttr[HeroAttrType.phyAttack])).ToString();
                m_lblAdvancedAttack.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.phyAttack]).ToString();
                break;
        }

        result = GetAdvancedAttr(m_specHero.BaseData.m_phyDef, m_specHero.Rank, m_specHero.Level, m_specHero.GetPhyDefGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.phyDefPer]);
        m_lblBasicPhyDefTitle.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：";
        m_lblBasicPhyDef.text = ((int)(result + m_specHero.HeroSumAddAttr[HeroAttrType.phyDef])).ToString();
        m_lblAdvancedPhyDef.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.phyDef]).ToString();

        result = GetAdvancedAttr(m_specHero.BaseData.m_magicDef, m_specHero.Rank, m_specHero.Level, m_specHero.GetMagicDefGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.magicDefPer]);
        m_lblBasicMagicDefTitle.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：";
        m_lblBasicMagicDef.text = ((int)(result + m_specHero.HeroSumAddAttr[HeroAttrType.magicDef])).ToString();
        m_lblAdvancedMagicDef.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.magicDef]).ToString();

        result = GetAdvancedAttr(m_specHero.BaseData.m_hp, m_specHero.Rank, m_specHero.Level, m_specHero.GetMaxHpGrowByStarAndAwoke(1, m_specHero.Awoke), m_specHero.HeroAttrDic[AttrType.maxHpPer]);

        m_lblBasicMaxHpTitle.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：";
        m_lblBasicMaxHp.text = ((int)(result + m_specHero.HeroSumAddAttr[HeroAttrType.maxHp])).ToString();
        m_lblAdvancedMaxHp.text = ((int)result - (int)m_specHero.HeroSumAttr[HeroAttrType.maxHp]).ToString();

        m_lblBasicAttack.UpdateAnchors();
        m_lblBasicPhyDef.UpdateAnchors();
        m_lblBasicMagicDef.UpdateAnchors();
        m_lblBasicMaxHp.UpdateAnchors();
        m_lblAdvancedAttack.gameObject.SetActive(true);
        m_lblAdvancedPhyDef.gameObject.SetActive(true);
        m_lblAdvancedMagicDef.gameObject.SetActive(true);
        m_lblAdvancedMaxHp.gameObject.SetActive(true);

        // Opens the material list so an equipment can be picked. This also runs when the method is
        // reached from OnMaterialTog.
        if (!_ifHeroRankMaterialShow)
        {
            m_HeroRankMaterial.ShowView();
            _ifHeroRankMaterialShow = true;
        }
    }

    #endregion

    #region 右侧具体信息刷新

    /// <summary>
    /// Toggle callback from the material list. It records which equipment is ticked, redraws the
    /// slot and the attribute view, and resets the button state.
    /// </summary>
    private void OnMaterialTog()
    {
        // On star-up ranks there is no equipment choice, so toggles are ignored without playing
        // the sound.
        if ((m_specHero.Rank + 1) % 3 == 0) return;

        AudioManager.Instance.Play2DSound("Sound_130026");
        // NGUI's UIToggle.current is the toggle firing this callback, and its value is its new
        // checked state.
        if (UIToggle.current.value)
        {
            for (int i = 0; i < m_HeroRankMaterial.m_EquipList.Count; i++)
            {
                // The ticked equipment is found by comparing toggle references. If none matches,
                // the selection and slot are left unchanged.
                if (m_HeroRankMaterial.m_EquipList[i]._tog == UIToggle.current)
                {
                    m_specEquip = m_HeroRankMaterial.m_EquipList[i]._equip;
                    m_SmallRankUpInfo.UpdateEquipData(m_specEquip.BaseData.m_kind, m_specEquip.Uid, m_specEquip.BaseData.m_color);
                    OnChangeRankUpAttr();
                    break;
                }
            }
        }
        else
        {
            // Unticking clears the selection and redraws the slot as the required-position
            // placeholder.
            m_specEquip = null;
            m_SmallRankUpInfo.UpdateEquipData(m_nNeedPos, 0, m_nNeedQuality);
        }
        ChangeBtnState();
    }

    /// <summary>
    /// 换按钮状态 优先突破 变化按钮恢复
    /// </summary>
    private void ChangeBtnState()
    {
        // With no equipment selected, auto-wear is offered instead of the rank-up button.
        if (m_specEquip == null)
        {
            m_btnAutoWear.gameObject.SetActive(true);
            m_btnRankUp.gameObject.SetActive(false);
            return;
        }
        m_btnAutoWear.gameObject.SetActive(false);
        m_btnRankUp.gameObject.SetActive(true);
        int soulStoneId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[m_specHero.BaseData.m_tempId];
        int nStoneNum = GamePlayer.Instance.GetItemManager().GetItemCount(soulStoneId);

        HeroStarDesc specStarData = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_specHero.Rank);
        // Rank pill count, read by the same item ID that SmallRankUpInfo uses for its pill
        // display.
        int rankpillNum = GamePlayer.Instance.GetItemManager().GetItemCount(70012);
        int nTimes = UIHelper.GetRankUpTimeByAwoke(m_specHero.Awoke);
        int nNeedRankPillNum = specStarData.m_upItem * nTimes;
        int nNeedStoneNum = specStarData.m_need * nTimes;
        int nNeedLv = specStarData.m_lv;

        // All three needs are the table values times the awoke multiplier. For example, m_upItem 3
        // and multiplier 2 need 6 pills. On this path the stone need is 0, so any stone count
        // passes the stone check.
        if (nStoneNum >= nNeedStoneNum
            && m_specHero.Level >= nNeedLv
            && rankpillNum >= nNeedRankPillNum)
        {
            UIHelper.SetButtonColor(m_btnRankUp, Color.white);
            m_objBtnRankUpEffect.SetActive(true);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnRankUp, Color.black);
            m_objBtnRankUpEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Checks the preconditions for the current path, shows a popup for the first one that fails,
    /// and otherwise sends the star-up request.
    /// </summary>
    private void OnBtnRankUpClick()
    {
        // Cleared first, so the manager holds the selected equipment only when an equipment
        // request is actually sent below.
        GamePlayer.Instance.GetEquipManager().m_nCurRankEquip = null;

        if (m_specHero.Star >= 10)
        {
            GUIManager.Instance.ShowPopView("ReachStarMaxNum");
        }
        else
        {
            // Non-zero means an equipment rank-up. Zero means a soul stone star-up, the same split
            // used in UpdateHeroData.
            int rank = (m_specHero.Rank + 1) % 3;
            if (rank != 0)
            {
                if (m_specEquip == null)
                {
                    GUIManager.Instance.ShowPopView("NoAdvancedEquip");
                }
                else
                {
                    int limitLev = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_specHero.Rank).m_lv;
                    if (m_specHero.Level < limitLev)
                    {
                        GUIManager.Instance.ShowPopView("NoReachStarUpLevel", new object[1] { limitLev });
                    }
                    else if (m_specHero.Rank >= 1 && GamePlayer.Instance.GetPveLevelManager().CurrentPveID < 12)
                    {
                        // The popup names the level with ID 11. It shows when the hero is already
                        // past rank 0 and the PVE progress ID is below 12.
                        int specLevelID = 11;
                        string specLevelName = DataManager.Instance.LevelDescContainer.GetLevelName(specLevelID);
                        GUIManager.Instance.ShowPopView("UnlockByFightLevel", new object[1] { specLevelName });
                    }
                    else
                    {
                        // The chosen equipment's data is stored on the equipment manager before
                        // the request is sent with the hero and equipment uids.
                        GamePlayer.Instance.GetEquipManager().m_nCurRankEquip = m_specEquip.m_curEquipData;
                        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendStarHero(m_specHero.Uid, m_specEquip.Uid);
                    }
                }
            }
            else
            {
                // The stone check repeats the need-times-multiplier rule from UpdateHeroData,
                // using the live inventory count.
                int nTimes = UIHelper.GetRankUpTimeByAwoke(m_specHero.Awoke);
                if (GamePlayer.Instance.GetItemManager().GetItemCount(GamePlayer.Instance.GetHeroManager().SoulStoneIndex[m_specHero.BaseData.m_tempId]) < DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_specHero.Rank).m_need * nTimes)
                {
                    GUIManager.Instance.ShowPopView("NoEnoughSoulStone");
                }
                else
                {
                    int limitLev = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_specHero.Rank).m_lv;
                    if (m_specHero.Level < limitLev)
                    {
                        GUIManager.Instance.ShowPopView("NoReachStarUpLevel", new object[1] { limitLev });
                    }
                    else
                    {
                        // Equipment uid 0 marks a request that uses soul stones and no equipment.
                        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendStarHero(m_specHero.Uid, 0);
                    }
                }
            }
        }

        // The guide event is sent after every click, whether or not a request was sent.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[1] { "FinishQualityUp" });
    }

    /// <summary>
    /// Equipment slot click. It toggles the material list and keeps the visibility flag in step.
    /// </summary>
    private void OnBtnItemClick()
    {
        if (_ifHeroRankMaterialShow)
        {
            m_HeroRankMaterial.HideView();
            _ifHeroRankMaterialShow = false;
        }
        else
        {
            m_HeroRankMaterial.ShowView();
            _ifHeroRankMaterialShow = true;
        }
    }

    /// <summary>
    /// 碎片获取方式
    /// </summary>
    private void OnBtnSoulStoneSearchClick()
    {
        // The search panel is built once and reused, and each later click only re-shows it for the
        // current hero.
        if (m_ActivatedHeroSearch == null)
        {
            m_ActivatedHeroSearch = new ActivatedHeroSearch(this, m_wgtActivatedHeroSearch, m_specHero);
        }
        // This panel, and any open material list, is hidden before the search panel is shown.
        HideView();
        m_wgtActivatedHeroSearch.SetActive(true);
        m_ActivatedHeroSearch.ShowView(m_specHero);
    }

    /// <summary>
    /// Leaves the choice of equipment to the material list's automatic selection.
    /// </summary>
    private void OnBtnAutoWearClick()
    {
        if (m_HeroRankMaterial != null)
        {
            m_HeroRankMaterial.AutoSelect();
        }
    }

    #endregion

    #region 小升阶信息
    #region 小升阶信息结构体
    /// <summary>
    /// Draws the equipment rank-up slot and the rank pill counter. It reads the displayed hero
    /// through the parent reference.
    /// </summary>
    public class SmallRankUpInfo
    {
        private GameObject m_objWgt;
        private HeroRankUp m_parent;

        private UIButton m_btnPill;
        private UISprite m_sprPillIcon;
        private UISprite m_sprPillRank;
        private UISprite m_sprPillEffect;
        private UILabel m_lblPillNum;

        private UIButton m_btnSelectEquip;
        private UISprite m_sprEquipIcon;
        private UISprite m_sprEquipBg;
        private UISprite m_sprEquipRank;
        private UISprite m_sprEquipEffect;
        private UISprite m_sprEquipTip;
        private UILabel m_lblEquipName;
        private UILabel m_lblEquipLv;

        private ItemDesc m_nPillDesc;
        /// <summary>
        /// Item ID of the rank pill. ChangeBtnState counts the same ID for its enable check.
        /// </summary>
        private int m_nRankPillId = 70012;

        /// <summary>
        /// The equipment button's click is supplied by the parent, while the pill button opens the
        /// pill's drop sources.
        /// </summary>
        public SmallRankUpInfo(GameObject obj, HeroRankUp parent, EventDelegate.Callback click)
        {
            this.m_objWgt = obj;
            this.m_parent = parent;

            m_btnPill = UIHelper.GetChild<UIButton>(obj, "RankPill");
            EventDelegate.Add(m_btnPill.onClick, OnBtnPillClick);
            m_sprPillIcon = UIHelper.GetChild<UISprite>(obj, "RankPill/Spr_Icon");
            m_sprPillRank = UIHelper.GetChild<UISprite>(obj, "RankPill/Spr_Rank");
            m_sprPillEffect = UIHelper.GetChild<UISprite>(obj, "RankPill/Spr_Effect");
            m_lblPillNum = UIHelper.GetChild<UILabel>(obj, "RankPill/Lbl_Num");

            m_btnSelectEquip = UIHelper.GetChild<UIButton>(obj, "Equip");
            EventDelegate.Add(m_btnSelectEquip.onClick, click);
            m_sprEquipIcon = UIHelper.GetChild<UISprite>(obj, "Equip/Spr_Icon");
            m_sprEquipBg = UIHelper.GetChild<UISprite>(obj, "Equip/Spr_Bg");
            m_sprEquipRank = UIHelper.GetChild<UISprite>(obj, "Equip/Spr_Rank");
            m_sprEquipEffect = UIHelper.GetChild<UISprite>(obj, "Equip/Spr_Effect");
            m_sprEquipTip = UIHelper.GetChild<UISprite>(obj, "Equip/Tip");
            m_lblEquipName = UIHelper.GetChild<UILabel>(obj, "Equip/Lbl_Name");
            m_lblEquipLv = UIHelper.GetChild<UILabel>(obj, "Equip/Lbl_IntenLv");

            // The pill's item record is read once here and reused by every UpdatePillInfo call.
            m_nPillDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_nRankPillId);
        }

        public void ShowWgt()
        {
            m_objWgt.SetActive(true);
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

        /// <summary>
        /// Draws the pill icon and a "name(have/need)" label, with the need taken from the star
        /// table for the hero's rank times the awoke multiplier.
        /// </summary>
        public void UpdatePillInfo(Hero hero)
        {
            int nCurRank = hero.Rank;
            UIHelper.SetItemIcon(m_sprPillIcon, m_nPillDesc.m_resCode);
            m_sprPillRank.spriteName = UIHelper.GetQualityIcon(m_nPillDesc.m_color);
            UIHelper.SetItemEffect(m_sprPillEffect, m_nPillDesc.m_color);
            int nTimes = UIHelper.GetRankUpTimeByAwoke(hero.Awoke);
            int nNeedNum = DataManager.Instance.HeroStarDescContainer.GetUpItemNum(nCurRank) * nTimes;
            int nHaveNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nRankPillId);
            // NGUI colour markup shows the name in cyan and the count in green when enough pills
            // are held, otherwise in red.
            if (nHaveNum >= nNeedNum)
            {
                m_lblPillNum.text = string.Format("[00ffff]{0}[-][00ff00]({1}/{2})[-]", m_nPillDesc.m_name, nHaveNum, nNeedNum);
            }
            else
            {
                m_lblPillNum.text = string.Format("[00ffff]{0}[-][ff0000]({1}/{2})[-]", m_nPillDesc.m_name, nHaveNum, nNeedNum);
            }
        }

        /// <summary>
        /// Draws the slot for an equipment uid, or for the required type and quality when the uid
        /// is 0. The background always comes from the equipment type.
        /// </summary>
        public void UpdateEquipData(int equipType,long equipId,int quality)
        {
            //更新底板
            m_sprEquipBg.spriteName = UIHelper.GetEquipCommonIcon(equipType);

            // A non-zero uid means a real equipment is selected.
            if (equipId != 0)
            {
                //有装备时
                Equip equip = GamePlayer.Instance.GetEquipManager().GetEquip(equipId);
                // If the uid is not found, only the background changes and the rest of the slot
                // keeps its previous drawing.
                if (equip != null)
                {
                    m_sprEquipIcon.gameObject.SetActive(true);
                    UIHelper.SetEquipIcon(m_sprEquipIcon, equip.BaseData.m_resCode);
                    m_sprEquipRank.spriteName = UIHelper.GetQualityIcon(equip.BaseData.m_color);
                    UIHelper.SetItemEffect(m_sprEquipEffect, equip.BaseData.m_color);
                    m_sprEquipTip.gameObject.SetActive(false);
                    UIHelper.GetEquipPrefixName(m_lblEquipName, equip);
                    m_lblEquipName.color = UIHelper.GetQualityColor(equip.BaseData.m_color);

                    // The intensify level is shown as "+N" only when it is above 0, and cleared
                    // otherwise.
                    if (equip.IntenLv > 0)
                    {
                        m_lblEquipLv.text = string.Format("+{0}", equip.IntenLv);
                    }
                    else
                    {
                        m_lblEquipLv.text = string.Empty;
                    }
                }
            }
            else
            {
                //装备为空
                m_sprEquipIcon.gameObject.SetActive(false);
                m_sprEquipRank.spriteName = UIHelper.GetQualityIcon(quality);
                UIHelper.SetItemEffect(m_sprEquipEffect, quality);
                m_sprEquipTip.gameObject.SetActive(true);
                // The placeholder tip is white when the player owns an equipment of this army
                // type, slot type and quality, and darkened otherwise.
                if (GamePlayer.Instance.GetEquipManager().GetEquipListByType(m_parent.m_specHero.BaseData.m_armyType, equipType, quality, true).Count > 0)
                {
                    m_sprEquipTip.color = Color.white;
                }
                else
                {
                    m_sprEquipTip.color = Color.black;
                }
                m_lblEquipName.color = Color.white;
                // The placeholder name describes the required equipment from its type, quality and
                // the hero's army type.
                m_lblEquipName.text = UIHelper.GetSpecKindEquipName(equipType, quality, m_parent.m_specHero.BaseData.m_armyType);
                m_lblEquipLv.text = string.Empty;
            }
        }

        #region 回调

        /// <summary>
        /// Opens the drop-source view for the rank pill item.
        /// </summary>
        private void OnBtnPillClick()
        {
            UIHelper.ShowItemDrop(m_nRankPillId);
        }
        #endregion
    }

    #endregion

    #endregion
}
