/*
 * Drives a panel that lists equipment usable as rank-up material. InitData rebuilds one toggle row
 * per matching owned equip by cloning a template row. When nothing matches, it hides the list and
 * fills a recommendation widget from static equipment data instead. ShowView and HideView slide
 * and fade the panel through one shared TweenAlpha and TweenPosition, with _isShow stopping
 * repeated calls from replaying a tween. AutoSelect turns on the last built row, which fires the
 * toggle callback that was handed to InitData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroRankMaterial
{
    public GameObject m_objWgt;
    private GameObject m_ScrollView;
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;
    private UIGrid m_grid;

    private GameObject m_specItem;
    public List<SpecRankMaterial> m_EquipList = new List<SpecRankMaterial>();
    /// <summary>
    /// True from ShowView until HideView or RefreshView, so each of those runs its tween work only
    /// once per state change.
    /// </summary>
    private bool _isShow;

    /// <summary>
    /// Ends of the position tween: the local position at construction, and that same point with x
    /// reduced by 300. PlayForward therefore slides the panel left and PlayReverse slides it back.
    /// </summary>
    private Vector3 m_Pos_Origin;
    private Vector3 m_Pos_Change;

    private GameObject m_wgtRecommeded;
    private HeroRankRecommandedEquip m_RecommendedEquip;

    /// <summary>
    /// WidgetInit must look up the children before AddTweenComponent records the current local
    /// position as the tween origin.
    /// </summary>
    public HeroRankMaterial(GameObject obj)
    {
        m_objWgt = obj;
        WidgetInit();
        AddTweenComponent(obj);
    }

    void WidgetInit()
    {
        m_ScrollView = UIHelper.GetChild(m_objWgt, "Scroll View");
        m_specItem = m_objWgt.transform.Find("Scroll View/Grid/SpecEquip").gameObject;
        m_grid = m_objWgt.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        m_wgtRecommeded = UIHelper.GetChild(m_objWgt, "Wgt_RecommendedEquip");
    }

    void AddTweenComponent(GameObject obj)
    {
        m_Pos_Origin = m_objWgt.transform.localPosition;
        m_Pos_Change = m_objWgt.transform.localPosition - new Vector3(300,0,0);

        // A tween already on the object is reused, and only a newly added one gets EaseOut. Either
        // way it is disabled so it does not run until played.
        m_TweenAlpha = obj.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = obj.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        m_TweenAlpha.enabled = false;


        m_TweenPosition = obj.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = obj.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }

        m_TweenPosition.enabled = false;

        // Both tweens last 0.5 seconds, and because ignoreTimeScale is false they follow
        // Time.timeScale, so a paused game also pauses the slide.
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;
        m_TweenPosition.ignoreTimeScale = false;

        m_TweenAlpha.from = 0f;
        m_TweenAlpha.to = 1f;
        m_TweenAlpha.duration = 0.5f;
        m_TweenAlpha.ignoreTimeScale = false;
    }

    /// <summary>
    /// to 产生tog的现实
    /// </summary>
    public void InitData(int armyType,int equipType,int quality, EventDelegate.Callback tog)
    {
        ////清除原有数据
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            // DestroyImmediate removes the old rows at once, so the Reposition call at the end of
            // this method lays out only the new rows.
            UnityEngine.Object.DestroyImmediate(m_EquipList[i]._objItem);
        }
        m_EquipList.Clear();

        EquipManager equipManager = GamePlayer.Instance.GetEquipManager();
        List<long> materialList = equipManager.GetEquipListByType(armyType, equipType, quality, true);
        for (int j = 0; j < materialList.Count; j++)
        {
            Equip equip = equipManager.GetEquip(materialList[j]);
            // Each returned id becomes one cloned row, and every row's toggle gets the same tog
            // callback.
            SpecRankMaterial item = new SpecRankMaterial(m_specItem);
            item.Init(equip, tog);
            m_EquipList.Add(item);
        }
        if (materialList.Count == 0)
        {
            m_ScrollView.SetActive(false);
            // The recommendation widget is built once and then reused. If no description matches,
            // its InitData is not called, so the widget is neither filled nor activated here.
            if (m_RecommendedEquip == null)
            {
                m_RecommendedEquip = new HeroRankRecommandedEquip(m_wgtRecommeded);
            }
            List<EquipmentsDesc> lstEqip = DataManager.Instance.EquipmentsDescContainer.GetDataByArmyAndKindAndColor(armyType, equipType, quality);
            if (lstEqip.Count > 0)
            {
                m_RecommendedEquip.InitData(lstEqip[0]);
            }
        }
        else
        {
            m_ScrollView.SetActive(true);
            m_wgtRecommeded.SetActive(false);
        }

        // Runs in both branches so the grid lays out whatever rows now exist, including none.
        m_grid.Reposition();

    }

    public void AutoSelect()
    {
        if (m_EquipList.Count > 0)
        {
            // Setting value on the last row's toggle fires its onChange when the state changes, so
            // the tog callback from InitData runs as if the row had been tapped.
            m_EquipList[m_EquipList.Count - 1]._tog.value = true;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroRankUpAutoWear");
        }
        else
        {
            // With no rows built, a popup is shown instead and no guide event is sent.
            GUIManager.Instance.ShowPopView("NoOptionalEquipNow");
        }

    }

    public void HideView()
    {
        if (_isShow)
        {
            _isShow = false;
            TweenHide();
        }
    }

    public void ShowView()
    {
        if (!_isShow)
        {
            TweenShow();
            _isShow = true;
        }
    }

    /// <summary>
    /// Snaps both tweens back to their start without animating, so the next ShowView starts again
    /// from the original position at alpha 0.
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
    }



    /// <summary>
    /// ShowWgt activates the object before the tweens start. SetOnFinished replaces the callback
    /// that TweenHide left, so a finished show tween does not run HideWgt.
    /// </summary>
    void TweenShow()
    {
        ShowWgt();
        m_TweenAlpha.SetOnFinished(ShowWgt);
        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    void TweenHide()
    {

        // Registered before playing, replacing ShowWgt, so HideWgt runs when the reversed alpha
        // tween finishes.
        m_TweenAlpha.SetOnFinished(HideWgt);
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();

    }

    void ShowWgt()
    {
        m_objWgt.SetActive(true);
    }

    void HideWgt()
    {
    }


    /// <summary>
    /// One row cloned from the template under the same parent, holding the equip it shows and the
    /// toggle the tog callback is attached to.
    /// </summary>
    public class SpecRankMaterial
    {
        public Equip _equip;
        public GameObject _objItem;
        /// <summary>
        /// 背包装备的等阶和色阶
        /// </summary>
        private UISprite _spr_Rank;

        private UISprite _sprEffect;
        private UISprite _Equipment;
        private UILabel _lblLv;
        public UIToggle _tog;

        public SpecRankMaterial(GameObject obj)
        {
            _objItem = UnityEngine.Object.Instantiate(obj) as GameObject;
            _objItem.transform.parent = obj.transform.parent;
            // Setting transform.parent keeps world scale, so the local scale is reset to one
            // afterwards.
            _objItem.transform.localScale = Vector3.one;
            _objItem.SetActive(true);

            _tog = _objItem.GetComponent<UIToggle>();

            _spr_Rank = _objItem.transform.Find("Spr_Icon/Spr_Rank").GetComponent<UISprite>();
            _sprEffect = _objItem.transform.Find("Spr_Icon/sprEffect").GetComponent<UISprite>();
            _Equipment = _objItem.transform.Find("Bg_Equipment").GetComponent<UISprite>();
            _lblLv = UIHelper.GetChild<UILabel>(_objItem, "Lbl_IntenLv");
        }

        public void Init(Equip equip, EventDelegate.Callback tog)
        {
            _spr_Rank.spriteName = UIHelper.GetQualityIcon(UIHelper.eIconType.eIcon_RankInSmall, equip.BaseData.m_tempId);
            UIHelper.SetItemEffect(_sprEffect, equip.BaseData.m_color);
            UIHelper.SetEquipIcon(_Equipment, equip.BaseData.m_resCode);
            // EventDelegate.Add appends the callback, and since every row is a fresh clone it is
            // added once per row.
            EventDelegate.Add(_tog.onChange, tog);
            _equip = equip;
            // For example, IntenLv 3 shows "+3", while 0 or less leaves the label blank.
            if (equip.IntenLv > 0)
            {
                _lblLv.text = string.Format("+{0}", equip.IntenLv);
            }
            else
            {
                _lblLv.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Shows one suggested equipment from static data plus a list of drop-source rows; those rows
    /// are created as needed and reused by later calls.
    /// </summary>
    public class HeroRankRecommandedEquip
    {
        private GameObject m_objWgt;
        private UISprite m_sprEquip;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private GameObject m_objSpecLevelItem;
        private UIGrid m_objLevelGrid;

        private List<SpecLevelItem> m_SpecLevelList = new List<SpecLevelItem>();

        public HeroRankRecommandedEquip(GameObject obj)
        {
            m_objWgt = obj;
            m_sprEquip = UIHelper.GetChild<UISprite>(m_objWgt, "SpecBackpackEquip/Bg_SpecBackpackEquip/Bg_SpecEquip");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_SpecEquipColor");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "SpecBackpackEquip/Bg_SpecBackpackEquip/Spr_Effect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipName");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "SpecBackpackEquip/Wgt_EquipInfo/Lbl_EquipLevel");
            m_objLevelGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
            m_objSpecLevelItem = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/SpecLevelItem");
        }

        public void InitData(EquipmentsDesc equipDesc)
        {
            m_objWgt.SetActive(true);
            UIHelper.SetEquipIcon(m_sprEquip, equipDesc.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(equipDesc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, equipDesc.m_color);
            m_lblName.color = UIHelper.GetQualityColor(equipDesc.m_color);
            m_lblName.text = equipDesc.m_name;
            m_lblLevel.text = equipDesc.m_reqLv + DataManager.Instance.LanguageContainer.GetText("Rank");

            //获得列表
            List<int> lstLevels = UIHelper.GetRecentLevel(equipDesc.m_obtain);

            //紫色以上都有熔炉
            if (equipDesc.m_color >= 2)
            {
                // -1 is the marker that the loop below maps to a Fusion row.
                lstLevels.Add(-1);
            }
            // c counts the rows actually filled; ids equal to 0 are skipped, so c can lag behind
            // i.
            int len = lstLevels.Count;
            int c = 0;
            for (int i = 0; i < len; ++i)
            {
                int id = lstLevels[i];
                if (id == 0)
                {
                    continue;
                }

                SpecLevelItem item;
                GameObject obj;
                // A new row is cloned only while fewer than len exist. Otherwise the row at index
                // c is one left from an earlier call and is reused.
                if (m_SpecLevelList.Count < len)
                {
                    obj = UIHelper.CloneTemplate(m_objSpecLevelItem);
                    item = new SpecLevelItem(obj);
                    m_SpecLevelList.Add(item);
                }
                // Example: ids -1, 0, 5, 100002 fill rows 0 to 2 with Fusion (value 3),
                // NormalLevels 5 and EliteLevel 100002. The 0 is skipped, so c ends at 3.
                if (id < 0)
                {
                    m_SpecLevelList[c].LevelItemUpdate(DropSourceType.Fusion, 3);
                }
                else if (id < 100001)
                {
                    m_SpecLevelList[c].LevelItemUpdate(DropSourceType.NormalLevels, id);
                }
                else
                {
                    m_SpecLevelList[c].LevelItemUpdate(DropSourceType.EliteLevel, id);
                }
                m_SpecLevelList[c].Show();
                ++c;
            }
            Debug.Log("index  "+c);
            // Rows beyond c, left over from a call that needed more, are hidden rather than
            // destroyed so later calls can reuse them.
            for (int i = c; i < m_SpecLevelList.Count; ++i)
            {
                if (m_SpecLevelList[i] != null)
                {
                    m_SpecLevelList[i].Hide();
                }
            }
            // Repositions after showing and hiding so hidden rows leave no gaps.
            m_objLevelGrid.Reposition();
        }
    }
}
