/*
 * Shows a tip panel for one equipment template. It lists the name and quality color, the required
 * level, the allowed army types, and rows giving the top wash value the piece can reach. The
 * EquipTopPolishView_Show logic event carries the template id into UpdateData. UpdateData fills
 * the labels, hands the rows to UpdateWashData, lays out the grids and then shows one of three
 * icon groups chosen by quality. Every row gets the same text from GetStringDesc, which picks a
 * flat value from GetBasicMaxAttr or a percentage from GetPercentMaxAttr; both grow with maxStar.
 * Clicking the background or its cover sprite hides the view.
 */
using UnityEngine;

/// <summary>
/// 装备洗炼信息界面
/// </summary>
public class EquipTopPolishView : IView
{
    #region 控件

    /// <summary>
    /// 背景包边
    /// </summary>
    private UIBoundFitness _bk;

    /// <summary>
    /// 标题颜色
    /// </summary>
    private UISprite _BkQuality;

    /// <summary>
    /// 内容
    /// </summary>
    private GameObject _Content;

    /// <summary>
    /// 滑动
    /// </summary>
    private UIScrollView _svContent;

    /// <summary>
    /// 遮挡背景
    /// </summary>
    private GameObject _BkHide;

    // 装备图标
    private GameObject _ObjShenQiIcon;
    /// <summary>
    /// Three parallel icon groups (ShenQi, Normal, ZiSe), each with an icon, a quality frame and an
    /// effect sprite; UpdateData fills and activates only the group that matches the quality color.
    /// </summary>
    private UISprite _ShenQiIcon;
    private UISprite _ShenQiQuality;
    private UISprite _ShenQiEffect;
    private GameObject _ObjNormalIcon;
    private UISprite _NormalIcon;
    private UISprite _NormalQuality;
    private UISprite _NormalEffect;
    private GameObject _ObjZiSeIcon;
    private UISprite _ZiSeIcon;
    private UISprite _ZiSeQuality;
    private UISprite _ZiSeEffect;

    /// <summary>
    /// 所有grid
    /// </summary>
    private UIRichGrid2 _allGrid;

    /// <summary>
    /// 名称
    /// </summary>
    private UILabel _Name;

    /// <summary>
    /// 等级
    /// </summary>
    private UILabel _Lv;

    /// <summary>
    /// 等级标题
    /// </summary>
    private GameObject _LvTitle;

    /// <summary>
    /// 可装备兵种
    /// </summary>
    private UILabel _ArmyType;

    /// <summary>
    /// 可装备兵种标题
    /// </summary>
    private GameObject _ArmyTypeTitle;


    /// <summary>
    /// 属性可洗练
    /// </summary>
    private UIGrid _washGrid;

    /// <summary>
    /// 属性可洗练ITEM
    /// </summary>
    private UILabel[] _washAttr = new UILabel[5];

    #endregion 控件

    #region 变量
    /// <summary>
    /// Star count used throughout: it is printed in each row's suffix, picks the row color, and
    /// drives both maximum formulas through (maxStar + 1) squared, which is 121 for 10.
    /// </summary>
    int maxStar = 10;

    /// <summary>
    /// Base values per attribute type, which GetBasicMaxAttr scales by quality and star count.
    /// </summary>
    int hpFactor = 800;                                 // 血
    int phyAttFactor = 120;                            // 物理攻击力
    int phyDefFactor = 60;                               // 物理防御力
    int magAttFactor = 120;                             // 魔法攻击力
    int magDefFactor = 60;                               // 魔法防御力

    #endregion 变量

    public EquipTopPolishView()
    { }

    /// <summary>
    /// Runs the child lookups once, with every path relative to the view root. The view sits on the
    /// tip layer and does not join the view stack. The five wash labels are expected under names
    /// 1Attr to 5Attr, so they line up with _washAttr indexes 0 to 4.
    /// </summary>
    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;

        _bk = GetChild<UIBoundFitness>("Bk");
        _BkQuality = GetChild<UISprite>("Bk/BkQuality");
        _BkHide = GetChild("Bk/Sprite");
        // Both the cover sprite and the bound background close the view on click.
        UIEventListener.Get(_BkHide.gameObject).onClick += Close;
        UIEventListener.Get(_bk.gameObject).onClick += Close;

        _Content = GetChild("Content");
        _svContent = _Content.GetComponent<UIScrollView>();

        _ObjShenQiIcon = GetChild("Content/ShenQiIcon");
        _ShenQiIcon = GetChild<UISprite>("Content/ShenQiIcon/Icon");
        _ShenQiQuality = GetChild<UISprite>("Content/ShenQiIcon/Icon/back");
        _ShenQiEffect = GetChild<UISprite>("Content/ShenQiIcon/Icon/sprEffect");
        _ObjNormalIcon = GetChild("Content/NormalIcon");
        _NormalIcon = GetChild<UISprite>("Content/NormalIcon/Icon");
        _NormalQuality = GetChild<UISprite>("Content/NormalIcon/Icon/back");
        _NormalEffect = GetChild<UISprite>("Content/NormalIcon/Icon/sprEffect");
        _ObjZiSeIcon = GetChild("Content/ZiSeIcon");
        _ZiSeIcon = GetChild<UISprite>("Content/ZiSeIcon/Icon");
        _ZiSeQuality = GetChild<UISprite>("Content/ZiSeIcon/Icon/back");
        _ZiSeEffect = GetChild<UISprite>("Content/ZiSeIcon/Icon/sprEffect");

