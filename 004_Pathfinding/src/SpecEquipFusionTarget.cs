/*
 * Controls the result slot of the equipment fusion panel. The slot shows either a chosen equipment
 * looked up by Uid or a predicted result built from a quality and a position, and it plays fake
 * animation copies placed under it. UpdateData and UpdateResult leave the sprite and m_curColor
 * that InitAniObj and InitFailAniObj copy onto the animated object, so one of them must run first.
 * Reset returns the slot to its empty values, and a click on the slot hands it to EquipCompoundWgt
 * through OnReturnMaterial.
 */
using UnityEngine;

public class SpecEquipFusionTarget
{
    private GameObject m_obj;
    private EquipCompoundWgt m_EquipCompoundWgt;
    private UISprite m_sprIcon;
    private UISprite m_sprRank;
    private UISprite m_sprEffect;
    private UILabel m_lblName;
    private UILabel m_lblLv;
    private UIButton m_btnItem;
    private UISprite m_sprRandom;
    private GameObject m_objEffect;
    private EquipManager m_EquipManager;
    //策划保留参数
    public long m_curItemId = 0;
    /// <summary>
    /// Quality colour of what the slot shows, and -1 when it is empty; the animation setup passes
    /// it to the quality icon and effect helpers.
    /// </summary>
    public int m_curColor = -1;
    /// <summary>
    /// Kind taken from BaseData.m_kind; it is 0 after Reset, and UpdateResult does not change it.
    /// </summary>
    public int m_curPos = 0;
    public SpecEquipFusionTarget(GameObject obj, EquipCompoundWgt wgt)
    {
        m_obj = obj;
        m_EquipCompoundWgt = wgt;
        m_EquipManager = GamePlayer.Instance.GetEquipManager();
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_btnItem = m_obj.GetComponent<UIButton>();
        EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
        m_sprIcon = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
        m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
        m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
        m_sprRandom = UIHelper.GetChild<UISprite>(m_obj, "Spr_Random");
        m_objEffect = UIHelper.GetChild(m_obj, "Effect");
        m_lblLv = UIHelper.GetChild<UILabel>(m_obj, "Lbl_IntenLv");
    }
    /// <summary>
    /// 提供数据,显示目标
    /// </summary>
    /// <param name="equipUid"></param>
    public void UpdateData(long equipUid)
    {
        m_objEffect.SetActive(false);
        m_curItemId = equipUid;
        // If the Uid matches no equipment, only m_curItemId changes, and the icon, name and
        // m_curColor keep what was shown before.
        Equip newEquip = m_EquipManager.GetEquip(equipUid);
        if (newEquip != null)
        {
            m_curColor = newEquip.BaseData.m_color;
            m_curPos = newEquip.BaseData.m_kind;
            m_obj.SetActive(true);
            m_sprIcon.gameObject.SetActive(true);
            UIHelper.SetEquipIcon(m_sprIcon, newEquip.BaseData.m_resCode);
            UIHelper.SetItemEffect(m_sprEffect, newEquip.BaseData.m_color);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(newEquip.BaseData.m_color);
            m_lblName.text = newEquip.BaseData.m_name;
            m_lblName.color = UIHelper.GetQualityColor(newEquip.BaseData.m_color);
            m_sprRandom.gameObject.SetActive(false);
            if (newEquip.IntenLv > 0)
                m_lblLv.text = string.Format("+{0}", newEquip.IntenLv);
            else
                m_lblLv.text = string.Empty;
        }
    }


    /// <summary>
    /// With ifRandom, the name and icon are built with position 0 and m_curColor takes the quality.
    /// Otherwise pos is used for both and m_curColor is left unchanged.
    /// </summary>
    public void UpdateResult(bool ifRandom, int quality, int pos)
    {
        m_objEffect.SetActive(false);
        m_lblLv.text = string.Empty;
        if (ifRandom)
        {
            m_obj.SetActive(true);
            m_sprIcon.gameObject.SetActive(true);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(quality);
            m_lblName.text = UIHelper.GetSpecKindEquipName(0, quality, 0);
            UIHelper.SetItemEffect(m_sprEffect, quality);
            UIHelper.SetItemIcon(m_sprIcon, UIHelper.GetCommonEquipResCode(quality, 0));
            m_curColor = quality;
            m_sprRandom.gameObject.SetActive(false);
        }
        else
        {
            m_obj.SetActive(true);
            m_sprIcon.gameObject.SetActive(true);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(quality);
            m_lblName.text = UIHelper.GetSpecKindEquipName(pos, quality, 0);
            UIHelper.SetItemIcon(m_sprIcon, UIHelper.GetCommonEquipResCode(quality, pos));
            m_sprRandom.gameObject.SetActive(false);
            m_sprRandom.spriteName = UIHelper.GetEquipCommonIcon(pos);
            UIHelper.SetItemEffect(m_sprEffect, quality);
        }
    }



