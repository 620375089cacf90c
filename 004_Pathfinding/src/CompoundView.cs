/*
 * Hosts four fusion tabs (gem, material, equipment and forge), each drawn by its own widget
 * object, and drives the automatic equipment and gem fusion loops. Public static fields let
 * callers choose the starting tab and a target item before the view opens. OnShow's RefreshTog
 * picks the tab and InitData applies it. Each toggle selection routes through OnTogChange to one
 * Update method, which records the tab in m_nInitIndex and hides the other three widgets. Logic
 * events pass fusion results to the matching widget and, while the fusion manager's auto flags are
 * on, start the next fusion step; hiding removes listeners, stops named timers and resets the
 * statics.
 */
using UnityEngine;

public class CompoundView : IView
{
    /// <summary>
    /// Holds the current tab, as set by the Update methods: 1 gem, 2 material, 3 equipment, 4
    /// forge. Fusion_Item reads it to pick the widget that plays the result effect.
    /// </summary>
    public static int m_nInitIndex = 3;
    /// <summary>
    /// When true, RefreshTog keeps m_nInitIndex as it is instead of choosing a default tab.
    /// </summary>
    public static bool m_bShowSpecTog = false;
    /// <summary>
    /// When false, the next material or forge tab opening shows the target found from m_nInitItemID
    /// and m_nItemType, then sets this flag back to true.
    /// </summary>
    public static bool m_bShowSpecItem = true;
    public static int m_nInitItemID = 0;
    public static int m_nItemType = 0;

    private UIToggle m_togGem;
    private UIToggle m_togMaterial;
    private UIToggle m_togEquip;
    private UIToggle m_togForge;

    private GemCompoundWgt m_GemCompoundWgt;
    private GameObject m_wgtGem;

    private MaterialCompoundWgt m_MatCompoundWgt;
    private GameObject m_wgtMaterial;

    private EquipCompoundWgt m_EquipCompoundWgt;
    private GameObject m_wgtEquip;

    private ForgeCompoundWgt m_ForgeCompoundWgt;
    private GameObject m_wgtForge;

    private UIButton m_btnExit;

    /// <summary>
    /// Keeps the first tab change after InitData silent, so only later changes play the switch
    /// sound.
    /// </summary>
    private bool m_bPlaySound = false;

    // ------------锻造系统新加-------------
    private Color m_ToggleLabelColor1;
    /// <summary>
    /// Holds the forge toggle label's color and gradient, read once in WidgetInit and passed by
    /// InitData to SetToggleState.
    /// </summary>
    private bool m_IsToggleLabelGra;

    protected override void Init()
    {
        // Update must run so the equipment widget's save part is ticked each frame.
        NeedUpdate = true;
        m_IsStack = true;

        WidgetInit();
    }

