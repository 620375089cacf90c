/*
 * Drives a dropdown that picks the material quality the compound widget filters by, using the same
 * toggle and tween flow as the kind dropdown but with four buttons. Button indices sit one above
 * quality values: button 0 maps to -1, which shows the default label, and buttons 1 to 3 map to
 * qualities 0 to 2. Selecting a quality forwards it to m_parnet.ChangeTargetQuality, closes the
 * panel if it is open, highlights the matching mask and relabels the toggle.
 */
using UnityEngine;
/// <summary>
/// 装备合成材料选择品阶挂件
/// </summary>
public class EquipCompoundQualitySelect
{
    private UnityEngine.GameObject m_objWgt;
    private EquipCompoundWgt m_parnet;
    private UIButton m_btnSelect;//选择按钮
    private UILabel m_lblSelectName;//选择按钮文字
    private UILabel m_lblColor;//选择按钮文字
    private TweenScale m_tcBg;//背景缩放动画
    private TweenAlpha m_taBg;//背景渐变动画
    private TweenPosition m_tpBg;//背景位移动画
    private bool m_bShow;
    private UIButton[] m_btnQuality = new UIButton[4];//选择材料品阶按钮 全部白绿蓝 三个
    private UnityEngine.GameObject[] m_objSelectMask = new UnityEngine.GameObject[4];//选择材料品阶按钮 全部白绿蓝 三个

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="parent"></param>
    public EquipCompoundQualitySelect(UnityEngine.GameObject obj, EquipCompoundWgt parent)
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
        m_tpBg = UIHelper.GetChild<TweenPosition>(m_objWgt, "Select");

        for (int i = 0; i < 4; i++)
        {
            m_btnQuality[i] = UIHelper.GetChild<UIButton>(m_objWgt, "Select/Grid/" + i.ToString());
            EventDelegate.Add(m_btnQuality[i].onClick, OnBtnQualitSelect);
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
            // Passing false tells the parent that the quality dropdown opened; the kind dropdown
            // passes true.
            m_parnet.HideSelectWgt(false);
        }
        else
        {
            TweenReverse();
            m_bShow = false;
        }
    }

    /// <summary>
    /// 添加材料后 隐藏挂件
    /// </summary>
    public void HideWgtAfterAddMaterial()
    {
        if(m_bShow)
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
    /// 品阶选择 按钮点击
    /// </summary>
    private void OnBtnQualitSelect()
    {
        int i = int.Parse(UIButton.current.name);

        // Button names are one above the quality value, so clicking button 2 sends 1 to the parent
        // unchanged.
        ChangeTargetQuality(i - 1);
    }

    /// <summary>
    /// 更改选择装备品阶
    /// </summary>
    /// <param name="color"></param>
    public void ChangeTargetQuality(int color)
    {
        m_parnet.ChangeTargetQuality(color);
        HideWgtAfterAddMaterial();

        for (int i = 0; i < 4; i++)
        {
            // Adds one back to get the button index, so quality 1 highlights mask 2 and -1
            // highlights mask 0; values outside -1 to 2 hide every mask.
            m_objSelectMask[i].SetActive(i == color + 1);
        }

        // For example, color 1 becomes index 2, which writes the Green text.
        ChangeBtnName(color + 1);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="quality"></param>
    public void Init(int quality)
    {
        m_parnet.ChangeTargetQuality(quality);

        for (int i = 0; i < 4; i++)
        {
            m_objSelectMask[i].SetActive(i == quality + 1);
        }

        // Closes the panel only if it is open, unlike the kind dropdown's Init, which always plays
        // the reverse tweens.
        HideWgtAfterAddMaterial();

        ChangeBtnName(quality + 1);
    }

    /// <summary>
    /// 改变按钮文字
    /// </summary>
    /// <param name="index"></param>
    private void ChangeBtnName(int index)
    {
        // Index 0 (quality -1) shows the default select label. Indices 1 to 3 show Lbl_Color with
        // the White, Green or Blue text, and higher indices leave its old text.
        if (index == 0)
        {
            m_lblSelectName.gameObject.SetActive(true);
            m_lblColor.gameObject.SetActive(false);
        }
        else
        {
            m_lblSelectName.gameObject.SetActive(false);
            m_lblColor.gameObject.SetActive(true);

            if (index == 1)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("White");
            }
            else if (index == 2)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Green");
            }
            else if (index == 3)
            {
                m_lblColor.text = DataManager.Instance.LanguageContainer.GetText("Blue");
            }
        }
    }
}