    public void ShowWgt()
    {
        m_obj.SetActive(true);
    }
    public void HideWgt()
    {
        m_obj.SetActive(false);
        m_objEffect.SetActive(false);
    }

    public void PlayEffect()
    {
        m_objEffect.SetActive(true);
    }

    /// <summary>
    /// 界面中有两个动画object,下面的是提供动画的object.
    /// </summary>
    public void InitAniObj()
    {
        // The copy takes m_sprIcon's current sprite name, so it mirrors whatever UpdateData or
        // UpdateResult last showed.
        UISprite mainObj = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
        UISprite sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/Spr_Rank");
        UISprite sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/sprEffect");
        //初始化动画参数
        UIHelper.SetItemIcon(mainObj, m_sprIcon.spriteName);
        UIHelper.SetItemEffect(sprEffect, m_curColor);
        sprRank.spriteName = UIHelper.GetQualityIcon(m_curColor);
        mainObj.gameObject.SetActive(true);

        //播放动画
        UnityEngine.Animation ani = mainObj.transform.GetComponent<Animation>();
        ani.Play();
    }

    public void HideAniObj()
    {
        UISprite mainObj = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
        mainObj.gameObject.SetActive(false);
        UnityEngine.Animation ani = mainObj.transform.GetComponent<Animation>();
        // Rewind puts the clip back at its start, so the next InitAniObj plays it from the
        // beginning.
        ani.Rewind();
    }
    public void InitFailAniObj()
    { 
        // Works like InitAniObj but activates Spr_GemTemp2, and it also queues a float message.
        UISprite mainObj = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
        UISprite sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/Spr_Rank");
        UISprite sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp/sprEffect");
        //初始化动画参数
        UIHelper.SetItemIcon(mainObj, m_sprIcon.spriteName);
        UIHelper.SetItemEffect(sprEffect, m_curColor);
        sprRank.spriteName = UIHelper.GetQualityIcon(m_curColor);
        mainObj.gameObject.SetActive(true);

        //播放动画
        UnityEngine.Animation ani = mainObj.transform.GetComponent<Animation>();
        ani.Play();
        // The failure message is shown one second after the animation starts, through a named
        // timer.
        TimerManager.Instance.AddTimer("ShowFusionGemFail", 1, ShowFusionGemFail);
    }

    void ShowFusionGemFail()
    {
        GUIManager.Instance.ShowFloatView("FusionGemFail");
    }

    public void HideFailAniObj()
    {
        UISprite mainObj = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
        mainObj.gameObject.SetActive(false);
        UnityEngine.Animation ani = mainObj.transform.GetComponent<Animation>();
        ani.Rewind();
    }

    /// <summary>
    /// Unlike Reset, this hides only the icon and the effect and keeps the name, the level label
    /// and the stored values.
    /// </summary>
    public void HideResult()
    {
        m_sprIcon.gameObject.SetActive(false);
        m_objEffect.SetActive(false);
    }
    /// <summary>
    /// 临时隐藏数据
    /// </summary>
    public void TemporarilyHide()
    {
        // Only the name label is cleared; the icon and the stored ids stay.
        m_lblName.text = string.Empty;
    }

    public void Reset()
    {
        m_objEffect.SetActive(false);
        m_curItemId = 0;
        m_curColor = -1;
        m_curPos = 0;
        m_lblName.text = string.Empty;
        m_sprIcon.gameObject.SetActive(false);
        m_sprRandom.gameObject.SetActive(false);
        m_lblLv.text = string.Empty;
    }

    private void OnBtnItemClick()
    {
        // Passes this target to the owner's OnReturnMaterial.
        m_EquipCompoundWgt.OnReturnMaterial(this);
    }
}
