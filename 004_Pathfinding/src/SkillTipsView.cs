/*
 * Shows a tooltip for one skill level, looked up from the static TempID and Lv, which must be set
 * before the view is shown. Init caches the icon and labels, OnShow fills them and re-lays out the
 * grid and background, and clicking the background or pressing escape hides it.
 */
using UnityEngine;

public class SkillTipsView : IView {
    public static int TempID;
    public static int Lv;  
    #region Component
    private UIBoundFitness _bk;
    private UISprite _NormalIcon;
    private UIRichGrid2 _allGrid;
    private UILabel _Name;
    private UILabel _Type;
    private UILabel _Lv;
    private UILabel _CD;
    private UILabel _Desc;
    #endregion

    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        _bk = this.GetChild<UIBoundFitness>("Bk");
        UIEventListener.Get(_bk.gameObject).onClick += Close;
        _NormalIcon = this.GetChild<UISprite>("Bk/NormalIcon/Icon");
        _allGrid = this.GetChild<UIRichGrid2>("Content/Container");
        _Name = this.GetChild<UILabel>("Content/Container/1Name");
        _Type = this.GetChild<UILabel>("Content/Container/2Type/Type");
        _Lv = this.GetChild<UILabel>("Content/Container/3Lv/Lv");
        _CD = this.GetChild<UILabel>("Content/Container/4CD/Label");
        _Desc = this.GetChild<UILabel>("Content/Container/5Desc/Label");
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        // The TempID/Lv pair is expected to exist in the container, because des is used directly
        // below.
        SkillDesc des = DataManager.Instance.SkillDescContainer.GetData(TempID, Lv);
        UIHelper.SetSkillIcon(_NormalIcon, des.m_strIcon);
        _Name.text = des.m_strName;
        _Type.text = UIHelper.GetSkillType(des.m_nIsBig, des.m_eSkill); 
        _Lv.text = des.m_nLv.ToString();
        // A cooldown of 0 is shown as "-" instead of "0".
        if (des.m_fCD != 0)
        {
            _CD.text = des.m_fCD.ToString();
        }
        else
        {
            _CD.text = "-";
        }
        _Desc.text = des.m_strDesc;

        // The layout is refreshed after the texts change: the content grid first, then the
        // background frame.
        _allGrid.Reposition();
        _bk.Reposition();
    }

    private void Close(GameObject obj)
    {
        Hide();
    }
}
