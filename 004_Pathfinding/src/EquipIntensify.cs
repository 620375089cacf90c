/*
 * Drives the equipment enhancement screen. It shows one piece of equipment's attribute summary on
 * the left, and four tabbed sub-panels (level-up, inlay, rerolling and refining) that are each
 * built around their own widget object. A piece arrives through the EquipIntensify_Req logic
 * event. That event stores it in m_curEquip, decides which tabs may appear and calls
 * EquipDataUpdate. EquipDataUpdate redraws the summary rows and pushes the same piece into every
 * sub-panel. Later list, item, attribute and relogin events redraw or re-fetch that same piece.
 * The attribute panel slides and fades between two stored positions, and _ifAttrShow records which
 * state it is in.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A view whose widgets are looked up once in Init. After that, only event handlers and toggle
/// callbacks change its state.
/// </summary>
public class EquipIntensify : IView
{
    #region Data

    /// <summary>
    /// Four rows of current attributes. The title and value arrays share one index, so index i
    /// always refers to row Lbl_CurAttr_(i+1).
    /// </summary>
    private UILabel[] m_lblEquipCurAttributeTitle = new UILabel[4];
    private UILabel[] m_lblEquipCurAttribute = new UILabel[4];
    /// <summary>
    /// Three gem slots. The slot at index i shows the gem whose m_GemPos equals i + 1.
    /// </summary>
    private UISprite[] m_sprEquipCurInlayRank = new UISprite[3];
    private UISprite[] m_sprEquipCurInlay = new UISprite[3];
    private UILabel[] m_lblEquipCurInlay = new UILabel[3];
    /// <summary>
    /// Five rerolled-attribute rows, paired by index with m_lblEquipPolishStar.
    /// </summary>
    private UILabel[] m_lblEquipPolishAttr = new UILabel[5];
    private UILabel[] m_lblEquipPolishStar = new UILabel[5];
    /// <summary>
    /// Three rows each for fate attributes and fate skills. Their loops hard-code 3 to match these
    /// sizes.
    /// </summary>
    private UILabel[] m_lblFateAttr = new UILabel[3];
    private UILabel[] m_lblFateSkill = new UILabel[3];
    /// <summary>
    /// Five refine rows. Row i describes the refine star i + 1.
    /// </summary>
    private UILabel[] m_lblRefine = new UILabel[5];
    #endregion

    #region UI变量
    GameObject m_objParent;
    GameObject m_objChangeView;
    GameObject m_objEquipIntesify;
    UIButton m_btnExit;
    UIButton m_btnReset;
    UIButton m_btnBg;
    UIScrollView m_scrollView_Attr;

    GameObject m_wgtEquipAttribute;
    GameObject m_wgtInlaySelect;
    UISprite m_sprEquipPortrait;
    UISprite m_sprEquipRank;
    UISprite m_sprEquipEffect;
    UISprite m_sprEquipMili;
    UILabel m_lblEquipName;
    UILabel m_lblEquipIntenLv;
    UILabel m_lblEquipLevel;
    UILabel m_lblEquipReqvArmy;
    UILabel m_lblEquipFightValue;
    UIRichGrid m_richGridBasic;
    GameObject m_objTitleBasic;
    GameObject m_objTitleInlay;
    GameObject m_objTitlePolish;
    GameObject m_objTitleFateAttr;
    UILabel m_lblFateAttrOwner;
    GameObject m_objTitleFateSkill;
    UILabel m_lblFateSkillOwner;
    GameObject m_objTitleRefine;
    UILabel m_lblRefineOwner;


    UIGrid m_GridTab;
    UIToggle m_togIntensify;
    UIToggle m_togInlay;
    UIToggle m_togPolish;
    UIToggle m_togRefine;

    GameObject m_objEquipLevelUp;
    /// <summary>
    /// The sub-panel wrappers are public, and each one receives this view in its constructor.
    /// </summary>
    public WgtEquipLevelUp m_EquipLevelUp;
    GameObject m_wgtEquipInlay;
    public WgtEquipInlay m_EquipInlay;
    GameObject m_wgtEquipPolish;
    public WgtEquipPolish m_EquipPolish;
    GameObject m_wgtEquipRefine;
    public WgtEquipRefine m_EquipRefine;

    /// <summary>
    /// The piece currently on screen. Every update method reads this field, so it must be set
    /// before any of them run.
    /// </summary>
    public Equip m_curEquip;
    /// <summary>
    /// Kept separately so that Game_ReLogin can fetch the piece again from the equipment manager by
    /// id.
    /// </summary>
    long m_curEquipUid;

    TweenPosition m_TweenPosition;
    TweenAlpha m_TweenAlpha;
    public EquipmentInaly m_EquipmentInlay;
    GameObject m_objRefineSelect;
    public EquipIntenfy_RefineSelect m_RefineSelect;
    #endregion

    #region 自定义变量
    /// <summary>
    /// When false, the next active toggle change makes no click sound. OnTog sets it back to true
    /// on every activation, so only one change is muted.
    /// </summary>
    private bool m_bPlayTogSound = true;

    /// <summary>
    /// The resting position of the attribute panel, captured in WidgetInit before any tween moves
    /// it.
    /// </summary>
    Vector3 m_Pos_Origin;
    /// <summary>
    /// The hidden position, 377 units left of the origin on x. For an origin x of 100 this gives
    /// -277, with y kept and z set to 0.
    /// </summary>
    Vector3 m_Pos_Change;
    /// <summary>
    /// Starts true because the panel begins at its origin. HideAttrWgt and ShowAttrWgt flip it and
    /// skip the tween when it already matches.
    /// </summary>
    bool _ifAttrShow = true;
    /// <summary>
    /// The tab last opened: 1 for level-up, 3 for inlay, 4 for rerolling and 5 for refining. It is
    /// 0 before any tab is opened and -1 after closing. InitView picks a default tab only when it
    /// is 0 or below.
    /// </summary>
    private int m_nCurShowIndex;
    #endregion

    #region 继承接口

    public EquipIntensify()
    {

    }

    /// <summary>
    /// Runs once. Widgets must be found before the tween components are attached, because
    /// AddTweenComponent reads m_wgtEquipAttribute.
    /// </summary>
    protected override void Init()
    {
        NeedUpdate = true;
        m_objEquipIntesify = m_UIGameObj.gameObject;
        // Registered here and never removed in OnHide, so a request for a new piece is received
        // even while the view is hidden. The other four events are only listened to while the view
        // is shown.
        AddLogicEventListener(LogicEventType.EquipIntensify_Req);

        WidgetInit();
        AddTweenComponent();

    }

    /// <summary>
    /// Escape follows the same path as the exit button, which resets the tab memory, and then
    /// reports that the view hides.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnCancelClick();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        // Tabs are shown or hidden according to which functions are open (the rerolling tab also
        // by the held equipment's colour), then the grid is repositioned so that hidden tabs
        // leave no gaps.
        m_togInlay.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay));
        // The level-up tab depends only on the strength function being open. Unlike rerolling and
        // refining, it does not depend on the equipment.
        m_togIntensify.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength));
        m_togPolish.gameObject.SetActive((m_curEquip == null || m_curEquip.BaseData.m_color != (int)EquipColor.White) && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipPolish));
        // Reposition runs after every SetActive call, so the grid lays out only the tabs that are
        // active.
        m_GridTab.Reposition();
        AddLogicEventListener(LogicEventType.EquipList_Update);
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.Equip_Attr_Change);
        AddLogicEventListener(LogicEventType.Game_ReLogin);

        // InitView runs after the listeners are added, so events raised by its toggle changes find
        // the view already listening.
        InitView();
    }

    /// <summary>
    /// Each sub-panel is told to stop its running effects, and the listeners added in OnShow are
    /// removed.
    /// </summary>
    protected override void OnHide()
    {
        if (m_EquipPolish != null)
        {
            m_EquipPolish.OnHide();
        }
        if (m_EquipInlay != null)
        {
            m_EquipInlay.HideEffect();
        }
        if (m_EquipLevelUp != null)
        {
            m_EquipLevelUp.HideLevelEffect();
        }
        RemoveLogicEventListener(LogicEventType.EquipList_Update);
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.Equip_Attr_Change);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
    }


    /// <summary>
    /// Dispatches on the event type. Each branch keeps m_curEquip and the widgets in step for one
    /// kind of change.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.EquipList_Update)
        {
            // After a change to the equipment list, the gem picker and refine picker are closed
            // and the whole screen is redrawn from m_curEquip.
            if (m_EquipmentInlay != null)
            {
                m_EquipmentInlay.HideView();
            }
            m_EquipRefine.HideRefineSelect();
            UpdateData();

        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            if(m_EquipmentInlay != null)
            {
                // A change to the item list affects only which gems can be picked, so only the
                // jewel list is rebuilt.
                m_EquipmentInlay.JewelListInit(m_curEquip);
            }
        }
        else if (package.EventType == LogicEventType.EquipIntensify_Req)
        {
            m_curEquip = package.EventObject[0] as Equip;
            m_curEquipUid = m_curEquip.Uid;
            // The rerolling tab is shown only for non-white equipment whose function is open. This
            // overrides the visibility that OnShow set from the previously held equipment.
            m_togPolish.gameObject.SetActive(m_curEquip.BaseData.m_color != (int)EquipColor.White && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipPolish));
            // Refining is shown only when the refine table has an entry for this piece's TempId
            // and the refine function is open.
            m_togRefine.gameObject.SetActive(DataManager.Instance.RefineDescContainer.IsExist(m_curEquip.TempId) && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Refine));
            // The refine toggle is drawn white when the refine feature is on and black otherwise.
            // OnTog checks the same switch again before it opens that panel.
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_EquipRefine))
            {
                UIHelper.SetToggleColor(m_togRefine, Color.white);
            }
            else
            {
                UIHelper.SetToggleColor(m_togRefine, Color.black);
            }
            EquipDataUpdate();
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)
        {
            // The piece is looked up by the saved Uid, so the screen keeps showing the same item
            // after a relogin.
            m_curEquip = GamePlayer.Instance.GetEquipManager().GetEquip(m_curEquipUid);
            EquipDataUpdate();
        }
        else if (package.EventType == LogicEventType.Equip_Attr_Change)
        {
            // The event carries the old values as a float array and the new values as a dictionary
            // keyed by AttrType.
            float[] PreData = package.EventObject[0] as float[];
            Dictionary<AttrType, float> data = (Dictionary<AttrType, float>)package.EventObject[1];

            float[] CurData = new float[data.Count];

            foreach (KeyValuePair<AttrType, float> kvp in data)
            {
                // Each new value lands at the index given by its AttrType's integer value, so the
                // two arrays line up by attribute type.
                CurData[(int)kvp.Key] = kvp.Value;
            }
            // Only gem removal is reported through UIHelper. The branches below handle the other
            // operations, depending on which panel is open.
            switch (GamePlayer.Instance.GetEquipManager().m_curOpIndex)
            {
                case EquipOpType.GemRemove:
                    {
                        UIHelper.ShowEquipAttrChange(PreData, CurData);
                    }
                    break;
            }
            // Only the first active panel in the order level-up, inlay, refine gets a pop-up. When
            // rerolling is open, nothing is popped here.
            if (m_objEquipLevelUp.activeSelf && m_EquipLevelUp != null)
            {
                m_EquipLevelUp.ShowLevelUpEffect();
                // Level-up passes 2f - 0.4f, which is 1.6, as the float argument, and plays the
                // level effect first.
                RichPopManager.Instance.PopEquipAttrChange(m_curEquip, PreData, CurData, 2f - 0.4f);
            }
            else if (m_wgtEquipInlay.activeSelf && m_EquipInlay != null)
            {

                // On the inlay panel only an inlay or gem upgrade gives a pop-up. The float
                // argument is 1.5 when a slot effect index is set, and 0 otherwise.
                if ((GamePlayer.Instance.GetEquipManager().m_curOpIndex == EquipOpType.Inlay)
                    || (GamePlayer.Instance.GetEquipManager().m_curOpIndex == EquipOpType.GemUpgrade))
                {
                    if (m_EquipInlay.m_curEffectIndex >= 0)
                    {
                        m_EquipInlay.ShowEffect();
                        RichPopManager.Instance.PopEquipAttrChange(m_curEquip, PreData, CurData, 1.5f);
                    }
                    else
                    {
                        RichPopManager.Instance.PopEquipAttrChange(m_curEquip, PreData, CurData, 0);
                    }
                }
            }
            else if (m_wgtEquipRefine.activeSelf && m_EquipRefine != null)
            {
                // Refining pops with a float argument of 0.2 and plays no effect.
                RichPopManager.Instance.PopEquipAttrChange(m_curEquip, PreData, CurData, 0.2f);
            }

        }
    }




    #endregion

    #region U I
    /// <summary>
    /// Looks up every widget by its path under the root object and wires up the click handlers.
    /// Clicking a title or row in the attribute list opens the matching tab.
    /// </summary>
    private void WidgetInit()
    {
        m_scrollView_Attr = UIHelper.GetChild<UIScrollView>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View");
        m_btnExit = UIHelper.GetChild<UIButton>(m_objEquipIntesify, "Wgt_EquipIntensify/Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnCancelClick);
        m_btnReset = UIHelper.GetChild<UIButton>(m_objEquipIntesify, "Wgt_EquipIntensify/Container");
        m_btnBg = UIHelper.GetChild<UIButton>(m_objEquipIntesify, "Background");
        EventDelegate.Add(m_btnReset.onClick, OnBtnRestClick);
        // The Container button and the background both run OnBtnRestClick. Clicking outside a
        // picker therefore closes it and brings the attribute panel back.
        EventDelegate.Add(m_btnBg.onClick, OnBtnRestClick);

        m_GridTab = GetChild<UIGrid>("Wgt_EquipIntensify/TogList");
        m_togIntensify = GetChild<UIToggle>("Wgt_EquipIntensify/TogList/ToggleIntensify");
        EventDelegate.Add(m_togIntensify.onChange, OnTog);

        m_togInlay = GetChild<UIToggle>("Wgt_EquipIntensify/TogList/ToggleInlay");
        EventDelegate.Add(m_togInlay.onChange, OnTog);
        m_togPolish = GetChild<UIToggle>("Wgt_EquipIntensify/TogList/TogglePolish");
        EventDelegate.Add(m_togPolish.onChange, OnTog);

        m_togRefine = GetChild<UIToggle>("Wgt_EquipIntensify/TogList/ToggleRefine");
        EventDelegate.Add(m_togRefine.onChange, OnTog);

        m_wgtEquipAttribute = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute");
        m_wgtInlaySelect = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_InlaySelect");
        m_sprEquipPortrait = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment");
        m_sprEquipRank = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment/Spr_EquipmentRank");
        m_sprEquipEffect = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment/sprEffect");
        m_sprEquipMili = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Equipment_Image/Spr_Equipment/Spr_EquipmentMili");
		// The Mili sprite is hidden here, and no other method in this class turns it back on.
		m_sprEquipMili.gameObject.SetActive(false);
        m_lblEquipName = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Lbl_Equipment_Name");
        m_lblEquipIntenLv = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Lbl_Equipment_IntenLv");
        m_lblEquipLevel = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Lbl_Equipment_Level");
        m_lblEquipReqvArmy = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Lbl_ReqvArmy");
        m_lblEquipFightValue = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Wgt_EquipmentBasiclAttribute/Lbl_Equipment_FightValue");

        m_richGridBasic = UIHelper.GetChild<UIRichGrid>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid");
        m_objTitleBasic = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_Basic");
        UIEventListener.Get(m_objTitleBasic).onClick = OnShowBasicWidet;
        // The row count comes from the array length, so every row gets labels and a click handler
        // that opens the level-up tab.
        for (int i = 0; i < m_lblEquipCurAttribute.Length; i++)
        {
            m_lblEquipCurAttributeTitle[i] = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_CurAttr_" + (i + 1) + "/Attr");
            m_lblEquipCurAttribute[i] = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_CurAttr_" + (i + 1) + "/Value");
            GameObject objCurAttr = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_CurAttr_" + (i + 1).ToString());
            UIEventListener.Get(objCurAttr).onClick = OnShowBasicWidet;
        }

        m_objTitleInlay = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Tilte_Inlay");
        UIEventListener.Get(m_objTitleInlay).onClick = OnShowInlayWgt;
        for (int i = 0; i < m_sprEquipCurInlay.Length; i++)
        {
            m_sprEquipCurInlayRank[i] = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/InlayJewel_" + (i + 1) + "/Spr_Bg");
            m_sprEquipCurInlay[i] = UIHelper.GetChild<UISprite>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/InlayJewel_" + (i + 1) + "/Spr_JewelIcon");
            m_lblEquipCurInlay[i] = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/InlayJewel_" + (i + 1) + "/Lbl_AddAttribute");

            GameObject objCurInlay = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/InlayJewel_" + (i + 1).ToString());
            UIEventListener.Get(objCurInlay).onClick = OnShowInlayWgt;
        }

        m_objTitlePolish = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_Polish");
        UIEventListener.Get(m_objTitlePolish).onClick = OnShowPolishWgt;
        for (int i = 0; i < m_lblEquipPolishAttr.Length; i++)
        {
            m_lblEquipPolishAttr[i] = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_PolishAttr_" + (i + 1) + "/Attr");
            m_lblEquipPolishStar[i] = UIHelper.GetChild<UILabel>(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_PolishAttr_" + (i + 1) + "/Star");
            GameObject objPolish = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_PolishAttr_" + (i + 1).ToString());
            UIEventListener.Get(objPolish).onClick = OnShowPolishWgt;
        }

        m_objTitleFateAttr = GetChild("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_FateAttr");
        m_lblFateAttrOwner = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_FateAttr/Lbl_Owner");
        // Fate and refine rows get labels but no click handlers.
        for (int i = 0; i < 3; i++)
        {
            m_lblFateAttr[i] = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_Fate_" + (i + 1).ToString() + "/Attr");
        }

        m_objTitleFateSkill = GetChild("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_FateSkill");
        m_lblFateSkillOwner = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_FateSkill/Lbl_Owner");
        for (int i = 0; i < 3; i++)
        {
            m_lblFateSkill[i] = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_FateSkill_" + (i + 1).ToString() + "/Attr");
        }

        m_objTitleRefine = GetChild("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_Refine");
        m_lblRefineOwner = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Title_Refine/Lbl_Owner");
        for (int i = 0; i < 5; i++)
        {
            m_lblRefine[i] = GetChild<UILabel>("Wgt_EquipIntensify/Wgt_EquipmentAttribute/Scroll View/Grid/Lbl_RefineAttr_" + (i + 1).ToString() + "/Attr");
        }


        // Must run before any tween moves the panel, or the stored origin would be a shifted
        // position.
        m_Pos_Origin = m_wgtEquipAttribute.transform.localPosition;
        m_Pos_Change = new Vector3(m_Pos_Origin.x - 377, m_Pos_Origin.y, 0);

        m_objEquipLevelUp = GetChild("Wgt_EquipIntensify/Grid/Wgt_EquipIntensify");
        // The null checks keep an existing wrapper if one is already assigned. The refine picker
        // below is always created anew.
        if (m_EquipLevelUp == null)
        {
            m_EquipLevelUp = new WgtEquipLevelUp(m_objEquipLevelUp, this);
        }

        m_wgtEquipInlay = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Grid/Wgt_EquipInlay");
        if (m_EquipInlay == null)
        {
            m_EquipInlay = new WgtEquipInlay(m_wgtEquipInlay, this);
        }
        if(m_EquipmentInlay == null)
        {
            m_EquipmentInlay = new EquipmentInaly(m_wgtInlaySelect, this);
        }
        m_wgtEquipPolish = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Grid/Wgt_EquipPolish");
        if (m_EquipPolish == null)
        {
            m_EquipPolish = new WgtEquipPolish(m_wgtEquipPolish, this);
        }

        m_wgtEquipRefine = UIHelper.GetChild(m_objEquipIntesify, "Wgt_EquipIntensify/Grid/Wgt_EquipRefine");
        if (m_EquipRefine == null)
        {
            m_EquipRefine = new WgtEquipRefine(m_wgtEquipRefine, this);
        }

        m_objRefineSelect = GetChild("Wgt_EquipIntensify/Wgt_RefineSelect");
        m_RefineSelect = new EquipIntenfy_RefineSelect(m_objRefineSelect, this);
    }

    /// <summary>
    /// Reuses tween components already on the attribute panel, or adds them with an EaseOut curve.
    /// Both are disabled so that nothing plays until TweenAlpha.Begin or TweenPosition.Begin is
    /// called.
    /// </summary>
    private void AddTweenComponent()
    {
        m_TweenAlpha = m_wgtEquipAttribute.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = m_wgtEquipAttribute.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        m_TweenAlpha.enabled = false;

        m_TweenPosition = m_wgtEquipAttribute.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = m_wgtEquipAttribute.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;
    }

    /// <summary>
    /// Puts the screen in its opening state: pickers closed, attribute panel visible and inlay and
    /// reroll displays reset. It then either chooses a default tab or redraws the remembered one.
    /// </summary>
    private void InitView()
    {
        if (m_EquipmentInlay != null)
        {
            m_EquipmentInlay.HideView();
        }
        m_RefineSelect.HideView();
        ShowAttrWgt();
        m_bPlayTogSound = false;
        m_EquipInlay.ResetInlayDisplay();
        m_EquipPolish.ResetPolishDisplay();
        // With no remembered tab, the strength tab is chosen if that function is open, and the
        // inlay tab otherwise. Setting the toggle's value triggers OnTog, which activates the
        // matching panel.
        if (m_nCurShowIndex <= 0)
        {
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
            {
                m_togIntensify.value = true;
            }
            else
            {
                m_togInlay.value = true;
            }
        }
        else
        {
            // When a tab is remembered, its toggle is left as it is and only the data is redrawn.
            EquipDataUpdate();
        }
    }

    /// <summary>
    /// Opens the level-up tab from a click on the basic-attribute area, but only when the strength
    /// function is open.
    /// </summary>
    private void OnShowBasicWidet(GameObject obj)
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
        {
            m_togIntensify.value = true;
        }
    }

    private void OnShowInlayWgt(GameObject obj)
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay))
        {
            m_togInlay.value = true;
        }
    }

    /// <summary>
    /// Unlike the other two handlers, this one does not check whether the function is open before
    /// switching.
    /// </summary>
    private void OnShowPolishWgt(GameObject obj)
    {
        m_togPolish.value = true;
    }

    /// <summary>
    /// Shared by all four toggles. It ignores the "off" half of a switch, plays the click sound
    /// unless muted, shows the one panel named by the toggle and hides the other three.
    /// </summary>
    private void OnTog()
    {
        // NGUI fires onChange for both the toggle turning off and the one turning on. Only the one
        // turning on goes further.
        if (!UIToggle.current.value)
        {
            return;
        }

        if (m_bPlayTogSound)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
        m_bPlayTogSound = true;


        switch (UIToggle.current.name)
        {
            case "ToggleIntensify":
                m_nCurShowIndex = 1;
                m_objEquipLevelUp.SetActive(true);
                m_wgtEquipInlay.SetActive(false);
                m_wgtEquipPolish.SetActive(false);
                m_wgtEquipRefine.SetActive(false);
                break;
            case "ToggleInlay":
                m_nCurShowIndex = 3;
                m_objEquipLevelUp.SetActive(false);
                m_wgtEquipInlay.SetActive(true);
                m_wgtEquipPolish.SetActive(false);
                m_wgtEquipRefine.SetActive(false);
                break;
            case "TogglePolish":
                m_nCurShowIndex = 4;
                m_objEquipLevelUp.SetActive(false);
                m_wgtEquipInlay.SetActive(false);
                m_wgtEquipPolish.SetActive(true);
                m_wgtEquipRefine.SetActive(false);
                // Sends a guide event when the rerolling tab opens.
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickWash");
                break;
            case "ToggleRefine":
                if(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_EquipRefine))
                {
                    m_nCurShowIndex = 5;
                    m_objEquipLevelUp.SetActive(false);
                    m_wgtEquipInlay.SetActive(false);
                    m_wgtEquipPolish.SetActive(false);
                    m_wgtEquipRefine.SetActive(true);
                }
                else
                {
                    // When the refine feature switch is off, the panels and m_nCurShowIndex stay
                    // as they were, and a popup is shown instead.
                    GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
                }
                break;
        }
        // Every tab switch also closes any picker and slides the attribute panel back.
        OnBtnRestClick();
    }

    /// <summary>
    /// Fades the attribute panel to transparent while moving it to m_Pos_Change over 0.5 seconds.
    /// </summary>
    public void HideAttrWgt()
    {
        if (_ifAttrShow)
        {
            TweenAlpha.Begin(m_wgtEquipAttribute, 0.5f, 0f);
            TweenPosition.Begin(m_wgtEquipAttribute, 0.5f, m_Pos_Change);
            _ifAttrShow = false;
        }
    }

    /// <summary>
    /// The reverse of HideAttrWgt. It also resets the scroll view, so the list starts at the top
    /// when it is shown again.
    /// </summary>
    private void ShowAttrWgt()
    {
        if (!_ifAttrShow)
        {
            TweenAlpha.Begin(m_wgtEquipAttribute, 0.5f, 1f);
            TweenPosition.Begin(m_wgtEquipAttribute, 0.5f, m_Pos_Origin);
            _ifAttrShow = true;
            m_scrollView_Attr.ResetPosition();
        }
    }

    /// <summary>
    /// The full refresh used after an equipment list change. It redraws data, restores the
    /// attribute panel and reloads the gem list for the current piece.
    /// </summary>
    private void UpdateData()
    {
        EquipDataUpdate();
        ShowAttrWgt();
        if(m_EquipmentInlay != null)
        {
            m_EquipmentInlay.JewelListInit(m_curEquip);
        }
    }

    /// <summary>
    /// Redraws the summary, refreshes all sub-panels and closes the gem picker. It reads
    /// m_curEquip, which must not be null.
    /// </summary>
    public void EquipDataUpdate()
    {
        UpdateBasicAttr(m_curEquip);


        UpdataIntensiftAttr(m_curEquip);
        if(m_EquipmentInlay != null)
        {
            m_EquipmentInlay.HideView();
        }
    }

    /// <summary>
    /// Fills every section of the attribute list and then repositions the grid once, so sections
    /// hidden along the way collapse.
    /// </summary>
    private void UpdateBasicAttr(Equip _specEquip)
    {
        UpdateEquipDis(_specEquip);
        UpdateEquipBasicAttr(_specEquip);
        UpdateEquipInlayAttr(_specEquip);
        UpdateEquipPolishAttr(_specEquip);
        UpdateEquipFateAttr(_specEquip);
        UpdateEquipFateSkill(_specEquip);
        UpdateRefineData();

        // Reposition comes after all sections have toggled their rows. Running it earlier would
        // leave gaps for rows hidden later.
        m_richGridBasic.Reposition();
        m_scrollView_Attr.ResetPosition();
    }

    /// <summary>
    /// Draws the header: icon, quality frame, effect, name, enhancement level, level requirement,
    /// fight value and class requirement.
    /// </summary>
    private void UpdateEquipDis(Equip _specEquip)
    {
        m_sprEquipPortrait.gameObject.SetActive(true);
        UIHelper.SetEquipIcon(m_sprEquipPortrait, _specEquip.BaseData.m_resCode);
        m_sprEquipRank.spriteName = UIHelper.GetQualityIcon(_specEquip.BaseData.m_color);
        UIHelper.SetItemEffect(m_sprEquipEffect, _specEquip.BaseData.m_color);
        UIHelper.GetEquipPrefixName(m_lblEquipName, _specEquip);
        // An enhancement level of 0 shows nothing. Level 7 shows "+7". The anchors are then
        // updated because the label's width changes.
        if (_specEquip.IntenLv != 0)
        {
            m_lblEquipIntenLv.text = string.Format("+{0}", _specEquip.IntenLv);
        }
        else
        {
            m_lblEquipIntenLv.text = string.Empty;
        }
        m_lblEquipIntenLv.UpdateAnchors();

        // The label is hidden when the required level is 0. Its text is still set; a level of 30
        // gives "30" followed by the Rank text.
        m_lblEquipLevel.gameObject.SetActive(_specEquip.BaseData.m_reqLv > 0);
        m_lblEquipLevel.text = string.Format("{0}{1}", _specEquip.BaseData.m_reqLv, DataManager.Instance.LanguageContainer.GetText("Rank"));

        m_lblEquipFightValue.text = string.Format("{0}：{1}", UIHelper.GetReplaceText("FightValue"), _specEquip.FightValue);

        UpdateReqvArmyAttr(_specEquip);
    }

    /// <summary>
    /// Shows the class requirement only when no entry in m_reqArmy is 0. A single 0 anywhere hides
    /// the label.
    /// </summary>
    private void UpdateReqvArmyAttr(Equip equip)
    {
        bool bFlag = false;
        for (int i = 0; i < equip.BaseData.m_reqArmy.Length; i++)
        {
            if (equip.BaseData.m_reqArmy[i] == 0)
                bFlag = true;
        }
        if (!bFlag)
        {
            m_lblEquipReqvArmy.gameObject.SetActive(true);
            m_lblEquipReqvArmy.text = UIHelper.GetEquipReqvArmy(equip.BaseData.m_reqArmy);
        }
        else
        {
            m_lblEquipReqvArmy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows one row for each entry in CurAttrList, with the value passed through GetAttrTypeValue
    /// and cut to an int. With four rows, the list is expected to hold four entries at most.
    /// </summary>
    private void UpdateEquipBasicAttr(Equip _specEquip)
    {
        int _count = 0;

        int equipcount = _specEquip.CurAttrList.Count;
        for (int i = 0; i < equipcount; i++)
        {
            m_lblEquipCurAttribute[i].transform.parent.gameObject.SetActive(true);
            int value = (int)UIHelper.GetAttrTypeValue(_specEquip.CurAttrList[i].m_AttrName, _specEquip.CurAttrList[i].m_AttrValue);
    
            m_lblEquipCurAttribute[i].text = value.ToString();

            m_lblEquipCurAttributeTitle[i].text = UIHelper.GetReplaceText(_specEquip.CurAttrList[i].m_AttrName) + "：";
            _count++;
        }

        // Rows after the last attribute are cleared and hidden. For example, with two attributes,
        // rows 2 and 3 are emptied.
        for (int i = _count; i < m_lblEquipCurAttribute.Length; i++)
        {
            m_lblEquipCurAttribute[i].text = string.Empty;
            m_lblEquipCurAttributeTitle[i].text = string.Empty;
            m_lblEquipCurAttribute[i].transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For each of the three slots, looks for a gem placed at that position. If one is found, it
    /// shows the gem's icon, frame and bonus. If not, it shows why the slot is locked or that it is
    /// free.
    /// </summary>
    private void UpdateEquipInlayAttr(Equip _specEquip)
    {
        for (int i = 0; i < 3; i++)
        {
            bool bFlag = false;
            foreach (KeyValuePair<int, Equip.GemData> kvp in _specEquip.GemList)
            {
                if (i + 1 == kvp.Value.m_GemPos)
                {
                    bFlag = true;
                    ItemDesc itemData = DataManager.Instance.ItemDescContainer.GetItemData(kvp.Value.m_TempId);
                    if (itemData != null)
                    {
                        m_sprEquipCurInlay[i].gameObject.SetActive(true);
                        UIHelper.SetItemIcon(m_sprEquipCurInlay[i], itemData.m_resCode);
                        // If the icon lookup leaves the sprite invalid, the sprite name "none" is
                        // used instead.
                        if (!m_sprEquipCurInlay[i].isValid)
                        {
                            m_sprEquipCurInlay[i].spriteName = "none";
                        }
                        m_sprEquipCurInlayRank[i].spriteName = UIHelper.GetQualityIcon(itemData.m_color);
                        UISprite spr = UIHelper.GetChild<UISprite>(m_sprEquipCurInlayRank[i].transform.parent.gameObject, "sprEffect");
                        spr.gameObject.SetActive(false);
                        m_lblEquipCurInlay[i].color = UIHelper.GetQualityColor(itemData.m_color);

                        // The gem's m_attrValue holds the attribute key in field 0 and an integer
                        // amount in field 1. The text becomes the translated key, then " + ", then
                        // the amount.
                        int value = int.Parse(XmlHelper.GetStrValue(itemData.m_attrValue, 1));
                        m_lblEquipCurInlay[i].text = (DataManager.Instance.LanguageContainer.GetText(XmlHelper.GetStrValue(itemData.m_attrValue, 0)) + " + " + value);
                    }
                }
            }

            if (!bFlag)
            {
                m_sprEquipCurInlay[i].spriteName = string.Empty;
                m_sprEquipCurInlayRank[i].spriteName = "bg_gezi_01";
                UISprite spr = UIHelper.GetChild<UISprite>(m_sprEquipCurInlay[i].transform.parent.gameObject, "sprEffect");
                spr.gameObject.SetActive(false);
                // Slot 0 is locked by the player's level against the level at which inlay opens.
                // Slots 1 and 2 are locked by the piece's enhancement level against
                // GetEnableInlayLevel for that slot.
                int iEnableLv = GamePlayer.Instance.GetEquipManager().GetEnableInlayLevel(i);
                if (i != 0 && m_curEquip.IntenLv < iEnableLv)
                {
                    m_lblEquipCurInlay[i].text = UIHelper.GetReplaceText("EquipLevelRequire", iEnableLv);
                    m_lblEquipCurInlay[i].color = Color.red;
                }
                else if (i == 0 && GamePlayer.Instance.Lv < DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
                {
                    m_lblEquipCurInlay[i].color = Color.red;
                    int _level = DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay);
                    m_lblEquipCurInlay[i].text = UIHelper.GetReplaceText("DiscoveryLevelNeed", _level);
                }
                else
                {
                    // A slot that is empty and not locked is marked green as open for inlay.
                    m_lblEquipCurInlay[i].color = ColorDef.Green;
                    m_lblEquipCurInlay[i].text = DataManager.Instance.LanguageContainer.GetText("EquipEnableInlay");
                }
            }
        }
    }

    /// <summary>
    /// Rows match positions in WashAttrList, and the title appears only when at least one value is
    /// non-zero. For example, values 5, 0 and 3 show rows 0 and 2, hide row 1 and rows 3 to 4, and
    /// show the title.
    /// </summary>
    private void UpdateEquipPolishAttr(Equip _specEquip)
    {
        int _count = 0;
        // Rows are indexed by the position in the reroll list; a zero entry hides its row.
        for (int i = 0; i < _specEquip.WashAttrList.Count; i++)
        {
            if (_specEquip.WashAttrList[i].m_AttrValue != 0)
            {
                m_lblEquipPolishAttr[i].transform.parent.gameObject.SetActive(true);

                // Both the attribute text and the star count are coloured by the entry's star
                // value.
                m_lblEquipPolishAttr[i].text = UIHelper.GetWashAttr(_specEquip.WashAttrList[i].m_AttrName, _specEquip.WashAttrList[i].m_AttrValue);
                m_lblEquipPolishAttr[i].color = UIHelper.GetWashAttrColor(_specEquip.WashAttrList[i].m_Star);
                m_lblEquipPolishStar[i].text = string.Format("({0}{1})", _specEquip.WashAttrList[i].m_Star, DataManager.Instance.LanguageContainer.GetText("Star"));
                m_lblEquipPolishStar[i].color = UIHelper.GetWashAttrColor(_specEquip.WashAttrList[i].m_Star);

                _count++;
            }
            else
                m_lblEquipPolishAttr[i].transform.parent.gameObject.SetActive(false);
        }

        // Rows past the end of the list are hidden. Rows inside it were already shown or hidden
        // above.
        for (int i = _specEquip.WashAttrList.Count; i < m_lblEquipPolishAttr.Length; i++)
        {
            m_lblEquipPolishAttr[i].transform.parent.gameObject.SetActive(false);
        }

        m_objTitlePolish.SetActive(_count != 0);
    }

    /// <summary>
    /// Fate attributes appear only when the piece has a fate hero. Entries with key "0" or value 0
    /// are skipped, and the rest are packed into rows from 0 upward.
    /// </summary>
    private void UpdateEquipFateAttr(Equip _specEquip)
    {
        if (m_curEquip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc fateHeroDesc = DataManager.Instance.HeroDesContainer.GetData(m_curEquip.BaseData.m_fateHeroId);
            m_lblFateAttrOwner.text = UIHelper.GetReplaceText("FateOwner", fateHeroDesc.m_name);
            m_lblFateAttrOwner.color = UIHelper.GetQualityColor(fateHeroDesc.m_quality);

            int count = 0;
            foreach (KeyValuePair<string, int> kvp in m_curEquip.BaseData.m_fateAttr)
            {
                if (kvp.Key != "0" && kvp.Value != 0)
                {
                    // count advances only for entries that are shown. For example, a skipped first
                    // entry puts the second entry into row 0.
                    m_lblFateAttr[count].transform.parent.gameObject.SetActive(true);

                    m_lblFateAttr[count].text = UIHelper.GetIdentifyAttr(kvp.Key, kvp.Value);
                    count++;
                }
            }

            for (int i = count; i < 3; i++)
            {
                m_lblFateAttr[i].transform.parent.gameObject.SetActive(false);
            }

            // If every entry was skipped, the title is hidden even though there is a fate hero.
            m_objTitleFateAttr.gameObject.SetActive(count > 0);
        }
        else
        {
            m_objTitleFateAttr.gameObject.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                m_lblFateAttr[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the same fate-hero check as the attributes. Each skill with a non-zero id is looked up
    /// by id and level, and count tracks the row for that skill.
    /// </summary>
    private void UpdateEquipFateSkill(Equip _specEquip)
    {
        if (m_curEquip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc fateHeroDesc = DataManager.Instance.HeroDesContainer.GetData(m_curEquip.BaseData.m_fateHeroId);
            m_lblFateSkillOwner.text = UIHelper.GetReplaceText("FateOwner", fateHeroDesc.m_name);
            m_lblFateSkillOwner.color = UIHelper.GetQualityColor(fateHeroDesc.m_quality);
            int count = 0;
            foreach (KeyValuePair<int, int> kvp in m_curEquip.BaseData.m_fateSkill)
            {
                if (kvp.Key == 0)
                {
                    continue;
                }
                var skillData = DataManager.Instance.SkillDescContainer.GetData(kvp.Key, kvp.Value);
                if (skillData != null)
                {
                    m_lblFateSkill[count].transform.parent.gameObject.SetActive(true);
                    m_lblFateSkill[count].text = string.Format("{0}：{1}", skillData.m_strName, skillData.m_strDesc);
                }
                // count goes up for every non-zero id, so a skill with no data still takes up its
                // row index.
                count++;
            }

            for (int i = count; i < 3; i++)
            {
                m_lblFateSkill[i].transform.parent.gameObject.SetActive(false);
            }

            m_objTitleFateSkill.gameObject.SetActive(count > 0);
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
    /// Public, so it can be called on its own. The owner line shows the fate hero when there is
    /// one, and is blank otherwise.
    /// </summary>
    public void UpdateRefineData()
    {
        if (m_curEquip.BaseData.m_fateHeroId != 0)
        {
            HeroDesc fateHeroDesc = DataManager.Instance.HeroDesContainer.GetData(m_curEquip.BaseData.m_fateHeroId);
            m_lblRefineOwner.text = UIHelper.GetReplaceText("FateOwner", fateHeroDesc.m_name);
            m_lblRefineOwner.color = UIHelper.GetQualityColor(fateHeroDesc.m_quality);
        }
        else
        {
            m_lblRefineOwner.text = string.Empty;
        }

        // Each entry holds an attribute type in field 0 and a float value in field 1. Row i
        // describes refine star i + 1.
        string[] sRefineAttr = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(m_curEquip.TempId);
        if (sRefineAttr != null)
        {
            for (int i = 0; i < sRefineAttr.Length; i++)
            {
                string sAttrType = XmlHelper.GetStrValue(sRefineAttr[i], 0);
                float fAttrValue = XmlHelper.GetFloatValue(sRefineAttr[i], 1);
                int iStarLv = i + 1;
                m_lblRefine[i].transform.parent.gameObject.SetActive(true);
                m_lblRefine[i].text = UIHelper.GetRefineAttr(iStarLv, sAttrType, fAttrValue);
                // Stars already reached are green and the rest grey. With RefineStar 2 and four
                // entries, rows 0 and 1 are green, rows 2 and 3 grey, and row 4 hidden.
                if (i < m_curEquip.RefineStar)
                {
                    m_lblRefine[i].color = Color.green;
                }
                else
                {
                    m_lblRefine[i].color = Color.gray;
                }
            }

            for (int i = sRefineAttr.Length; i < 5; i++)
            {
                m_lblRefine[i].transform.parent.gameObject.SetActive(false);
            }

            // An empty but non-null array hides the title and all five rows, the same as a missing
            // array.
            m_objTitleRefine.gameObject.SetActive(sRefineAttr.Length > 0);
        }
        else
        {
            m_objTitleRefine.gameObject.SetActive(false);
            for (int i = 0; i < 5; i++)
            {
                m_lblRefine[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Pushes the current piece into each sub-panel. The inlay panel is reset, updated and then
    /// initialised with true, in that order.
    /// </summary>
    private void UpdataIntensiftAttr(Equip _specEquip)
    {
        if (m_EquipLevelUp != null)
        {
            m_EquipLevelUp.UpdateData(_specEquip);
        }

        if (m_EquipInlay != null)
        {
            m_EquipInlay.ResetInlayDisplay();
            m_EquipInlay.UpdateData();
            m_EquipInlay.InitData(true);
        }
        if (m_EquipPolish != null)
        {
            m_EquipPolish.UpdateData();
        }

        if (m_EquipRefine != null)
        {
            m_EquipRefine.UpdateData();
        }

    }
    #endregion

    #region  œ˚œ¢œÏ”¶
    /// <summary>
    /// Setting the remembered tab to -1 makes the next InitView choose a default tab instead of
    /// redrawing the last one.
    /// </summary>
    private void OnBtnCancelClick()
    {
        m_nCurShowIndex = -1;
        Hide();
    }

    /// <summary>
    /// Returns to the plain layout by closing the gem and refine pickers, sliding the attribute
    /// panel back and resetting the inlay display.
    /// </summary>
    public void OnBtnRestClick()
    {
        if (m_EquipmentInlay != null)
        {
            m_EquipmentInlay.HideView();
        }
        m_EquipRefine.HideRefineSelect();
        ShowAttrWgt();
        m_EquipInlay.ResetInlayDisplay();
    }

    /// <summary>
    /// Public entry point that slides the attribute panel out of the way.
    /// </summary>
    public void OnBtnShowInlayWidget()
    {
        HideAttrWgt();
    }
    #endregion
}
