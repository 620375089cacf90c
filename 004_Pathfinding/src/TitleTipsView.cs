/*
 * Shows a tooltip for one title record, looked up by the static TempID, so a caller must set
 * TempID before the view is shown. Init binds the widgets, and a click on the background closes
 * the tip. OnShow fills them from the record and shows the name as text when the icon sprite is
 * not valid. It then repositions the grid and background so the layout fits the shown content.
 */
using UnityEngine;

public class TitleTipsView : IView
{
    /// <summary>
    /// Read only in OnShow, so it must hold the wanted title ID before each show.
    /// </summary>
    public static int TempID;

    private UIBoundFitness _bk;
    private UISprite _NormalIcon;
    private UILabel _Name;
    private UILabel[] _Attrs = new UILabel[4];
    private UIRichGrid2 _allGrid;
    private UILabel _Desc;

    public TitleTipsView()
    {

    }

    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        _bk = GetChild<UIBoundFitness>("Bk");
        UIEventListener.Get(_bk.gameObject).onClick += Close;
        _NormalIcon = GetChild<UISprite>("Bk/NormalIcon/Icon");
        _Name = GetChild<UILabel>("Bk/NormalIcon/Label");
        _allGrid = GetChild<UIRichGrid2>("Content/Container");
        // Index i is bound to child "(i+1)Attr", so labels 0 to 3 are the children "1Attr" to
        // "4Attr".
        for(int i = 0; i < 4; i++)
        {
            _Attrs[i] = GetChild<UILabel>("Content/Container/1Attr/Grid/" + (i+1) + "Attr");
        }
        _Desc = GetChild<UILabel>("Content/Container/2Desc/Label");
    }

    public override EscapeState OnEscape() {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        TitleDesc data=DataManager.Instance.TitleDescContainer.GetData(TempID);
        _NormalIcon.spriteName=data.m_icon;
        // When the sprite name does not resolve, the icon is hidden and the name label shows the
        // title name instead.
        if(!_NormalIcon.isValid)
        {
            _NormalIcon.gameObject.SetActive(false);
            _Name.gameObject.SetActive(true);
            _Name.text=data.m_name;
        }
        else
        {
            _Name.gameObject.SetActive(false);
        }
        for(int i=0;i<data.m_effect.Length;i++)
        {
            _Attrs[i].text= UIHelper.GetIdentifyAttr(data.m_effect[i].Key,data.m_effect[i].Value);
            _Attrs[i].gameObject.SetActive(true);
        }
        // Labels beyond the effect count are hidden. For example, 2 effects fill labels 0 and 1
        // and hide labels 2 and 3.
        for(int i=data.m_effect.Length;i<_Attrs.Length;i++)
        {
            _Attrs[i].gameObject.SetActive(false);
        }
        _Desc.text= data.m_desc;
        // Both repositions run after text and visibility change, so the grid and background fit
        // the final content.
        _allGrid.Reposition();
        _bk.Reposition();
    }
     private void Close(GameObject obj)
    {
        Hide();
    }
}
