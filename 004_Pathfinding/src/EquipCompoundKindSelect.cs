/*
 * Drives a dropdown that picks which equipment kind the compound widget filters by. The
 * constructor finds the toggle button, its two labels and the three tweens on the Select panel,
 * and wires all seven kind buttons. Clicking the toggle opens or closes the panel, and m_bShow
 * tracks which. Picking a kind hands the index to m_parnet.ChangeTargetKind, closes the panel,
 * moves the highlight mask and relabels the toggle. Init applies a starting kind the same way but
 * always plays the close tweens.
 */
using UnityEngine;
/// <summary>
/// 装备合成材料选择类型挂件
/// </summary>
public class EquipCompoundKindSelect
{
    private UnityEngine.GameObject m_objWgt;
    private EquipCompoundWgt m_parnet;
    private UIButton m_btnSelect;//选择按钮
    private UILabel m_lblSelectName;//选择按钮文字
    private UILabel m_lblColor;//选择按钮文字
    private TweenScale m_tcBg;//背景缩放动画
    private TweenAlpha m_taBg;//背景渐变动画
    private TweenPosition m_tpBg;//背景位移动画
    /// <summary>
    /// True while the Select panel is open; every open and close path updates it so the toggle
    /// knows which way to play the tweens.
    /// </summary>
    private bool m_bShow;
    /// <summary>
    /// Index matches the child name under Select/Grid, with 0 meaning all kinds.
    /// </summary>
    private UIButton[] m_btnKind = new UIButton[7];//选择装备类型按钮 全部 武器 头盔 铠甲 戒指 裤子 鞋子
    private UnityEngine.GameObject[] m_objSelectMask = new UnityEngine.GameObject[7];//选择装备类型点击状态遮罩 全部 武器 头盔 铠甲 戒指 裤子 鞋子

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="parent"></param>
    public EquipCompoundKindSelect(UnityEngine.GameObject obj, EquipCompoundWgt parent)
    {
        m_objWgt = obj;
        m_parnet = parent;

        WidgetInit();
    }

    /// <summary>
    /// 组件初始化
    /// </summary>
    private void WidgetInit()
    {
        m_btnSelect = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Select");
        EventDelegate.Add(m_btnSelect.onClick, OnBtnSelectClick);
        m_lblSelectName = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Select");
        m_lblColor = UIHelper.GetChild<UILabel>(m_objWgt, "Btn_Select/Lbl_Color");
        m_tcBg = UIHelper.GetChild<TweenScale>(m_objWgt, "Select");
        m_taBg = UIHelper.GetChild<TweenAlpha>(m_objWgt, "Select");
        // All three tweens sit on the same Select object and are always played together, so the
        // panel opens and closes as one.
        m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");

        for (int i = 0; i < 7; i++)
        {
            // Children must be named 0 to 6, because OnBtnKindSelect parses the clicked button's
            // name back into the kind index.
            m_btnKind[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
            EventDelegate.Add(m_btnKind[i].onClick, OnBtnKindSelect);
            m_objSelectMask[i] = UIHelper.GetChild(m_objWgt, "Select/Grid/" + i.ToString() + "/SlectMask");
        }
    }

    /// <summary>
    /// 选择按钮点击
    /// </summary>
    private void OnBtnSelectClick()
    {
        if (!m_bShow)
        {
            TweenPlay();
            m_bShow = true;
            // Only opening notifies the parent, and the true argument marks this as the kind
            // dropdown; the quality dropdown passes false.
            m_parnet.HideSelectWgt(true);
        }
        else
        {
            TweenReverse();
            m_bShow = false;
        }
    }

    /// <summary>
    /// 按钮向前播放动画
    /// </summary>
    private void TweenPlay()
    {
        m_tcBg.PlayForward();
        m_tpBg.PlayForward();
        m_taBg.PlayForward();
    }

    /// <summary>
    /// 按钮反向播放动画
    /// </summary>
    private void TweenReverse()
    {
        m_tcBg.PlayReverse();
        m_tpBg.PlayReverse();
        m_taBg.PlayReverse();
    }

    /// <summary>
    /// 添加材料后 隐藏挂件
    /// </summary>
    public void HideWgtAfterAddMaterial()
    {
        if (m_bShow)
        {
            TweenReverse();
            m_bShow = false;
        }
    }

    /// <summary>
    /// 下拉选择装备类型按钮点击事件
    /// </summary>
    private void OnBtnKindSelect()
    {
        // UIButton.current is the button whose onClick is firing, so a click on child 3 yields
        // kind 3. A non-numeric name makes int.Parse throw.
        int i = int.Parse(UIButton.current.name);
        ChangeTargetKind(i);
    }

    /// <summary>
    /// 更改选择装备类型
    /// </summary>
    /// <param name="kind"></param>
    public void ChangeTargetKind(int kind)
    {
        m_parnet.ChangeTargetKind(kind);
        // Closes the panel only if it was open, so calling this from code while the panel is shut
        // plays no tween.
        HideWgtAfterAddMaterial();

        for (int i = 0; i < m_objSelectMask.Length; i++)
        {
            // Exactly one mask is shown for kinds 0 to 6; any other value hides all of them.
            m_objSelectMask[i].SetActive(i == kind);
        }

        ChangeBtnName(kind);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="kind"></param>
    public void Init(int kind)
    {
        m_parnet.ChangeTargetKind(kind);

        for (int i = 0; i < m_objSelectMask.Length; i++)
        {
            m_objSelectMask[i].SetActive(i == kind);
        }

        // Unlike ChangeTargetKind, this reverses the tweens without checking m_bShow, forcing the
        // closed state whatever it was before.
        TweenReverse();
        m_bShow = false;

        ChangeBtnName(kind);
    }

    /// <summary>
    /// 改变按钮文字
    /// </summary>
    /// <param name="index"></param>
    private void ChangeBtnName(int index)
    {
        // Kind 0 shows the default select label. Kinds 1 to 6 hide it and show Lbl_Color with a
        // localized kind name, so 4 gives the Ring text. Indices above 6 show Lbl_Color but keep
        // its previous text.
        if (index == 0)
        {
            m_lblSelectName.gameObject.SetActive(true);
            m_lblColor.gameObject.SetActive(false);
        }
        else
        {
            m_lblSelectName.gameObject.SetActive(false);
            m_lblColor.gameObject.SetActive(true);

            if(index == 1)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Weapon");
            }
            else if (index == 2)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Helmet");
            }
            else if (index == 3)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Armor");
            }
            else if (index == 4)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Ring");
            }
            else if (index == 5)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Trousers");
            }
            else if (index == 6)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Shoes");
            }
        }
    }
}
