/*
 * Displays a tap-to-close tip for a currency or resource kind, choosing the name, icon, type label
 * and description from the static ItemType. A caller sets ItemType before showing the view, and
 * OnShow reads it each time, first for the type label and then for the rest of the content. After
 * the texts change, the content grid and background are repositioned to fit. Tapping the
 * background or pressing escape hides the view.
 */
using UnityEngine;
using System;

public class CommonTipsView : IView
{
    /// <summary>
    /// Static, so it must be assigned before the view is shown; each OnShow reads whatever value
    /// was set last.
    /// </summary>
    public static TipType ItemType;

    UIBoundFitness _bk;
    UISprite _NormalIcon;
    UIRichGrid2 _allGrid;

    UILabel _Name;
    UILabel _Type;
    UILabel _Desc;

    protected override void Init()
    {
        // Shown on the tip layer and kept off the view stack.
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        
        _bk = GetChild<UIBoundFitness>("Bk");
        // Tapping the background is what closes the tip.
        UIEventListener.Get(_bk.gameObject).onClick += Close;
        _NormalIcon = GetChild<UISprite>("Bk/NormalIcon/Icon");

        _allGrid = GetChild<UIRichGrid2>("Content/Container");
        _Name = GetChild<UILabel>("Content/Container/1Name");
        _Type = GetChild<UILabel>("Content/Container/2Type/Type");
        _Desc = GetChild<UILabel>("Content/Container/3Desc/Label");
    }

    /// <summary>
    /// Escape hides the tip and reports Hide as the resulting state.
    /// </summary>
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        //描述类型
        if (ItemType == TipType.Gold || ItemType == TipType.Coin ||
            ItemType == TipType.GreenHeroSoul || ItemType == TipType.BlueHeroSoul ||
            ItemType == TipType.PurpleHeroSoul || ItemType == TipType.OrangeHeroSoul
            || ItemType == TipType.ForceContribution || ItemType == TipType.ForceBuild || ItemType == TipType.ForceCapital)
        {
            // Gold, coin, the four hero soul colours and the three force values share this one
            // type label.
            _Type.text = UIHelper.GetItemType(11);
        }
        else if (ItemType == TipType.Exp || ItemType == TipType.HeroExp)
        {
            // Both experience kinds share a second type label.
            _Type.text = UIHelper.GetItemType(12);
        }
        else if(ItemType == TipType.Tili || ItemType == TipType.MaxTili)
        {
           // Kinds with no branch here, such as Rep and StrengthOfFaith, leave _Type holding the
           // text from the previous show.
           _Type.text = UIHelper.GetReplaceText("tili");
        }


        //设置数据
        if (ItemType == TipType.Coin)
        {
            // Each branch sets name, icon and description; an ItemType matching no branch leaves
            // all three unchanged from the last display.
            _Name.text = DataManager.Instance.LanguageContainer.GetText("Money");
            UIHelper.SetItemIcon(_NormalIcon, "coin");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("CoinCommonDesc");
        }
        else if (ItemType == TipType.Gold)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("Gold");
            UIHelper.SetItemIcon(_NormalIcon, "gold");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("GoldCommonDesc");
        }
        else if (ItemType == TipType.Exp)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("Exp");
            UIHelper.SetItemIcon(_NormalIcon, "exp");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("ExpCommonDesc");
        }
        else if (ItemType == TipType.HeroExp)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("HeroExp");
            UIHelper.SetItemIcon(_NormalIcon, "hero_exp");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("HeroExpCommonDesc");
        }
        else if (ItemType == TipType.Rep)
        {
            _Name.text =  DataManager.Instance.LanguageContainer.GetText("Reputation");
            UIHelper.SetItemIcon(_NormalIcon, "reputation");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("RepCommonDesc");
        }
        else if (ItemType == TipType.GreenHeroSoul)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("GreenHeroSoul");
            // The hero soul icon is looked up from the enum's integer value, while the name key
            // differs per colour.
            UIHelper.SetItemIcon(_NormalIcon, UIHelper.GetHeroSoulSpriteName((int)ItemType));
            // All four hero soul colours share one description key.
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("HeroSoulDesc");
        }
        else if (ItemType == TipType.BlueHeroSoul)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("BlueHeroSoul");
            UIHelper.SetItemIcon(_NormalIcon, UIHelper.GetHeroSoulSpriteName((int)ItemType));
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("HeroSoulDesc");
        }
        else if (ItemType == TipType.PurpleHeroSoul)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("PurpleHeroSoul");
            UIHelper.SetItemIcon(_NormalIcon, UIHelper.GetHeroSoulSpriteName((int)ItemType));
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("HeroSoulDesc");
        }
        else if (ItemType == TipType.OrangeHeroSoul)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("OrangeHeroSoul");
            UIHelper.SetItemIcon(_NormalIcon, UIHelper.GetHeroSoulSpriteName((int)ItemType));
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("HeroSoulDesc");
        }
        else if (ItemType == TipType.Tili)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("tili");
            UIHelper.SetItemIcon(_NormalIcon, "tili");
            // Tili and MaxTili differ in name and icon but share one description key.
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("tiliDesc");
        }
        else if (ItemType == TipType.MaxTili)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("maxTili");
            UIHelper.SetItemIcon(_NormalIcon, "maxTili");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("tiliDesc");
        }
        else if (ItemType == TipType.ForceContribution)
        {

            _Name.text = DataManager.Instance.LanguageContainer.GetText("ForceContribution");
            UIHelper.SetItemIcon(_NormalIcon, "ForceContribution");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("ForceContributionDesc");
        }
        else if (ItemType == TipType.ForceBuild)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("ForceBuild");
            UIHelper.SetItemIcon(_NormalIcon, "ForceBuild");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("ForceBuildDesc");
        }
        else if (ItemType == TipType.ForceCapital)
        {
            _Name.text = DataManager.Instance.LanguageContainer.GetText("ForceCapital");
            UIHelper.SetItemIcon(_NormalIcon, "ForceCapital");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("ForceCapitalDesc");
        }else if (ItemType == TipType.StrengthOfFaith)
        {
            // StrengthOfFaith sets content here but has no branch in the type-label chain above.
            _Name.text = DataManager.Instance.LanguageContainer.GetText("StrengthOfFaith");
            UIHelper.SetItemIcon(_NormalIcon, "StrengthOfFaith");
            _Desc.text = DataManager.Instance.LanguageContainer.GetText("StrengthOfFaithDesc");
        }

        // The grid is laid out before the background is fitted, so the background sizes itself to
        // the new text lengths.
        _allGrid.Reposition();
        _bk.Reposition();
    }

    /// <summary>
    /// Matches the click delegate signature so it can be attached to the background; the clicked
    /// object is ignored.
    /// </summary>
    void Close(GameObject obj)
    {
        Hide();
    }
}
