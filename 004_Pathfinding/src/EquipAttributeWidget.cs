/*
 * Builds and drives an NGUI panel that shows one piece of equipment: its icon, quality, levels and
 * fight value, then rows for basic, gem, wash, fate and refine attributes, plus buttons to change,
 * strengthen or unload it. The constructor caches the tween components, and WidgetInit looks up
 * every child widget by path once, so later calls only write to those cached references. ShowView
 * activates the panel, fills it through InitData and slides it in. HideView plays the tweens in
 * reverse before deactivating the panel, while RefreshView deactivates it at once; both clear the
 * _isShow flag. InitData runs one update method per section, and each section turns its own rows
 * on or off, so the rich grid is repositioned afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipAttributeWidget : IView
{
    #region field
    /// <summary>
    /// The scroll view is reset to its start each time the panel is shown, so a new item does not
    /// open scrolled partway down.
    /// </summary>
    private UIScrollView m_ScrollView;
    /// <summary>
    /// Grid holding all attribute rows; it is repositioned after every InitData so rows that were
    /// switched off leave no gaps.
    /// </summary>
    private UIRichGrid m_richGrid;

    private UISprite m_sprEquipmentImage;
    private UISprite m_sprEquipmentColor;
    private UISprite m_sprEquipmentEffect;
    private UILabel m_lblEquipmentName;
    private UILabel m_lblEquipmentIntenLv;
    private UILabel m_lblEquipmentLevel;
    private UILabel m_lblEquipmentCombatAttribute;

    private UISprite m_sprBg;
    private GameObject m_objFateTip;
    private GameObject m_objReqArmyTitle;
    private UILabel m_lblReqvArmy;

    /// <summary>
    /// Three fixed basic-attribute rows, filled from the bottom: with fewer than three attributes
    /// the first rows stay hidden and the last ones are used.
    /// </summary>
    private UILabel[] m_lblEquipmentBasicAttributeTitle = new UILabel[3];
    private UILabel[] m_lblEquipmentBasicAttribute = new UILabel[3];

    /// <summary>
    /// Slot i holds the gem whose m_GemPos equals i + 1.
    /// </summary>
    private UILabel[] m_lblEquipmentInlayAttribute = new UILabel[3];    //镶嵌属性加成
    private UISprite[] m_sprEquipmentInlayAttribute = new UISprite[3];

    /// <summary>
    /// Five wash rows, filled from the bottom in the same way as the basic rows; each row's star
    /// label shares its index.
    /// </summary>
    private UILabel[] m_lblEquipmentPolishAttribute = new UILabel[5];   //洗练属性加成
    private UILabel[] m_lblEquipmentPolishStar = new UILabel[5];

    private GameObject m_objTitlePolish;

    private GameObject m_objTitleFateAttr;
    private UILabel m_lblFateAttrOwner;
    /// <summary>
    /// Fate attribute rows are filled from the top and only take entries that pass the filter in
    /// UpdateFateAttr, so row index and dictionary order can differ.
    /// </summary>
    private UILabel[] m_lblFateAttr = new UILabel[3];

    private GameObject m_objTitleFateSkill;
    private UILabel m_lblFateSkillOwner;
    private UILabel[] m_lblFateSkill = new UILabel[3];

    private GameObject m_objTitleRefine;
    private UILabel m_lblRefineOwner;
    /// <summary>
    /// Five refine rows; row i is drawn green only when i is below the equipment's RefineStar and
    /// the wearer is the fate hero or there is no wearer.
    /// </summary>
    private UILabel[] m_lblEquipmentRefineAttribute = new UILabel[5];

    private UIButton m_btnEquipmentChange;
    private UIButton m_btnEquipmentStrengthen;
    private UIButton m_btnEquipmentUnload;

    private GameObject m_sprArrow_Intensify;
    private GameObject m_sprArrow_Change;

    private GameObject m_objEquipmentAttribute;
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;
    /// <summary>
    /// Guards ShowView and HideView so a second call in the same state does nothing; RefreshView
    /// also clears it.
    /// </summary>
    public bool _isShow;
    private EquipIntensify m_equipIntensify;

    private HeroInfo m_HeroInfo;
    /// <summary>
    /// Slot index handed to HeroInfo.ShowEquipWearWidget when the change button is clicked;
    /// ShowView overwrites it with each new item.
    /// </summary>
    private int m_index;
    /// <summary>
    /// The equipment currently shown, set by InitData and read by the click handlers, EquipUpdate,
    /// UpdateEquipDis and UpdateRefineAttr.
    /// </summary>
    private Equip m_curEquip;

    /// <summary>
    /// Rest position read in WidgetInit, and the shown position 368 units to its left; the position
    /// tween moves between them.
    /// </summary>
    private Vector3 m_pos_Origin;
    private Vector3 m_pos_Change;
    /// <summary>
    /// Animation on the strengthen arrow, fetched again on each InitData.
    /// </summary>
    private Animation m_animation;
    #endregion

    #region Widget

    /// <summary>
    /// The transform must be the panel root, because every child lookup in WidgetInit uses paths
    /// relative to it. The parent HeroInfo receives the change-button and hide callbacks.
    /// </summary>
    public EquipAttributeWidget(Transform transform, Hero specHero, HeroInfo parent,int index)
    {
        m_objEquipmentAttribute = transform.gameObject;
        m_HeroInfo = parent;
        m_index = index;

        // An existing tween keeps its own easing, and only a tween added here gets EaseOut.
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        // Disabled so the tween stays idle until TweenShow or TweenHide plays it.
        m_TweenAlpha.enabled = false;
        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;

        // Runs after m_objEquipmentAttribute is assigned, since every lookup and the rest position
        // depend on it.
        WidgetInit(specHero);
    }

    /// <summary>
    /// Hides this panel first so the wear widget for the same slot opens in its place.
    /// </summary>
    private void OnClickEquipmentChange()
    {
        HideView();
        m_HeroInfo.ShowEquipWearWidget(m_index);
        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    private void OnClickEquipmentStrengthen()
    {
        // Strengthening is gated on the EquipInlay function id; a closed function only shows a
        // popup and sends nothing.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay))
        {
            // The current fight value is cached before the request is sent, so HeroInfo has the
            // value from before the strengthen to compare against.
            m_HeroInfo.CacheOriginFightValue();
            LogicEventDispatcher.Instance.SendLogicEventForce<EquipIntensify>(LogicEventType.EquipIntensify_Req, m_curEquip);
        }
        else
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
    }

    /// <summary>
    /// The unload request takes a list of unique ids; here the list always holds only the uid of
    /// the item shown.
    /// </summary>
    private void OnClickEquipmentUnload()
    {
        List<long> list = new List<long>();
        list.Add(m_curEquip.Uid);
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipUnload(list);
    }

    /// <summary>
    /// Caches every child widget by path and hooks up the three buttons. A path that no longer
    /// matches the prefab leaves its field without a widget, and the first write to it fails.
    /// </summary>
    private void WidgetInit(Hero specHero)
    {
        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_objEquipmentAttribute, "Scroll View");
        m_richGrid = UIHelper.GetChild<UIRichGrid>(m_objEquipmentAttribute, "Scroll View/Grid");

        //公用部分
        m_sprBg = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute, "Bg_Color");
        m_objFateTip = UIHelper.GetChild(m_objEquipmentAttribute, "Wgt_EquipmentBasiclAttribute/Spr_FateTip");
        m_sprEquipmentImage = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment");//装备头像
        m_sprEquipmentColor = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment/Spr_EquipmentRank");//装备品质(边框)
        m_sprEquipmentEffect = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment/sprEffect");       //装备品质(光效)

        m_lblEquipmentName = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Lbl_Equipment_Name");                 //装备名称
        m_lblEquipmentIntenLv = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Lbl_Equipment_IntenLv");              //装备强化等级
        m_lblEquipmentLevel = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Lbl_Equipment_Level");                //装备使用等级
        m_lblEquipmentCombatAttribute = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Wgt_EquipmentBasiclAttribute/Lbl_Equipment_CombatNum");            //装备战斗力

        m_objReqArmyTitle = UIHelper.GetChild(m_objEquipmentAttribute, "Wgt_EquipmentBasiclAttribute/Lbl_ReqArmy");
        m_lblReqvArmy = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute, "Wgt_EquipmentBasiclAttribute/Lbl_ReqArmy/Label");

        //基本属性
        for (int i = 0; i < 3; ++i)
        {
            // Paths are 1-based, so slot i maps to Lbl_BasicAttr_(i+1); each row has a Title and a
            // Value child.
            m_lblEquipmentBasicAttributeTitle[i] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_BasicAttr_" + (i + 1) + "/Title");                      //装备基本属性
            m_lblEquipmentBasicAttribute[i] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_BasicAttr_" + (i + 1) + "/Value");                      //装备基本属性
        }

        //镶嵌附加属性
        m_lblEquipmentInlayAttribute[0] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_1/Lbl_AddAttribute");              //装备镶嵌属性1
        m_lblEquipmentInlayAttribute[1] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_2/Lbl_AddAttribute");              //装备镶嵌属性2
        m_lblEquipmentInlayAttribute[2] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_3/Lbl_AddAttribute");              //装备镶嵌属性3
        m_sprEquipmentInlayAttribute[0] = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_1/Spr_JewelIcon");                  //装备镶嵌属性1icon
        m_sprEquipmentInlayAttribute[1] = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_2/Spr_JewelIcon");                  //装备镶嵌属性2icon
        m_sprEquipmentInlayAttribute[2] = UIHelper.GetChild<UISprite>(m_objEquipmentAttribute,
            "Scroll View/Grid/InlayJewel_3/Spr_JewelIcon");                  //装备镶嵌属性3icon

        //洗练属性
        m_objTitlePolish = UIHelper.GetChild(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_Polish");                      //洗练属性
        // Loops over the array length (five), so the number of Lbl_Polish_N nodes in the prefab
        // must match the array size.
        for (int i = 0; i < m_lblEquipmentPolishAttribute.Length; ++i)
        {
            m_lblEquipmentPolishAttribute[i] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Polish_" + (i + 1) + "/Label");    //装备洗练属性
            m_lblEquipmentPolishStar[i] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Polish_" + (i + 1) + "/Star");    //装备洗练属性
        }

        m_objTitleFateAttr = UIHelper.GetChild(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_FateAttr");                      //宿命属性
        m_lblFateAttrOwner = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_FateAttr/Lbl_Owner");                      //宿命属性
        m_lblFateAttr[0] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Fate_1/Label");                      //宿命属性
        m_lblFateAttr[1] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Fate_2/Label");                      //宿命属性
        m_lblFateAttr[2] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Fate_3/Label");                      //宿命属性

        m_objTitleFateSkill = UIHelper.GetChild(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_FateSkill");                      //宿命技能
        m_lblFateSkillOwner = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_FateSkill/Lbl_Owner");
        m_lblFateSkill[0] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_FateSkill_1/Label");                      //宿命技能
        m_lblFateSkill[1] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_FateSkill_2/Label");                      //宿命技能
        m_lblFateSkill[2] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_FateSkill_3/Label");                      //宿命技能

        m_objTitleRefine = UIHelper.GetChild(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_Refine");                      //精炼属性

        m_lblRefineOwner = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Title_Refine/Lbl_Owner");                      //精炼属性
        for (int i = 0; i < m_lblEquipmentRefineAttribute.Length; ++i)
        {
            m_lblEquipmentRefineAttribute[i] = UIHelper.GetChild<UILabel>(m_objEquipmentAttribute,
                "Scroll View/Grid/Lbl_Refine_" + (i + 1) + "/Label");    //装备精炼属性
        }
        
        //按钮部分
        m_btnEquipmentChange = UIHelper.GetChild<UIButton>(m_objEquipmentAttribute,
                "Wgt_HeroInfoMenu/Btn_EquipmentChange");                        //武将装备按钮
        // EventDelegate.Add appends, so building a second widget on the same transform would
        // register the handlers twice.
        EventDelegate.Add(m_btnEquipmentChange.onClick, OnClickEquipmentChange);
        m_btnEquipmentStrengthen = UIHelper.GetChild<UIButton>(m_objEquipmentAttribute,
                "Wgt_HeroInfoMenu/Btn_EquipmentStrengthen");                    //武将强化按钮
        EventDelegate.Add(m_btnEquipmentStrengthen.onClick, OnClickEquipmentStrengthen);
        m_btnEquipmentUnload = UIHelper.GetChild<UIButton>(m_objEquipmentAttribute,
        "Wgt_HeroInfoMenu/Btn_EquipmentUnload");                        //武将卸装
        EventDelegate.Add(m_btnEquipmentUnload.onClick, OnClickEquipmentUnload);

        //箭头
        m_sprArrow_Intensify = UIHelper.GetChild(m_objEquipmentAttribute, "Wgt_HeroInfoMenu/Btn_EquipmentStrengthen/Arrow");
        m_sprArrow_Change = UIHelper.GetChild(m_objEquipmentAttribute, "Wgt_HeroInfoMenu/Btn_EquipmentChange/Arrow");


        // The rest position is whatever local position the panel has when the widget is built.
        // Example: an origin of (100, 20, 5) gives a shown position of (-268, 20, 0), with z
        // forced to 0.
        m_pos_Origin = m_objEquipmentAttribute.transform.localPosition;
        m_pos_Change = new Vector3(m_pos_Origin.x - 368, m_pos_Origin.y, 0);
    }

    /// <summary>
    /// Re-runs InitData on the equipment already shown, for example after it changes; an earlier
    /// ShowView or InitData must have set m_curEquip.
    /// </summary>
    public void EquipUpdate()
    {
        InitData(m_curEquip);
    }

    public void ShowView(Equip _specEquip, int index)
    {
        if (!_isShow)
        {
            // The panel is activated before the scroll view reset and the data fill, so both work
            // on active widgets.
            ShowWgt();
            m_ScrollView.ResetPosition();
            InitData(_specEquip);
            // The slot index is stored after the data fill and is used by the next change-button
            // click.
            m_index = index;
            m_objEquipmentAttribute.gameObject.SetActive(true);
            TweenShow();
            _isShow = true;
        }
    }

    public void HideView()
    {
        if (_isShow)
        {
            // Lets HeroInfo show its arrows again. The flag is cleared before the reverse tween
            // starts, so a ShowView during the fade-out can start a new show.
            m_HeroInfo.ShowArrow();
            _isShow = false;
            TweenHide();
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshView()
    {
        // Closes the panel at once with no animation and without calling HeroInfo.ShowArrow; both
        // tweens are rewound so the next TweenShow starts from the rest position and alpha 0.
        if (_isShow)
        {
            _isShow = false;
            m_TweenPosition.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();
            HideWgt();
        }
    }
    private void TweenShow()
    {
        // From, to and duration are set on every show, so the reverse play in TweenHide returns
        // along the same path over the same 0.5 seconds.
        m_TweenPosition.from = m_pos_Origin;
        m_TweenPosition.to = m_pos_Change;
        m_TweenPosition.duration = 0.5f;

        m_TweenAlpha.from = 0f;
        m_TweenAlpha.to = 1.0f;
        m_TweenAlpha.duration = 0.5f;

        // SetOnFinished replaces the finish callback. The show and hide paths each install their
        // own callback, so a finished show never runs the hide callback.
        m_TweenPosition.SetOnFinished(ShowWgt);
        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    private void TweenHide()
    {
        // After the reverse slide and fade end, HideWgt deactivates the panel; without this
        // callback it would stay active with alpha 0.
        m_TweenPosition.SetOnFinished(HideWgt);
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void HideWgt()
    {
        m_objEquipmentAttribute.SetActive(false);
    }

    private void ShowWgt()
    {
        m_objEquipmentAttribute.SetActive(true);
    }

    /// <summary>
    /// 武将属性介绍关闭武将操作按键
    /// </summary>
    public void DiableOperate()
    {
        // Only the change and strengthen buttons are hidden; the unload button stays visible.
        m_btnEquipmentChange.gameObject.SetActive(false);
        m_btnEquipmentStrengthen.gameObject.SetActive(false);
    }

    /// <summary>
    ///开启武将操作按键
    /// </summary>
    public void EnableOperate()
    {
        m_btnEquipmentChange.gameObject.SetActive(true);
        m_btnEquipmentStrengthen.gameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the equipment and redraws every section; InitData is public and can be called without
    /// ShowView to refresh the contents in place.
    /// </summary>
    public void InitData(Equip equip)
    {
        m_curEquip = equip;

        UpdateEquipDis(equip);
        UpdateReqvArmyAttr(equip);
        UpdateBasicAttr(equip);
        UpdateInlayAttr(equip);
        UpdatePolishAttr(equip);
        UpdateFateAttr(equip);
        UpdateFateSkill(equip);
        UpdateRefineAttr(equip);

        // Runs after all sections so the grid lays out only the rows left active.
        m_richGrid.Reposition();

        //设置箭头播放动画
        m_animation = m_sprArrow_Intensify.GetComponent<Animation>();
        // The strengthen arrow shows only while the strengthen level is below the player level and
        // the EquipStrength function is open. Example: IntenLv 12 with player level 30 shows it,
        // and IntenLv 30 hides it.
        if (equip.IntenLv < GamePlayer.Instance.Lv && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
        {
            m_sprArrow_Intensify.SetActive(true);
            m_animation.Play();
        }
        else
        {
            m_sprArrow_Intensify.SetActive(false);
            m_animation.Stop();
        }

        // The change arrow is always hidden and stopped here, whatever the equipment.
        var changeArrowAnim = m_sprArrow_Change.GetComponent<Animation>();
        m_sprArrow_Change.SetActive(false);
        changeArrowAnim.Stop();
    }

    /// <summary>
    /// 更新装备展示
    /// </summary>
    private void UpdateEquipDis(Equip equip)
    {
        UIHelper.SetEquipIcon(m_sprEquipmentImage, equip.BaseData.m_resCode);
        // A color of 0 or less hides the background sprite; any other value tints it with the
        // quality color.
        if (equip.BaseData.m_color > 0)
        {
            m_sprBg.gameObject.SetActive(true);
            m_sprBg.color = UIHelper.GetQualityColor(equip.BaseData.m_color);
        }
        else
            m_sprBg.gameObject.SetActive(false);
        // A non-zero fate hero id marks the item as tied to a hero, and the same test drives the
        // fate and refine sections below.
        m_objFateTip.SetActive(equip.BaseData.m_fateHeroId != 0);

        //设置装备名字含强化等级
        UIHelper.GetEquipPrefixName(m_lblEquipmentName, equip);
        // Example: IntenLv 5 shows "+5", and 0 shows nothing.
        if (equip.IntenLv == 0)
            m_lblEquipmentIntenLv.text = string.Empty;
        else
            m_lblEquipmentIntenLv.text = string.Format("+{0}", equip.IntenLv);

        // The required level text is still written when the row is hidden. Example: m_reqLv 30
        // gives "30" followed by the localized Rank text.
        m_lblEquipmentLevel.gameObject.SetActive(equip.BaseData.m_reqLv > 0);
        //装备等级需求
        m_lblEquipmentLevel.text = string.Format("{0}{1}", equip.BaseData.m_reqLv,
                                        DataManager.Instance.LanguageContainer.GetText("Rank"));
        //装备品阶颜色
        m_sprEquipmentColor.spriteName = UIHelper.GetQualityIcon(m_curEquip.BaseData.m_color);
        //装备特效
        UIHelper.SetItemEffect(m_sprEquipmentEffect, m_curEquip.BaseData.m_color);

        //装备战力
        m_lblEquipmentCombatAttribute.text = DataManager.Instance.LanguageContainer.GetText("FightValue") + "：" + equip.FightValue.ToString();
    }

    /// <summary>
    /// 职业+阵营需求
    /// </summary>
    /// <param name="equip"></param>
    private void UpdateReqvArmyAttr(Equip equip)
    {
        // The requirement row is hidden when any entry in m_reqArmy is 0. Example: {1, 0} hides it
        // and {2, 3} shows it; a null array counts as no zero and shows the row.
        bool isZeroArmyReq = false;
        if (equip.BaseData.m_reqArmy != null)
        {
            for (int i = 0; i < equip.BaseData.m_reqArmy.Length; i++)
            {
                if (equip.BaseData.m_reqArmy[i] == 0)
                    isZeroArmyReq = true;
            }
        }
        //是否是非全阵营不可使用，不显示“职业+阵营需求”字段，否则显示
        if (!isZeroArmyReq)
        {
            m_objReqArmyTitle.SetActive(true);
            m_lblReqvArmy.transform.parent.gameObject.SetActive(true);
            // The whole array, possibly null, goes to UIHelper.GetEquipReqvArmy to build the text.
            m_lblReqvArmy.text = UIHelper.GetEquipReqvArmy(equip.BaseData.m_reqArmy);
        }
        else
        {
            m_objReqArmyTitle.SetActive(false);
            m_lblReqvArmy.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 装备基本属性
    /// </summary>
    /// <param name="equip"></param>
    private void UpdateBasicAttr(Equip equip)
    {
        int curIndex = 0;
        // Rows are right-aligned. Example: two attributes give index 1, so rows 1 and 2 take
        // entries 0 and 1 and row 0 is hidden.
        int index = m_lblEquipmentBasicAttribute.Length - equip.CurAttrList.Count;

        // curIndex walks the list from its start while i walks the rows from index, so the last
        // list entry always lands in row 2.
        for (int i = index; i < 3; i++)
        {
            m_lblEquipmentBasicAttribute[i].transform.parent.gameObject.SetActive(true);
            m_lblEquipmentBasicAttributeTitle[i].text = UIHelper.GetReplaceText(equip.CurAttrList[curIndex].m_AttrName) + "：";
            // The attribute value is converted through UIHelper.GetAttrTypeValue and then
            // truncated to an int before display.
            m_lblEquipmentBasicAttribute[i].text = ((int)UIHelper.GetAttrTypeValue(equip.CurAttrList[curIndex].m_AttrName,
                equip.CurAttrList[curIndex].m_AttrValue)).ToString();
            curIndex++;
        }
        // Unused leading rows are hidden and their value text cleared; their titles keep the
        // previous text.
        for (int i = 0; i < index; i++)
        {
            m_lblEquipmentBasicAttribute[i].transform.parent.gameObject.SetActive(false);
            m_lblEquipmentBasicAttribute[i].text = string.Empty;
        }
    }

    /// <summary>
    /// 装备镶嵌属性
    /// </summary>
    /// <param name="equip"></param>
    private void UpdateInlayAttr(Equip equip)
    {
        // Counts slots that have a gem, so an item with no gems can fall back to a single message
        // row.
        int inlayCount = 0;
        for (int i = 0; i < 3; i++)
        {
            bool bIsInlay = false;
            // Every gem is checked against every slot; a gem whose m_GemPos is outside 1 to 3 is
            // never shown.
            foreach (var item in equip.GemList)
            {
                if (i + 1 == item.Value.m_GemPos)
                {
                    bIsInlay = true;
                    var data = DataManager.Instance.ItemDescContainer.GetItemData(item.Value.m_TempId);
                    //已镶嵌
                    m_sprEquipmentInlayAttribute[i].gameObject.SetActive(true);
                    m_sprEquipmentInlayAttribute[i].transform.parent.gameObject.SetActive(true);
                    //已镶嵌
                    UIHelper.SetItemIcon(m_sprEquipmentInlayAttribute[i], data.m_resCode);
                    ++inlayCount;

                    //装备镶嵌属性字段大小
                    int attrValue = XmlHelper.GetIntValue(data.m_attrValue, 1);
                    // The number is read with XmlHelper.GetIntValue at index 1 of the gem item's
                    // m_attrValue, and the name comes from the gem's m_subType.
                    m_lblEquipmentInlayAttribute[i].text =
                        string.Format("{0}+{1}", UIHelper.GetGemAttrName(data.m_subType), attrValue);
                    m_lblEquipmentInlayAttribute[i].color = Color.green;
                }
            }
            // An empty slot gets the localized Empty text, and both its icon and its row are
            // hidden.
            if (bIsInlay == false)
            {
                //未镶嵌
                m_lblEquipmentInlayAttribute[i].text = DataManager.Instance.LanguageContainer.GetText("Empty");
                m_lblEquipmentInlayAttribute[i].color = Color.green;
                m_sprEquipmentInlayAttribute[i].gameObject.SetActive(false);
                m_sprEquipmentInlayAttribute[i].transform.parent.gameObject.SetActive(false);
            }
        }
        //当一个都没镶嵌时
        if (inlayCount == 0)
        {
            // With no gems, row 0 is turned back on with its icon hidden, so exactly one message
            // line shows.
            m_sprEquipmentInlayAttribute[0].gameObject.SetActive(false);
            m_sprEquipmentInlayAttribute[0].transform.parent.gameObject.SetActive(true);
            // Below the EquipInlay open level, the row shows the required level in gray; otherwise
            // it shows the NotInlay text in ColorDef.Green.
            if (GamePlayer.Instance.Lv < DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
            {
                int nLevel = DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay);
                m_lblEquipmentInlayAttribute[0].text = UIHelper.GetReplaceText("DiscoveryLevelNeed", nLevel);
                m_lblEquipmentInlayAttribute[0].color = Color.gray;
            }
            else
            {
                m_lblEquipmentInlayAttribute[0].text = DataManager.Instance.LanguageContainer.GetText("NotInlay");
                m_lblEquipmentInlayAttribute[0].color = ColorDef.Green;
            }

        }
    }

    /// <summary>
    /// 洗练属性
    /// </summary>
    /// <param name="equip"></param>
    private void UpdatePolishAttr(Equip equip)
    {
        int curIndex = 0;
        // The same bottom-aligned mapping as the basic rows, over five slots. Example: three wash
        // entries give index 2, so rows 2 to 4 use entries 0 to 2.
        int index = m_lblEquipmentPolishAttribute.Length - equip.WashAttrList.Count;

        int shownCount = 0;
        for (int i = index; i < m_lblEquipmentPolishAttribute.Length; i++)
        {
            // Each row reads its own entry; a row whose entry is zero is hidden.
            if (equip.WashAttrList[curIndex].m_AttrValue != 0)
            {
                m_lblEquipmentPolishAttribute[i].transform.parent.gameObject.SetActive(true);
                m_lblEquipmentPolishAttribute[i].text = UIHelper.GetWashAttr(equip.WashAttrList[curIndex].m_AttrName, equip.WashAttrList[curIndex].m_AttrValue);
                m_lblEquipmentPolishAttribute[i].color = UIHelper.GetWashAttrColor(equip.WashAttrList[curIndex].m_Star);
                m_lblEquipmentPolishStar[i].text = string.Format("({0}{1})", equip.WashAttrList[curIndex].m_Star, DataManager.Instance.LanguageContainer.GetText("Star"));
                m_lblEquipmentPolishStar[i].color = UIHelper.GetWashAttrColor(equip.WashAttrList[curIndex].m_Star);
                shownCount++;
            }
            else
                m_lblEquipmentPolishAttribute[i].transform.parent.gameObject.SetActive(false);
            curIndex++;
        }

        // Leading rows with no wash entry are always hidden.
        for (int i = 0; i < index; i++)
        {
            m_lblEquipmentPolishAttribute[i].transform.parent.gameObject.SetActive(false);
        }

        // The wash title shows only if at least one entry had a non-zero value, so a list of all
        // zeros hides the whole section.
        m_objTitlePolish.SetActive(shownCount != 0);
    }

    /// <summary>
    /// 宿命属性
    /// </summary>
    /// <param name="equip"></param>
    private void UpdateFateAttr(Equip equip)
    {
        // Fate rows appear only for items tied to a hero; the owner label names that hero in the
        // hero's quality color.
        if (equip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(equip.BaseData.m_fateHeroId);
            m_lblFateAttrOwner.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            m_lblFateAttrOwner.color = UIHelper.GetQualityColor(hero.m_quality);
            int curIndex = 0;
            foreach (var item in equip.BaseData.m_fateAttr)
            {
                // Entries with key "0" or value 0 are skipped, and the kept entries pack upward
                // from row 0.
                if (item.Key != "0" && item.Value != 0)
                {
                    m_lblFateAttr[curIndex].transform.parent.gameObject.SetActive(true);
                    m_lblFateAttr[curIndex].text = UIHelper.GetIdentifyAttr(item.Key, item.Value);
                    // With a wearer, green means the wearer's TempId matches the fate hero and
                    // gray means it does not; with no wearer the color is not changed here.
                    if (equip.OwnerUid != 0)
                    {
                        Hero owner = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);

                        if (owner.TempId == equip.BaseData.m_fateHeroId)
                            m_lblFateAttr[curIndex].color = Color.green;
                        else
                            m_lblFateAttr[curIndex].color = Color.gray;
                    }
                    curIndex++;
                }
            }

            // Rows after the last filled one are hidden, and the title shows only if at least one
            // entry was kept.
            for (int i = curIndex; i < 3; i++)
            {
                m_lblFateAttr[i].transform.parent.gameObject.SetActive(false);
            }
            m_objTitleFateAttr.gameObject.SetActive(curIndex > 0);
        }
        else
        {
            // Items not tied to a hero hide the title and all three fate rows.
            m_objTitleFateAttr.gameObject.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                m_lblFateAttr[i].transform.parent.gameObject.SetActive(false);
            }
        }

    }

    private void UpdateFateSkill(Equip equip)
    {
        // Mirrors UpdateFateAttr, but each dictionary entry is looked up as a skill; entries with
        // no skill data are skipped, and kept skills pack from row 0.
        if (equip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(equip.BaseData.m_fateHeroId);
            m_lblFateSkillOwner.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            m_lblFateSkillOwner.color = UIHelper.GetQualityColor(hero.m_quality);
            int curIndex = 0;
            foreach (var item in equip.BaseData.m_fateSkill)
            {
                var skillDesc = DataManager.Instance.SkillDescContainer.GetData(item.Key, item.Value);
                if (skillDesc != null)
                {
                    m_lblFateSkill[curIndex].transform.parent.gameObject.SetActive(true);
                    // Each row reads skill name, a full-width colon, then the skill description.
                    string content = string.Format("{0}：{1}", skillDesc.m_strName, skillDesc.m_strDesc);
                    m_lblFateSkill[curIndex].text = content;
                    if (equip.OwnerUid != 0)
                    {
                        Hero owner = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);

                        if (owner.TempId == equip.BaseData.m_fateHeroId)
                            m_lblFateSkill[curIndex].color = Color.green;
                        else
                            m_lblFateSkill[curIndex].color = Color.gray;
                    }
                    curIndex++;
                }
            }

            // Leftover rows are hidden, and the title is shown only when at least one skill was
            // found.
            for (int i = curIndex; i < 3; i++)
            {
                m_lblFateSkill[i].transform.parent.gameObject.SetActive(false);
            }
            m_objTitleFateSkill.gameObject.SetActive(curIndex > 0);
        }
        else
        {
            m_objTitleFateSkill.gameObject.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                m_lblFateSkill[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 精炼属性
    /// </summary>
    /// <param name="equip"></param>
    private void UpdateRefineAttr(Equip equip)
    {
        // The owner label is cleared for items not tied to a hero, but the refine rows below are
        // still drawn from the equipment's refine data.
        if (equip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(equip.BaseData.m_fateHeroId);
            m_lblRefineOwner.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            m_lblRefineOwner.color = UIHelper.GetQualityColor(hero.m_quality);
        }
        else
            m_lblRefineOwner.text = string.Empty;

        // Refine entries come from the equipment table by template id, not from the owned
        // instance.
        string[] refine = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(equip.TempId);

        // Counts as the fate master when the item has no wearer, or when the wearer's TempId
        // equals the fate hero id.
        bool isFateMaster = false;
        if (equip.OwnerUid != 0)
        {
            Hero owner = GamePlayer.Instance.GetHeroManager().GetHero(equip.OwnerUid);
            if (owner.TempId == equip.BaseData.m_fateHeroId)
                isFateMaster = true;
        }
        else
            isFateMaster = true;

        // Example: four entries and RefineStar 2 with the fate master wearing the item turn rows 0
        // and 1 green, rows 2 and 3 gray, and hide row 4.
        if (refine != null)
        {
            for (int i = 0; i < refine.Length; ++i)
            {
                // Each entry is split with XmlHelper into an attribute name at index 0 and a float
                // value at index 1, and the 1-based row number is passed as lockNum.
                string attr = XmlHelper.GetStrValue(refine[i], 0);
                float attrValue = XmlHelper.GetFloatValue(refine[i], 1);
                int lockNum = (i + 1);

                m_lblEquipmentRefineAttribute[i].transform.parent.gameObject.SetActive(true);
                m_lblEquipmentRefineAttribute[i].text = UIHelper.GetRefineAttr(lockNum, attr, attrValue);

                if (i < m_curEquip.RefineStar && isFateMaster)
                    m_lblEquipmentRefineAttribute[i].color = Color.green;
                else
                    m_lblEquipmentRefineAttribute[i].color = Color.gray;
            }

            // Rows beyond the table's entry count are hidden, and the title shows only for a
            // non-empty array.
            for (int i = refine.Length; i < 5; ++i)
            {
                m_lblEquipmentRefineAttribute[i].transform.parent.gameObject.SetActive(false);
            }

            m_objTitleRefine.gameObject.SetActive(refine.Length > 0);
        }
        else
        {
            // With no refine data, the title and all five rows are hidden.
            m_objTitleRefine.gameObject.SetActive(false);

            for (int i = 0; i < 5; ++i)
            {
                m_lblEquipmentRefineAttribute[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }
    #endregion

}