    public override EscapeState OnEscape()
    {
        // Escape waits while any widget's tween is running, so the view is never hidden
        // mid-animation.
        if (m_EquipCompoundWgt.m_IsTween)
            return EscapeState.Wait;

        if (m_GemCompoundWgt.m_IsTween)
            return EscapeState.Wait;

        if (m_MatCompoundWgt.m_IsTween)
            return EscapeState.Wait;

        if (m_ForgeCompoundWgt.m_IsTween)
            return EscapeState.Wait;
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Fusion_Item)
        {
            if (package.EventObject != null)
            {
                // The first payload item is the result id: nonzero plays the success effect and
                // zero plays the failure effect.
                int nResultId = (int)package.EventObject[0];
                // Only the material tab (2) and forge tab (4) play an effect here; on other tabs
                // the result is not shown.
                if (m_nInitIndex == 2)
                {
                    if (nResultId != 0)
                        m_MatCompoundWgt.PlayEffect(true);
                    else
                        m_MatCompoundWgt.PlayEffect(false);
                }
                else if (m_nInitIndex == 4)
                {
                    if (nResultId != 0)
                        m_ForgeCompoundWgt.PlayEffect(true);
                    else
                        m_ForgeCompoundWgt.PlayEffect(false);
                }

                m_wgtGem.SetActive(false);
            }
        }
        else if (package.EventType == LogicEventType.Fusion_Gem)
        {
            if (package.EventObject != null)
            {
                int nResultId = (int)package.EventObject[0];
                // The result id is stored on the gem widget before the effect plays.
                m_GemCompoundWgt.m_nResultId = nResultId;
                if (nResultId != 0)
                {
                    m_GemCompoundWgt.PlayEffect(true);
                }
                else
                {
                    m_GemCompoundWgt.PlayEffect(false);
                }
                m_wgtMaterial.SetActive(false);
            }
        }
        else if (package.EventType == LogicEventType.Equip_Advanced)
        {
            // The unboxing casts require the payload to hold a long, an int and two bools in this
            // order; any other type throws InvalidCastException.
            long nEquipID = (long)package.EventObject[0];
            int goldcoin = (int)package.EventObject[1];
            bool result = (bool)package.EventObject[2];
            bool shining = (bool)package.EventObject[3];
            if (m_EquipCompoundWgt != null)
            {
                m_EquipCompoundWgt.ShowResult(nEquipID, goldcoin, result, shining);
            }
        }
        else if (package.EventType == LogicEventType.Equip_Save)
        {
            if (m_EquipCompoundWgt != null)
            {
                m_EquipCompoundWgt.ShowSave();
            }
        }
        else if (package.EventType == LogicEventType.UI_AnimationCommonEvent)
        {
            if (package.EventObject != null)
            {
                string name = package.EventObject[0].ToString();
                // Only this animation name hides the effect objects, and it hides them on both the
                // material and gem widgets.
                if (name == "CompoundViewMaterial")
                {
                    // 隐藏特效
                    m_MatCompoundWgt.HideAniObj();
                    m_GemCompoundWgt.HideAniObj();
                }
            }
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)
        {
            // After a relogin, the current tab is applied again with fresh data.
            InitData();
        }
        else if (package.EventType == LogicEventType.Fusion_Auto_Equip || package.EventType == LogicEventType.Equip_Save_End || package.EventType == LogicEventType.Equip_Advanced_End)
        {
            // 装备融合 自动融合
            if (!GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
            {
                return;
            }
            // This branch runs on the start event and on each save or advance end event, so while
            // the auto flag stays on each finished step leads to the next. Clearing the flag stops
            // the loop at the next event.
            int colorEnable = GamePlayer.Instance.GetFusionManager().GetEnableFusionEquipColor();
            int kindSelect = GamePlayer.Instance.GetFusionManager().AutoEquipKind;
            // A negative color means nothing selected can still be fused, so kind and quality are
            // reset and auto mode ends.
            if (colorEnable >= 0)
            {
                m_EquipCompoundWgt.ChangeKindSelect(kindSelect);
                
                m_EquipCompoundWgt.ChangeQualitySelect(colorEnable);
                // The widget's material and coin flags are read right after the kind and quality
                // selection above. Missing material shows its popup and ends auto mode in the else
                // below. Missing only coin shows its popup but still lets the auto select run
                // once.
                if (!m_EquipCompoundWgt.m_bEnableFusion_Mat)
                {
                    GUIManager.Instance.ShowPopView("MaterialNotEnough");
                }
                else if (!m_EquipCompoundWgt.m_bEnableFusion_Coin)
                {
                    GUIManager.Instance.ShowPopView("NotEnoughCoin");
                }
                if (m_EquipCompoundWgt.m_bEnableFusion_Mat)
                {
                    // 又选中一遍 立即检测
                    m_EquipCompoundWgt.OnBtnIntellectualSelectClick();
                    // Coin is checked again after the auto select. If it passes, fusion starts
                    // without a confirm tip; otherwise auto mode ends.
                    if (m_EquipCompoundWgt.m_bEnableFusion_Coin)
                    {
                        m_EquipCompoundWgt.OnBtnCompoundClickNoTip();
                    }
                    else
                    {
                        // 如果不能进行融合了.那就结束吧!
                        GamePlayer.Instance.GetFusionManager().SetAutoFusionEquip(false);
                    }
                }
                else
                {
                    m_EquipCompoundWgt.ChangeQualitySelect(-1);
                    GamePlayer.Instance.GetFusionManager().SetAutoFusionEquip(false);
                }
            }
            else
            {
                m_EquipCompoundWgt.ChangeQualitySelect(-1);
                m_EquipCompoundWgt.ChangeKindSelect(0);
                GamePlayer.Instance.GetFusionManager().SetAutoFusionEquip(false);
            }
        }
        else if (package.EventType == LogicEventType.Fusion_Auto_Gem || package.EventType == LogicEventType.Fusion_Gem_End)
        {
            // 宝石融合 自动融合
            if (!GamePlayer.Instance.GetFusionManager().IsAutoFusionGem)
            {
                return;
            }
            // A negative level means no selected gem level can be fused, which ends auto gem mode.
            int gemLevel = GamePlayer.Instance.GetFusionManager().GetEnableFusionGemLevel();
   
            if (gemLevel >= 0)
            {
                // Data is refreshed before selecting all and fusing, so each step works on current
                // counts.
                m_GemCompoundWgt.UpdateData();
                m_GemCompoundWgt.OnBtnCompoundAllClick();
                m_GemCompoundWgt.OnBtnCompoundClickNoTip();
            }
            else
            {
                GamePlayer.Instance.GetFusionManager().SetAutoFusionGem(false);
            }
        }
        else if (package.EventType == LogicEventType.PrizePopView_Finish)
        {
            // With auto gem on, the prize popup is closed and Fusion_Gem_End is sent. This view
            // also listens for that event, so the gem branch runs the next step.
            if (!GamePlayer.Instance.GetFusionManager().IsAutoFusionGem)
            {
                return;
            }
            GUIManager.Instance.HideView<PrizePopView>();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fusion_Gem_End);
        }
    }

    /// <summary>
    /// 计时器
    /// </summary>
    public override void Update()
    {
        // Both the widget and its save part are checked for null before ticking.
        if (m_EquipCompoundWgt != null && m_EquipCompoundWgt.m_EquipSave != null)
        {
            m_EquipCompoundWgt.m_EquipSave.OnUpdate();
        }
    }

    private void WidgetInit()
    {
        // toggle初始化
        m_wgtGem = GetChild("Gem");
        // Each widget is built only once per view instance, even if WidgetInit runs again.
        if (m_GemCompoundWgt == null)
        {
            m_GemCompoundWgt = new GemCompoundWgt(m_wgtGem, this);
        }

        m_wgtMaterial = GetChild("Material");
        if (m_MatCompoundWgt == null)
        {
            m_MatCompoundWgt = new MaterialCompoundWgt(m_wgtMaterial);
        }

        m_wgtEquip = GetChild("Equip");
        if (m_EquipCompoundWgt == null)
        {
            m_EquipCompoundWgt = new EquipCompoundWgt(m_wgtEquip, this);
        }

        m_wgtForge = GetChild("Forge");
        if (m_ForgeCompoundWgt == null)
        {
            m_ForgeCompoundWgt = new ForgeCompoundWgt(m_wgtForge);
        }

        // 按钮初始化
        m_btnExit = this.GetChild<UIButton>("BtnClose");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_togGem = this.GetChild<UIToggle>("GridTog/ToggleGem");
        EventDelegate.Add(m_togGem.onChange, OnTogChange);
        // The gem tab's visibility follows the GemCompoundOpen version switch.
        m_togGem.gameObject.SetActive(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemCompoundOpen));

        m_togMaterial = this.GetChild<UIToggle>("GridTog/ToggleMaterial");
        EventDelegate.Add(m_togMaterial.onChange, OnTogChange);
        m_togEquip = this.GetChild<UIToggle>("GridTog/ToggleEquip");
        EventDelegate.Add(m_togEquip.onChange, OnTogChange);


        m_togForge = this.GetChild<UIToggle>("GridTog/ToggleForge");
        EventDelegate.Add(m_togForge.onChange, OnTogChange);

        // The label's original color and gradient are captured before any state change, so
        // InitData can reapply them.
        m_ToggleLabelColor1 = this.GetChild<UILabel>("GridTog/ToggleForge/Label2").color;
        m_IsToggleLabelGra = this.GetChild<UILabel>("GridTog/ToggleForge/Label2").applyGradient;
    }

    protected override void OnShow()
    {
        RefreshTog();
        // Every listener added here has a matching removal in OnHide.
        AddLogicEventListener(LogicEventType.Fusion_Gem);
        AddLogicEventListener(LogicEventType.Fusion_Item);
        AddLogicEventListener(LogicEventType.Equip_Advanced);
        AddLogicEventListener(LogicEventType.Equip_Save);
        AddLogicEventListener(LogicEventType.UI_AnimationCommonEvent);
        AddLogicEventListener(LogicEventType.Game_ReLogin);

        AddLogicEventListener(LogicEventType.Fusion_Auto_Equip);
        AddLogicEventListener(LogicEventType.Equip_Advanced_End);
        AddLogicEventListener(LogicEventType.Equip_Save_End);

        AddLogicEventListener(LogicEventType.Fusion_Auto_Gem);
        AddLogicEventListener(LogicEventType.Fusion_Gem_End);

        AddLogicEventListener(LogicEventType.PrizePopView_Finish);
    }

    protected override void OnHide()
    {
        m_bPlaySound = false;

        // The toggles go back to the gem tab being on.
        m_togGem.value = true;
        m_togMaterial.value = false;
        m_togEquip.value = false;
        RemoveLogicEventListener(LogicEventType.Fusion_Gem);
        RemoveLogicEventListener(LogicEventType.Fusion_Item);
        RemoveLogicEventListener(LogicEventType.Equip_Advanced);
        RemoveLogicEventListener(LogicEventType.Equip_Save);
        RemoveLogicEventListener(LogicEventType.UI_AnimationCommonEvent);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);

        RemoveLogicEventListener(LogicEventType.Fusion_Auto_Equip);
        RemoveLogicEventListener(LogicEventType.Equip_Advanced_End);
        RemoveLogicEventListener(LogicEventType.Equip_Save_End);
        RemoveLogicEventListener(LogicEventType.Fusion_Auto_Gem);
        RemoveLogicEventListener(LogicEventType.Fusion_Gem_End);
        RemoveLogicEventListener(LogicEventType.PrizePopView_Finish);


        // Timers are destroyed by name, so pending animations or failure popups of this view do
        // not fire after it hides.
        TimerManager.Instance.Destroy("UpdateMatWgt");
        TimerManager.Instance.Destroy("UpdateGemWgt");
        TimerManager.Instance.Destroy("CompoundMatAni");
        TimerManager.Instance.Destroy("CompoundGemAni");

        TimerManager.Instance.Destroy("ShowFusionItemFail");
        TimerManager.Instance.Destroy("ShowFusionGemFail");

        if (m_GemCompoundWgt != null)
        {
            m_GemCompoundWgt.OnHideOp();
        }

        // The next default tab is equipment when the star-up function is open, otherwise gem.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStarUp))
        {
            m_nInitIndex = 3;
        }
        else
        {
            m_nInitIndex = 1;
        }

        // Special tab and item requests are one-shot, so they are reset for the next open.
        m_bShowSpecTog = false;
        m_bShowSpecItem = true;
    }

    private void RefreshTog()
    {
        // The forge toggle is shown only when the EquipMake function is open.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipMake))
        {
            m_togForge.gameObject.SetActive(true);
        }
        else
        {
            m_togForge.gameObject.SetActive(false);
        }
        // The default tab order is equipment, then gem, then material; each branch shows the
        // chosen toggle and turns it on.
        if (!m_bShowSpecTog)
        {
            
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStarUp))
            {
                m_togEquip.gameObject.SetActive(true);
                m_nInitIndex = 3;
                m_togEquip.value = true;
            }
            else if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.GemCompoundOpen))
            {
                m_togEquip.gameObject.SetActive(false);
                m_togGem.gameObject.SetActive(true);
                m_nInitIndex = 1;
                m_togGem.value = true;
            }
            else
            {
                m_togGem.gameObject.SetActive(false);
                m_togEquip.gameObject.SetActive(false);
                m_togMaterial.gameObject.SetActive(true);
                m_nInitIndex = 2;
                m_togMaterial.value = true;
            }
        }
        InitData();
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("UpdateMatWgt");
        TimerManager.Instance.Destroy("UpdateGemWgt");
        TimerManager.Instance.Destroy("CompoundMatAni");
        TimerManager.Instance.Destroy("CompoundGemAni");

        TimerManager.Instance.Destroy("ShowFusionItemFail");
        TimerManager.Instance.Destroy("ShowFusionGemFail");
    }

    private void OnBtnExitClick()
    {
        Hide();
    }

    /// <summary>
    /// Applies m_nInitIndex. If that tab's toggle is already on, its Update method is called
    /// directly, since setting an unchanged value does not raise onChange; otherwise setting it
    /// true reaches OnTogChange. Tab 4 is applied only while Open_EquipForge is open.
    /// </summary>
    private void InitData()
    {
        // Resetting the flag here keeps the tab selection below silent.
        m_bPlaySound = false;
        // 宝石融合
    
        if (m_nInitIndex == 1)
        {
            if (m_togGem.value)
            {
                UpdateGem();
            }
            m_togGem.value = true;
        }
        else if (m_nInitIndex == 2)
        {
            if (m_togMaterial.value)
            {
                UpdateMat();
            }
            m_togMaterial.value = true;
        }
        else if (m_nInitIndex == 3)
        {
            if (m_togEquip.value)
            {
                UpdateEquip();
            }
            m_togEquip.value = true;
        }
        else if (m_nInitIndex == 4 && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_EquipForge))
        {
            if (m_togForge.value)
            {
                UpdateForge();
            }
            m_togForge.value = true;
        }
        // The forge toggle's look follows Open_EquipForge, using the label color and gradient
        // saved in WidgetInit.
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_EquipForge))
        {
            UIHelper.SetToggleState(m_togForge, m_ToggleLabelColor1, true, m_IsToggleLabelGra);
        }
        else
        {
            UIHelper.SetToggleState(m_togForge, m_ToggleLabelColor1, false, m_IsToggleLabelGra);
        }
    }

    private void OnTogChange()
    {
        // A radio switch also reports the toggle that turned off. Those calls are ignored, so each
        // switch updates only once.
        if (!UIToggle.current.value)
        {
            return;
        }

        if (m_bPlaySound)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
        }

        m_bPlaySound = true;
      

        // Dispatch uses the toggle GameObject names from WidgetInit, and any other name does
        // nothing.
        switch (UIToggle.current.name)
        {
            case "ToggleGem":
                UpdateGem();
                break;
            case "ToggleMaterial":
                UpdateMat();
                break;
            case "ToggleEquip":
                UpdateEquip();
                break;
            case "ToggleForge":
                // With forge closed, a popup shows and RefreshTog moves the selection back to a
                // default tab.
                if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_EquipForge))
                {
                    GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
                    RefreshTog();
                    return;
                }
                UpdateForge();
                break;
        }
    }

    /// <summary>
    /// Each Update method sets m_nInitIndex, shows its own widget, hides the other three and stops
    /// timers tied to another tab.
    /// </summary>
    private void UpdateGem()
    {
        m_nInitIndex = 1;
        m_GemCompoundWgt.UpdateData();
        m_GemCompoundWgt.ShowWgt();
        // Resetting the material table and destroying the material animation timer keeps material
        // state from carrying into the gem tab.
        m_MatCompoundWgt.ResetTable();
        TimerManager.Instance.Destroy("CompoundMatAni");

        m_wgtMaterial.SetActive(false);
        m_wgtEquip.SetActive(false);
        m_wgtForge.SetActive(false);
    }

    private void UpdateMat()
    {
        m_nInitIndex = 2;
        m_MatCompoundWgt.ShowWgt();
        // InitShowMaterial runs after InitCurData, so a requested target is placed on fresh data.
        m_MatCompoundWgt.InitCurData();
        
        InitShowMaterial();
        TimerManager.Instance.Destroy("CompoundGemAni");

        m_wgtGem.SetActive(false);
        m_wgtEquip.SetActive(false);
        m_wgtForge.SetActive(false);
    }

    private void UpdateEquip()
    {
        m_nInitIndex = 3;
        m_EquipCompoundWgt.InitData();
        m_EquipCompoundWgt.ShowWgt();
        m_MatCompoundWgt.ResetTable();

        m_wgtGem.SetActive(false);
        m_wgtMaterial.SetActive(false);
        m_wgtForge.SetActive(false);
    }

    private void UpdateForge()
    {
        m_nInitIndex = 4;
        m_ForgeCompoundWgt.ShowWgt();
        m_ForgeCompoundWgt.InitCurData();
        InitShowForge();
        TimerManager.Instance.Destroy("CompoundGemAni");

        m_wgtGem.SetActive(false);
        m_wgtEquip.SetActive(false);
        m_wgtMaterial.SetActive(false);
    }

    /// <summary>
    /// Shows the default target unless a specific item was requested. A request is looked up by
    /// material item id and type and applied only while the material tab is current, then cleared
    /// either way; if no fusion entry matches, nothing is shown for it.
    /// </summary>
    private void InitShowMaterial()
    {
        if (m_bShowSpecItem)
        {
            m_MatCompoundWgt.m_Target.Init();
        }
        else
        {
            if (m_nInitIndex == 2)
            {
                FusionDesc fusionData = DataManager.Instance.FusionDescContainer.GetDataByMaterial(m_nInitItemID, m_nItemType);
                if (fusionData != null)
                {
                    m_MatCompoundWgt.ShowInitTarget(fusionData.m_kindId, fusionData.m_itemId);
                }
            }
            m_bShowSpecItem = true;
        }
    }

    /// <summary>
    /// Mirrors InitShowMaterial for the forge widget, applying a requested target only while tab 4
    /// is current and clearing the request afterwards.
    /// </summary>
    private void InitShowForge()
    {
        if (m_bShowSpecItem)
        {
            m_ForgeCompoundWgt.m_Target.Init();
        }
        else
        {
            if (m_nInitIndex == 4)
            {
                FusionDesc fusionData = DataManager.Instance.FusionDescContainer.GetDataByMaterial(m_nInitItemID, m_nItemType);
                if (fusionData != null)
                {
                    m_ForgeCompoundWgt.ShowInitTarget(fusionData.m_kindId, fusionData.m_itemId);
                }
            }
            m_bShowSpecItem = true;
        }
    }
}
