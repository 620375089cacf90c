/*
 * Fills a tooltip for one item, whose id is read from the static TempID when the view is shown.
 * OnShow looks up the item data and picks the icon and an optional fragment overlay from the
 * resource code. It colours the background and name by quality, and shows or hides the attribute,
 * usage and requirement sections by the item's main and sub types. The nested grids and the
 * background are then repositioned; clicking the background or pressing escape hides the tip.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class ItemTipsView : IView
{
    /// <summary>
    /// Id of the item to display. It must be set before the view is shown, because OnShow reads it
    /// only at that point.
    /// </summary>
    public static int TempID;
    private UIBoundFitness _bk;
    private UISprite _BkQuality;
    private UISprite _NormalIcon;
    private UISprite _NormalFragment;
    private UIRichGrid2 _allGrid;
    private UISprite _NormalQuality;
    private UISprite _NormalEffect;
    private UILabel _Name;
    private UILabel _Type;
    private GameObject _Attr;
    private UILabel _AttrLab;
    private GameObject _Use;
    private UILabel _UseLab;

    private UIRichGrid2 _DescGrid;
    private UILabel _DescLab;
    private UILabel _DescLab2;

    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        this.m_IsStack = false;
        _bk = base.GetChild<UIBoundFitness>("Bk");
        UIEventListener.Get(_bk.gameObject).onClick += this.Close;
        _BkQuality = base.GetChild<UISprite>("Bk/BkQuality");
        _NormalIcon = base.GetChild<UISprite>("Bk/NormalIcon/Icon");
        _NormalQuality = base.GetChild<UISprite>("Bk/NormalIcon/Icon/back");
        _NormalEffect = base.GetChild<UISprite>("Bk/NormalIcon/Icon/sprEffect");
        _NormalFragment = base.GetChild<UISprite>("Bk/NormalIcon/Icon/fragment");

        _allGrid = base.GetChild<UIRichGrid2>("Content/Container");
        _Name = base.GetChild<UILabel>("Content/Container/1Name");
        _Type = base.GetChild<UILabel>("Content/Container/2Type/Type");
        _Attr = GetChild("Content/Container/3Attr");
        _AttrLab = base.GetChild<UILabel>("Content/Container/3Attr/Label");
        _Use = GetChild("Content/Container/4Use");
        _UseLab = base.GetChild<UILabel>("Content/Container/4Use/Label");
        _DescGrid = base.GetChild<UIRichGrid2>("Content/Container/5Desc/Grid");
        _DescLab = base.GetChild<UILabel>("Content/Container/5Desc/Grid/Label1");
        _DescLab2 = base.GetChild<UILabel>("Content/Container/5Desc/Grid/Label2");
    }
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }
    protected override void OnShow()
    {
        var data = DataManager.Instance.ItemDescContainer.GetItemData(TempID);
        _BkQuality.color = UIHelper.GetQualityColor(data.m_color);
        // The resource code is either a single icon name or parts separated by '#': a numeric
        // kind, an icon name and a fragment overlay icon. The overlay is hidden first and shown
        // again only in the multi-part case.
        var iconArr = data.m_resCode.Split('#');
        _NormalFragment.gameObject.SetActive(false);
        if (iconArr.Length == 1)
        {
            //mainType=2碎片无eqType，碎片只用道具icon
            if (data.m_mainType == 2)
            {
                // Within main type 2, only id 1 uses the regular item icon; every other id uses
                // the soul icon set.
                if (data.m_id == 1)
                {
                    UIHelper.SetItemIcon(_NormalIcon, data.m_resCode);
                }
                else
                {
                    //武将突破材料专用icon(武loading魂的一部分)
                    UIHelper.SetSoulIcon(_NormalIcon, data.m_resCode);
                }
            }//技能书用武loading魂的icon
            else if (data.m_mainType == 8 && data.m_subType == 8)
            {
                UIHelper.SetSoulIcon(_NormalIcon, data.m_resCode);
            }
            else
            {
                UIHelper.SetItemIcon(_NormalIcon, data.m_resCode);
            }
        }
        else
        {
            // The first part must parse as an integer, or Int32.Parse throws. Kind 2 applies the
            // single-code icon rules to the second part, kind 1 uses the equipment icon, and any
            // other kind leaves the icon unchanged. The third part is always used as the overlay,
            // so "2#A#B" gives icon A with overlay B.
            int nType = Int32.Parse(iconArr[0]);
            if (nType == 2)
            {
                if (data.m_mainType == 2)
                {
                    if (data.m_id == 1)
                    {
                        UIHelper.SetItemIcon(_NormalIcon, iconArr[1]);
                    }
                    else
                    {
                        //武将突破材料专用icon(武loading魂的一部分)
                        UIHelper.SetSoulIcon(_NormalIcon, iconArr[1]);
                    }
                }
                else if (data.m_mainType == 8 && data.m_subType == 8)
                {
                    UIHelper.SetSoulIcon(_NormalIcon, iconArr[1]);
                }
                else
                {
                    UIHelper.SetItemIcon(_NormalIcon, iconArr[1]);
                }
            }
            else if (nType == 1)
            {
                UIHelper.SetEquipIcon(_NormalIcon, iconArr[1]);
            }
            UIHelper.SetItemIcon(_NormalFragment, iconArr[2]);
            _NormalFragment.gameObject.SetActive(true);
        }

        _NormalQuality.spriteName = UIHelper.GetQualityIcon(data.m_color);
        UIHelper.SetItemEffect(_NormalEffect, data.m_color);

        _Name.text = data.m_name;
        _Name.color = UIHelper.GetQualityColor(data.m_color);
        _Type.text = UIHelper.GetItemType(data.m_mainType, data.m_subType);
        // Main type 1 shows an attribute line built from the first field of m_attrValue (a string)
        // and the second (an integer).
        if (data.m_mainType == 1)
        {
            _Attr.SetActive(true);
            string attrType = XmlHelper.GetStrValue(data.m_attrValue, 0);
            int nAttr = XmlHelper.GetIntValue(data.m_attrValue, 1);
            _AttrLab.text = UIHelper.GetIdentifyAttr(attrType, nAttr);
        }
        else
        {
            _Attr.SetActive(false);
        }
        // An empty usage string hides the section. Otherwise, literal backslash-n pairs in the
        // data become real line breaks.
        if (data.m_usage == string.Empty)
        {
            _Use.SetActive(false);
        }
        else
        {
            _UseLab.text = data.m_usage.Replace(@"\n","\n");
            _Use.SetActive(true);
        }
        _DescLab.text = data.m_desc.Replace(@"\n","\n");
        _DescLab.gameObject.SetActive(true);
        // The second description line is chosen in this order. Type 1 shows a level requirement
        // only when it is above zero. Types 3 and 4 and the 8/8 pair show one required army type.
        // Type 6 lists every army type in the mask. Any other type shows a level requirement when
        // it is above zero; otherwise the line is hidden.
        if (data.m_mainType == 1)
        {
            if (data.m_reqLv > 0)
            {
                _DescLab2.gameObject.SetActive(true);
                _DescLab2.text = UIHelper.GetReplaceText("ItemGemReq", data.m_reqLv);
            }
            else
            {
                _DescLab2.gameObject.SetActive(false);
            }

        }
        else if (data.m_mainType == 3 || data.m_mainType == 4 || (data.m_mainType == 8 && data.m_subType == 8))
        {
            _DescLab2.gameObject.SetActive(true);
            _DescLab2.text = UIHelper.GetReplaceText("ItemSkillReq", UIHelper.GetArmyType((EMili)data.m_reqArmy));
        }
        else if (data.m_mainType == 6)
        {
            string armyType = String.Empty;
            // Here m_reqArmy is read as a bit mask, unlike types 3 and 4, which cast it to a
            // single EMili. Names are added in a fixed order with the localized "or" text between
            // them. For example, a mask with the Qiang and Gong bits gives the Qiang name, "or",
            // then the Gong name.
            EMiliMask armyMask = (EMiliMask)data.m_reqArmy;
            if ((armyMask & EMiliMask.MT_Qiang) != 0)
            {
                armyType += UIHelper.GetArmyType(EMili.MT_Qiang);
            }
            if ((armyMask & EMiliMask.MT_Qi) != 0)
            {
                if (armyType != String.Empty)
                {
                    armyType += DataManager.Instance.LanguageContainer.GetText("or");
                }
                armyType += UIHelper.GetArmyType(EMili.MT_Qi);
            }
            if ((armyMask & EMiliMask.MT_Gong) != 0)
            {
                if (armyType != String.Empty)
                {
                    armyType += DataManager.Instance.LanguageContainer.GetText("or");
                }
                armyType += UIHelper.GetArmyType(EMili.MT_Gong);
            }
            if ((armyMask & EMiliMask.MT_Ceshi) != 0)
            {
                if (armyType != String.Empty)
                {
                    armyType += DataManager.Instance.LanguageContainer.GetText("or");
                }
                armyType += UIHelper.GetArmyType(EMili.MT_Ceshi);
            }
            _DescLab2.gameObject.SetActive(true);
            _DescLab2.text = UIHelper.GetReplaceText("ItemInnateSkillReq", armyType);
        }
        else if (data.m_reqLv > 0)
        {
            _DescLab2.gameObject.SetActive(true);
            _DescLab2.text = UIHelper.GetReplaceText("ItemOtherReq", data.m_reqLv);
        }
        else
        {
            _DescLab2.gameObject.SetActive(false);
        }
        // Once section visibility is settled, layout runs from the inside out: the description
        // grid, then the container grid that holds it, then the background fit.
        _DescGrid.Reposition();
        _allGrid.Reposition();
        _bk.Reposition();


    }
    /// <summary>
    /// Click handler for the background; the clicked object is ignored.
    /// </summary>
    private void Close(GameObject obj)
    {
        Hide();
    }
}
