/*
 * Shows a tip for one fashion template: icon, quality color, name, up to five attributes and the
 * description. Callers set the static TempID before showing the view, because OnShow takes no
 * parameter and reads it. Each show repopulates every field and re-lays out from the inner grids
 * out to the background.
 */
using UnityEngine;
using System;

/// <summary>
/// 时装信息界面
/// </summary>
public class FashionTipsView : IView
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
    /// 时装图标
    /// </summary>
    private UISprite _NormalIcon;
    private UISprite _NormalFragment;

    private UISprite _NormalQuality;
    private UISprite _NormalEffect;

    /// <summary>
    /// 内容(所有信息)
    /// </summary>
    private UIRichGrid2 _allGrid;

    /// <summary>
    /// 时装名称
    /// </summary>
    private UILabel _Name;
    /// <summary>
    /// 属性面板
    /// </summary>
    private GameObject _Attr;
    /// <summary>
    /// 属性Grid
    /// </summary>
    private UIGrid _AttrGrid;
    private UILabel[] _AttrLab=new UILabel[5];
    /// <summary>
    /// 描述
    /// </summary>
    private UIRichGrid2 _DescGrid;
    private UILabel _DescLab;

    #endregion 控件

    #region 变量
    /// <summary>
    /// Template id read by OnShow; it must be set before the view is shown.
    /// </summary>
    public static int TempID;
    #endregion 变量

    public FashionTipsView() : base()
    { }

    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;

        _bk = GetChild<UIBoundFitness>("Bk");
        UIEventListener.Get(_bk.gameObject).onClick += Close;
        _BkQuality = GetChild<UISprite>("Bk/BkQuality");

        _NormalIcon = GetChild<UISprite>("Bk/NormalIcon/Icon");
        _NormalQuality = GetChild<UISprite>("Bk/NormalIcon/Icon/back");
        _NormalEffect = GetChild<UISprite>("Bk/NormalIcon/Icon/sprEffect");
        _NormalFragment = GetChild<UISprite>("Bk/NormalIcon/Icon/fragment");
        
        _allGrid = GetChild<UIRichGrid2>("Content/Container");
        _Name = GetChild<UILabel>("Content/Container/1Name");

        _Attr = GetChild("Content/Container/3Attr");
        _AttrGrid = GetChild<UIGrid>("Content/Container/3Attr/Grid");
        for (int i = 0; i < 5;i++ )
        {
            // Attribute labels are named 0 to 4 under the grid, matching _AttrLab indexes.
            _AttrLab[i] = GetChild<UILabel>("Content/Container/3Attr/Grid/" + i );
        }

        _DescGrid=GetChild<UIRichGrid2>("Content/Container/4Desc/Grid");
        _DescLab = GetChild<UILabel>("Content/Container/4Desc/Grid/Label1");
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        FashionDesc desc=DataManager.Instance.FashionDescContainer.GetData(TempID);
        _BkQuality.color = UIHelper.GetQualityColor(desc.m_color);
        //碎片
        _NormalFragment.gameObject.SetActive(false);
        UIHelper.SetFashionIcon(_NormalIcon, desc.m_resCode);
        _NormalQuality.spriteName = UIHelper.GetQualityIcon(desc.m_color);
        UIHelper.SetItemEffect(_NormalEffect, desc.m_color);

        _Name.text = desc.m_name;
        _Name.color=UIHelper.GetQualityColor(desc.m_color);

        // Each attribute string holds a name at field 0 and a value at field 1. Labels past the
        // attribute count are hidden, and with no attributes the whole panel is hidden.
        if (desc.m_attr.Length >0)
        {
            _Attr.SetActive(true);
            for (int i = 0; i < desc.m_attr.Length; i++)
            {
                string att = XmlHelper.GetStrValue(desc.m_attr[i], 0);
                int val = XmlHelper.GetIntValue(desc.m_attr[i], 1);

                _AttrLab[i].text = UIHelper.GetIdentifyAttr(att, val);
                _AttrLab[i].gameObject.SetActive(true);
            }
            for (int i = desc.m_attr.Length; i < _AttrLab.Length; i++)
            {
                _AttrLab[i].gameObject.SetActive(false);
            }
            _AttrGrid.Reposition();
        }
        else
        {
            _Attr.SetActive(false);
        }

        // Turns literal backslash-n sequences in the data into line breaks.
        _DescLab.text = desc.m_desc.Replace("\\n","\n");
        _DescLab.gameObject.SetActive(true);
        // Layout goes from the description grid to the outer grid to the background, so each step
        // sees the sizes the previous one produced.
        _DescGrid.Reposition();
        _allGrid.Reposition();
        _bk.Reposition();
    }

    /// <summary>
    /// Background click handler; the clicked object is ignored.
    /// </summary>
    private void Close(GameObject obj)
    {
        Hide();
    }
}