        _allGrid = GetChild<UIRichGrid2>("Content/Container");
        _Name = GetChild<UILabel>("Content/Container/1Name/1Name");
        _LvTitle = GetChild("Content/Container/2Lv");
        _Lv = GetChild<UILabel>("Content/Container/2Lv/2Lv/Lv");
        _ArmyTypeTitle = GetChild("Content/Container/3ArmyType");
        _ArmyType = GetChild<UILabel>("Content/Container/3ArmyType/3ArmyType/ArmyType");

        _washGrid = GetChild<UIGrid>("Content/Container/6WashData/Grid");
        for (int i = 0; i < 5; i++)
        {
            _washAttr[i] = GetChild<UILabel>("Content/Container/6WashData/Grid/" + (i + 1) + "Attr");
        }
    }

    /// <summary>
    /// Escape only hides this tip and reports Hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // Only the show event is handled; its first payload object must be a boxed int template
        // id, otherwise the cast throws.
        if (package.EventType == LogicEventType.EquipTopPolishView_Show)
        {
            int tempId = (int)package.EventObject[0];
            UpdateData(tempId);
        }
    }

    /// <summary>
    /// 刷新界面信息
    /// </summary>
    /// <param name="tempId">装备表Id</param>
    public void UpdateData(int tempId)
    {
        // Scroll position, clip offset and content position are zeroed first, so a view reused for
        // another item starts at the top.
        _svContent.ResetPosition();
        _svContent.panel.clipOffset = Vector2.zero;
        _Content.transform.localPosition = Vector3.zero;

        EquipmentsDesc desc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempId);
        // An unknown id hides the view before any label is written.
        if (desc == null)
        {
            Hide();
            return;
        }
        _BkQuality.color = UIHelper.GetQualityColor(desc.m_color);
        _Name.text = desc.m_name;
        _Name.color = UIHelper.GetQualityColor(desc.m_color);

        // The level row is hidden for templates whose required level is 0 or less, though its text
        // is still set.
        _LvTitle.SetActive(desc.m_reqLv > 0);
        _Lv.text = desc.m_reqLv.ToString();

        // Any 0 in m_reqArmy hides the army row. Otherwise, including when the array is empty, the
        // row shows the text GetEquipReqvArmy builds from the list.
        bool isDisplay = false;
        for (int i = 0; i < desc.m_reqArmy.Length; i++)
        {
            if (0 == desc.m_reqArmy[i])
            {
                isDisplay = true;
            }
        }

        if (!isDisplay)
        {
            _ArmyTypeTitle.SetActive(true);
            _ArmyType.text = UIHelper.GetEquipReqvArmy(desc.m_reqArmy);
        }
        else
        {
            _ArmyTypeTitle.SetActive(false);
        }

        // Wash rows are filled and their own grid laid out first, then the outer grid, then the
        // background, so each layout step sees the final content size.
        UpdateWashData(desc);

        _allGrid.Reposition();
        _bk.Reposition();

        // 设置装备
        if (desc.m_color == 4)
        {
            // Quality 4 uses the ShenQi group, 3 the ZiSe group and anything below 3 the Normal
            // group. A value above 4 matches no branch, so the icon groups stay as an earlier call
            // left them.
            UIHelper.SetEquipIcon(_ShenQiIcon, desc.m_resCode);
            _ShenQiQuality.spriteName = UIHelper.GetQualityIcon(desc.m_color);
            UIHelper.SetItemEffect(_ShenQiEffect, desc.m_color);
            _ObjZiSeIcon.SetActive(false);
            _ObjNormalIcon.SetActive(false);
            _ObjShenQiIcon.SetActive(true);
        }
        else if (desc.m_color == 3)
        {
            UIHelper.SetEquipIcon(_ZiSeIcon, desc.m_resCode);
            _ZiSeQuality.spriteName = UIHelper.GetQualityIcon(desc.m_color);
            UIHelper.SetItemEffect(_ZiSeEffect, desc.m_color);
            _ObjNormalIcon.SetActive(false);
            _ObjShenQiIcon.SetActive(false);
            _ObjZiSeIcon.SetActive(true);
        }
        else if (desc.m_color < 3)
        {
            UIHelper.SetEquipIcon(_NormalIcon, desc.m_resCode);
            _NormalQuality.spriteName = UIHelper.GetQualityIcon(desc.m_color);
            UIHelper.SetItemEffect(_NormalEffect, desc.m_color);
            _ObjNormalIcon.SetActive(true);
            _ObjShenQiIcon.SetActive(false);
            _ObjZiSeIcon.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新洗炼信息
    /// </summary>
    private void UpdateWashData(EquipmentsDesc desc)
    {
        // Row count is quality plus one, and zero for quality 0: quality 1 shows 2 rows, and
        // quality 4 fills all 5 labels.
        int maxIndex = 0;
        if (desc.m_color > 0)
        {
            maxIndex = desc.m_color + 1;    // 实际是多1个
        }

        for (int i = 0; i < maxIndex; i++)
        {

            // Each visible row gets identical text, since GetStringDesc depends only on the
            // template, and every row gets the color for the full star count.
            _washAttr[i].gameObject.SetActive(true);

            _washAttr[i].text = GetStringDesc(desc);
            _washAttr[i].color = UIHelper.GetWashAttrColor(maxStar);
        }

        // Leftover labels are hidden so that rows from a higher-quality item shown earlier do not
        // remain.
        for (int i = maxIndex; i < _washAttr.Length; i++)
        {
            _washAttr[i].gameObject.SetActive(false);
        }

        // Re-lays out the grid for the new set of active rows.
        _washGrid.Reposition();
    }

    private string GetStringDesc(EquipmentsDesc desc)
    {
        string str = string.Empty;
        string attr = string.Empty;

        // Qualities below 4 show a flat maximum, and 4 and above show a percentage. Kinds 1 and 4
        // give an attack row: magic only when the sole allowed army entry is 4, physical
        // otherwise. Every other kind gives a max-HP row.
        if (desc.m_color < 4)
        {
            if (desc.m_kind == 1 || desc.m_kind == 4)
            {
                if (desc.m_reqArmy.Length == 1 && desc.m_reqArmy[0] == 4)
                {
                    // 魔攻
                    int val = GetBasicMaxAttr(AttrType.magicAttack, desc.m_color);
                    attr = UIHelper.GetAttrByAttrType(AttrType.magicAttack, val);
                }
                else
                {
                    // 物攻
                    int val = GetBasicMaxAttr(AttrType.phyAttack, desc.m_color);
                    attr = UIHelper.GetAttrByAttrType(AttrType.phyAttack, val);
                }
            }
            else
            {
                // 血量
                int val = GetBasicMaxAttr(AttrType.maxHp, desc.m_color);
                attr = UIHelper.GetAttrByAttrType(AttrType.maxHp, val);
            }
        }
        else
        {
            if (desc.m_kind == 1 || desc.m_kind == 4)
            {
                if (desc.m_reqArmy.Length == 1 && desc.m_reqArmy[0] == 4)
                {
                    // 魔攻
                    int val = GetPercentMaxAttr();
                    attr = UIHelper.GetIdentifyAttr("magicAttackPer", val);
                }
                else
                {
                    // 物攻
                    int val = GetPercentMaxAttr();
                    attr = UIHelper.GetIdentifyAttr("phyAttackPer", val);
                }
            }
            else
            {
                // 血量
                int val = GetPercentMaxAttr();
                attr = UIHelper.GetIdentifyAttr("maxHpPer", val);
            }
        }

        // 设置模板
        str = string.Format("{0}      ({1}{2})", attr, maxStar, UIHelper.GetReplaceText("Star"));
        return str;
    }

    /// <summary>
    /// 获取基本属性最大值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    private int GetBasicMaxAttr(AttrType type, int color)
    {
        int attr = 0;
        int val = 0;
        if (type == AttrType.maxHp)
        {
            val = hpFactor;
        }
        else if (type == AttrType.phyAttack)
        {
            val = phyAttFactor;
        }
        else if (type == AttrType.phyDef)
        {
            val = phyDefFactor;
        }
        else if (type == AttrType.magicAttack)
        {
            val = magAttFactor;
        }
        else if (type == AttrType.magicDef)
        {
            val = magDefFactor;
        }
        // Scales the base value by quality and stars. For max HP (800) at quality 2: 1.5 * 800 /
        // 7.5 = 160, times 0.4 = 64, times 3 = 192, times 121 * 0.1 = 12.1 gives about 2323.2,
        // which rounds up to 2324. A type outside the five checked leaves val at 0 and returns 0.
        attr = Mathf.CeilToInt(1.5f * val / 7.5f * 0.4f * (color + 1) * ((maxStar + 1) * (maxStar +1) * 0.1f));
        return attr;
    }

    /// <summary>
    /// 获取百分比属性洗炼
    /// </summary>
    /// <returns></returns>
    private int GetPercentMaxAttr()
    {
        int var = 0;
        // Depends only on maxStar: (10 + 1) squared times 10 = 1210. The product is already an
        // int, so CeilToInt leaves it unchanged.
        var = Mathf.CeilToInt((maxStar + 1) * (maxStar + 1) * 10);
        return var;
    }

    /// <summary>
    /// 关闭模块
    /// </summary>
    /// <param name="obj"></param>
    private void Close(GameObject obj)
    {
        // Click handler for the background; the clicked object is ignored.
        Hide();
    }
}
