/*
 * Shows a tooltip popup with one piece of equipment's details, filled from the static Type, TempID
 * and Eq fields that a caller sets before the view is shown. Init looks up every widget once by
 * hierarchy path and wires background clicks to Close. OnShow then resolves a template id, reads
 * its EquipmentsDesc and fills each section in turn: name and enhancement, required level, army
 * restriction, base, gem, wash, ShenQi attribute and skill, and refine rows. Sections with nothing
 * to show are hidden, the grids are repositioned, and one of three icon frames is picked by
 * quality. In TempId mode only template data exists, so the gem and wash sections stay hidden and
 * every refine row is gray.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipTipsView : IView
{
    /// <summary>
    /// Selects where OnShow reads from: TempId uses only the static TempID template, while Data
    /// uses the owned Equip in Eq and adds its gems, wash attributes, enhancement level and refine
    /// stars.
    /// </summary>
    public enum InputDataType
    {
        TempId,
        Data,
    }

    /// <summary>
    /// Static, so it is set on the class rather than on an instance; OnShow reads Type, TempID and
    /// Eq each time it runs, and Eq must be non-null when Type is Data.
    /// </summary>
    public static InputDataType Type;

    public static int TempID;
    public static Equip Eq;

    private UIBoundFitness _bk;
    private UISprite _BkQuality;

    private GameObject _Content;
    private UIScrollView _svContent;
    private GameObject _BkHide;
    
    //Icon
    private GameObject _ObjShenQiIcon;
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




    //Data
    private UIRichGrid2 _allGrid;

    private UILabel _Name;
    private UILabel _IntenLv;
    private UILabel _Lv;
    private GameObject _LvTitle;
    private UILabel _ArmyType;
    private GameObject _ArmyTypeTitle;

    private GameObject _base;
    private UIGrid _baseGrid;
    /// <summary>
    /// Three fixed rows. OnShow indexes them by attribute position, so a template may list at most
    /// three base attributes; unused rows are hidden.
    /// </summary>
    private UILabel[] _baseAttrTitle = new UILabel[3];
    private UILabel[] _baseAttr = new UILabel[3];

    private GameObject _gem;
    private UIGrid _gemGrid;
    /// <summary>
    /// Three gem slots. OnShow fills one per gem in Eq.GemList and hides the rest, so an equip may
    /// carry at most three gems.
    /// </summary>
    private UISprite[] _gemSpr = new UISprite[3];
    private UISprite[] _gemQuality = new UISprite[3];
    private UISprite[] _gemEffect = new UISprite[3];
    private UILabel[] _gemAttr = new UILabel[3];

    private GameObject _wash;
    private UIGrid _washGrid;
    /// <summary>
    /// Five wash rows, filled by position from Eq.WashAttrList.
    /// </summary>
    private UILabel[] _washAttr = new UILabel[5];

    private GameObject _ShenQiData;
    private UIGrid _ShenQiDataGrid;
    private UILabel _ExclusiveHero1;
    private UILabel[] _ShenQiDataAttr = new UILabel[3];

    private GameObject _ShenQiSkill;
    private UIGrid _ShenQiSkillGrid;
    private UILabel _ExclusiveHero2;
    /// <summary>
    /// Two skill rows, indexed directly by position in the template's m_fateSkill array.
    /// </summary>
    private UILabel[] _ShenQiSkillAttr = new UILabel[2];

    private GameObject _refine;
    private UIGrid _refineGrid;
    private UILabel _ExclusiveHero3;
    /// <summary>
    /// Five refine rows. The count of 5 is also hard-coded in OnShow's hiding loops.
    /// </summary>
    private UILabel[] _refineAttr = new UILabel[5];

    public EquipTipsView()
    {
    }

    protected override void Init()
    {
        // Puts the view on the tip layer and marks it as non-stacking; both fields belong to
        // IView.
        m_Layer = UILayer.Tip;
        m_IsStack = false;

        _bk = GetChild<UIBoundFitness>("Bk");
        _BkQuality = GetChild<UISprite>("Bk/BkQuality");
        _BkHide = GetChild("Bk/Sprite");
        // A click on either the background or its child sprite closes the tip.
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
        _IntenLv = UIHelper.GetChild<UILabel>(_Name.gameObject, "Lv");
        _LvTitle = GetChild("Content/Container/2Lv"); ;
        _Lv = GetChild<UILabel>("Content/Container/2Lv/2Lv/Lv");
        _ArmyTypeTitle = GetChild("Content/Container/3ArmyType"); ;
        _ArmyType = GetChild<UILabel>("Content/Container/3ArmyType/3ArmyType/ArmyType");

        _base = GetChild("Content/Container/4BaseData");
        _baseGrid = GetChild<UIGrid>("Content/Container/4BaseData/Grid");
        // Paths use one-based child names, so i = 0 to 2 resolves ".../Grid/1Attr" through
        // ".../Grid/3Attr".
        for (int i = 0; i < 3; i++)
        {
            _baseAttrTitle[i] = GetChild<UILabel>("Content/Container/4BaseData/Grid/" + (i + 1) + "Attr");
            _baseAttr[i] = GetChild<UILabel>("Content/Container/4BaseData/Grid/" + (i + 1) + "Attr/Value");
        }

        _gem = GetChild("Content/Container/5GemData");
        _gemGrid = GetChild<UIGrid>("Content/Container/5GemData/Grid");
        for (int i = 0; i < 3; i++)
        {
            _gemSpr[i] = GetChild<UISprite>("Content/Container/5GemData/Grid/" + (i + 1) + "Attr");
            _gemQuality[i] = GetChild<UISprite>("Content/Container/5GemData/Grid/" + (i + 1) + "Attr/Sprite");
            _gemEffect[i] = GetChild<UISprite>("Content/Container/5GemData/Grid/" + (i + 1) + "Attr/sprEffect");
            _gemAttr[i] = GetChild<UILabel>("Content/Container/5GemData/Grid/" + (i + 1) + "Attr/Label");
        }


        _wash = GetChild("Content/Container/6WashData");
        _washGrid = GetChild<UIGrid>("Content/Container/6WashData/Grid");
        for (int i = 0; i < 5; i++)
        {
            _washAttr[i] = GetChild<UILabel>("Content/Container/6WashData/Grid/" + (i + 1) + "Attr");
        }

        _ShenQiData = GetChild("Content/Container/7ShenQiData");
        _ShenQiDataGrid = GetChild<UIGrid>("Content/Container/7ShenQiData/Grid");
        _ExclusiveHero1 = GetChild<UILabel>("Content/Container/7ShenQiData/ExclusiveHero");
        for (int i = 0; i < 3; i++)
        {
            _ShenQiDataAttr[i] = GetChild<UILabel>("Content/Container/7ShenQiData/Grid/" + (i + 1) + "Attr");
        }

        _ShenQiSkill = GetChild("Content/Container/8ShenQiSkill");
        _ShenQiSkillGrid = GetChild<UIGrid>("Content/Container/8ShenQiSkill/Grid");
        _ExclusiveHero2 = GetChild<UILabel>("Content/Container/8ShenQiSkill/ExclusiveHero");
        for (int i = 0; i < 2; i++)
        {
            _ShenQiSkillAttr[i] = GetChild<UILabel>("Content/Container/8ShenQiSkill/Grid/" + (i + 1) + "Attr");
        }

        _refine = GetChild("Content/Container/9RefineData");
        _refineGrid = GetChild<UIGrid>("Content/Container/9RefineData/Grid");
        _ExclusiveHero3 = GetChild<UILabel>("Content/Container/9RefineData/ExclusiveHero");
        for (int i = 0; i < 5; i++)
        {
            _refineAttr[i] = GetChild<UILabel>("Content/Container/9RefineData/Grid/" + (i + 1) + "Attr");
        }

    }

    public override EscapeState OnEscape()
    {
        // Escape hides the tip and reports EscapeState.Hide to the caller.
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        // Resets the scroll view first so each show starts from the scroll view's reset position,
        // not from where the last one was scrolled.
        _svContent.ResetPosition();
        int tempId = -1;
        string icon;
        int quality;
        int reqLv;
        int intenLv = 0;
        KeyValuePair<string, int>[] baseAttrs = null;

        List<ItemDesc> gemList = null;
        int refineStar = 0;
        List<Equip.WashData> washList = null;

        KeyValuePair<string, int>[] ShenQiDataAttrs = null;
        KeyValuePair<int, int>[] ShenQiDataSkill = null;
        HeroDesc hero = null;
        // Only Data mode fills gemList, washList, intenLv and refineStar. In TempId mode they keep
        // their defaults (null, null, 0, 0), which later hides the gem and wash sections.
        if (Type == InputDataType.TempId)
        {
            tempId = TempID;
        }
        else if (Type == InputDataType.Data)
        {
            tempId = Eq.TempId;
            gemList = new List<ItemDesc>();
            // Each gem's template id is turned into its ItemDesc, in the order the GemList
            // dictionary yields its values.
            foreach (Equip.GemData data in Eq.GemList.Values)
            {
                ItemDesc item = DataManager.Instance.ItemDescContainer.GetItemData(data.m_TempId);
                gemList.Add(item);
            }
            washList = Eq.WashAttrList;
            intenLv = Eq.IntenLv;
            refineStar = Eq.RefineStar;
        }
        EquipmentsDesc data2 = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempId);
        // An unknown template logs an error and returns before any widget is touched, so the popup
        // keeps whatever the previous show displayed.
        if (data2 == null)
        {
            Debuger.LogError("equipt : " + TempID + "  is not exit!");
            return;
        }
        else
        {
            icon = data2.m_resCode;
            quality = data2.m_color;
            reqLv = data2.m_reqLv;
            baseAttrs = data2.m_attr;

            // A fate hero id of 0 means none. hero then stays null, and both ShenQi sections are
            // hidden further down.
            if (data2.m_fateHeroId != 0)
            {
                hero = DataManager.Instance.HeroDesContainer.GetData(data2.m_fateHeroId);
                ShenQiDataAttrs = data2.m_fateAttr;
                ShenQiDataSkill = data2.m_fateSkill;
            }
        }
        _BkQuality.color = UIHelper.GetQualityColor(quality);

        // TempId mode builds the name from the template alone; Data mode passes the owned Equip so
        // its prefix can be included.
        if (Type == InputDataType.TempId)
        {
            UIHelper.GetEquipBasicName(_Name, data2);
        }
        else if (Type == InputDataType.Data)
        {
            UIHelper.GetEquipPrefixName(_Name, Eq);
        }

        // Shows " +N" only for a non-zero level. For example, intenLv 5 gives " +5", while 0
        // (always the case in TempId mode) gives an empty suffix.
        _IntenLv.text = intenLv == 0 ? string.Empty : " +" + intenLv.ToString();
        // Refreshes the label's anchors after its text changes.
        _IntenLv.UpdateAnchors();

        // The required-level row is shown only for a level above 0.
        _LvTitle.SetActive(reqLv > 0);
        _Lv.text = reqLv.ToString();

        bool isCanEquip = false;
        // isCanEquip becomes true if any entry is 0; the else branch does nothing further. For
        // example, {0} or {2,0} hide the army row, while {2,3} or an empty array show it with the
        // restriction text.
        for (int i = 0; i < data2.m_reqArmy.Length; i++)
        {
            if (data2.m_reqArmy[i] == 0)
            {
                isCanEquip = true;
            }
            else
            {
                continue;
            }
        }
        if (!isCanEquip)
        {
            _ArmyTypeTitle.SetActive(true);
            _ArmyType.text = UIHelper.GetEquipReqvArmy(data2.m_reqArmy);
        }
        else
        {
            _ArmyTypeTitle.SetActive(false);
        }

        if (baseAttrs == null || baseAttrs.Length < 0)
        {
            _base.SetActive(false);
        }
        else
        {
            _base.SetActive(true);
          
            // Data mode scales each base value by the enhancement level. For example, a value of
            // 100 at intenLv 10 gives 100 × 1.015^10 + 10 ≈ 116.05 + 10 = 126.05. TempId mode
            // shows the raw template value.
            for (int i = 0; i < baseAttrs.Length; i++)
            {
                float value = 0;
                if (Type == InputDataType.TempId)
                {
                    value = baseAttrs[i].Value;
                }
                else
                {
                    value = (float)(baseAttrs[i].Value * Mathf.Pow(1.015f, intenLv) + intenLv);
                }
                _baseAttrTitle[i].text = UIHelper.GetReplaceText(baseAttrs[i].Key) + "：";
                _baseAttr[i].text = UIHelper.GetAttrTypeValue(baseAttrs[i].Key, value).ToString();
                _baseAttrTitle[i].gameObject.SetActive(true);
                _baseAttr[i].gameObject.SetActive(true);
            }
            // Rows past the last attribute are hidden. With two attributes, row index 2 is
            // switched off.
            for (int i = baseAttrs.Length; i < _baseAttr.Length; i++)
            {
                _baseAttrTitle[i].gameObject.SetActive(false);
                _baseAttr[i].gameObject.SetActive(false);
            }
            // The grid is repositioned after the rows are toggled so hidden rows take no space.
            _baseGrid.Reposition();
        }
        if (gemList == null || gemList.Count <= 0)
        {
            _gem.SetActive(false);
        }
        else
        {
            _gem.SetActive(true);
            for (int i = 0; i < gemList.Count; i++)
            {
                _gemSpr[i].gameObject.SetActive(true);
                ItemDesc item = gemList[i];
                // The gem's m_attrValue holds the attribute key in field 0 and its integer amount
                // in field 1.
                string key = XmlHelper.GetStrValue(item.m_attrValue, 0);
                int value = XmlHelper.GetIntValue(item.m_attrValue, 1);
                UIHelper.SetItemIcon(_gemSpr[i], item.m_resCode);
                _gemQuality[i].spriteName = UIHelper.GetQualityIcon(item.m_color);
                UIHelper.SetItemEffect(_gemEffect[i],item.m_color);
                _gemAttr[i].text = UIHelper.GetIdentifyAttr(key, value);
            }
            for (int i = gemList.Count; i < _gemSpr.Length; i++)
            {
                _gemSpr[i].gameObject.SetActive(false);
            }
            _gemGrid.Reposition();
        }
        if (washList == null || washList.Count <= 0)
        {
            _wash.SetActive(false);
        }
        else
        {
            _wash.SetActive(true);
            for (int i = 0; i < washList.Count; i++)
            {
                _washAttr[i].gameObject.SetActive(true);
                _washAttr[i].text = UIHelper.GetIdentifyAttr(washList[i].m_AttrName, washList[i].m_AttrValue);
                // Each wash line is colored by its star rating rather than by item quality.
                _washAttr[i].color = UIHelper.GetWashAttrColor(washList[i].m_Star);
            }
            for (int i = washList.Count; i < _washAttr.Length; i++)
            {
                _washAttr[i].gameObject.SetActive(false);
            }
            _washGrid.Reposition();
        }

        // Without a fate hero, both ShenQi sections are hidden. The refine section's hero label is
        // then left with its previous text.
        if (hero == null)
        {
            _ShenQiData.SetActive(false);
            _ShenQiSkill.SetActive(false);
        }
        else
        {
            // The same owner text and hero-quality color go to all three ExclusiveHero labels,
            // including the one inside the refine section.
            _ExclusiveHero1.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            _ExclusiveHero1.color = UIHelper.GetQualityColor(hero.m_quality);

            _ExclusiveHero2.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            _ExclusiveHero2.color = UIHelper.GetQualityColor(hero.m_quality);

            _ExclusiveHero3.text = UIHelper.GetReplaceText("FateOwner", hero.m_name);
            _ExclusiveHero3.color = UIHelper.GetQualityColor(hero.m_quality);

            if (ShenQiDataAttrs == null || ShenQiDataAttrs.Length < 0)
            {
                _ShenQiData.SetActive(false);
            }
            else
            {
                _ShenQiData.SetActive(true);
                int count = 0;
                // Zero-valued entries are skipped and the rest are packed into the first slots.
                // For example, values {0, 30, 12} fill slots 0 and 1 and hide slot 2.
                for (int i = 0; i < ShenQiDataAttrs.Length; i++)
                {
                    if (ShenQiDataAttrs[i].Value != 0)
                    {
                        _ShenQiDataAttr[count].gameObject.SetActive(true);
                        _ShenQiDataAttr[count].text = UIHelper.GetIdentifyAttr(ShenQiDataAttrs[i].Key, ShenQiDataAttrs[i].Value);

                        count++;
                    }
                }
                for (int i = count; i < _ShenQiDataAttr.Length; i++)
                {
                    _ShenQiDataAttr[i].gameObject.SetActive(false);
                }
                _ShenQiDataGrid.Reposition();
                // The section disappears again if every entry was zero.
                _ShenQiData.SetActive(count != 0);
            }

            if (ShenQiDataSkill == null || ShenQiDataSkill.Length <= 0)
            {
                _ShenQiSkill.SetActive(false);
            }
            else
            {
                int showSkillCount = 0;
                _ShenQiSkill.SetActive(true);
                // Skill slots are indexed by position, not packed. A skill id/level pair with no
                // SkillDesc hides its own slot and leaves the other one in place.
                for (int i = 0; i < ShenQiDataSkill.Length; i++)
                {
                    SkillDesc skill = DataManager.Instance.SkillDescContainer.GetData(ShenQiDataSkill[i].Key, ShenQiDataSkill[i].Value);
                    if (skill == null)
                    {
                        _ShenQiSkillAttr[i].gameObject.SetActive(false);
                    }
                    else
                    {
						showSkillCount += 1;
                        _ShenQiSkillAttr[i].gameObject.SetActive(true);
                        _ShenQiSkillAttr[i].text = string.Format("{0}：{1}", skill.m_strName, skill.m_strDesc);
                    }
                }
                for (int i = ShenQiDataSkill.Length; i < _ShenQiSkillAttr.Length; i++)
                {
                    _ShenQiSkillAttr[i].gameObject.SetActive(false);
                }
                _ShenQiSkillGrid.Reposition();
				// If no skill resolved, the whole skill section is hidden even though it was
				// switched on above.
				if (showSkillCount == 0)
				{
					_ShenQiSkill.SetActive(false);
				}
            }
        }

        // Refine attributes are looked up by template id in both modes. Only the green/gray
        // coloring depends on the owned Equip.
        string[] refineAttr = DataManager.Instance.EquipmentsDescContainer.GetRefineAttr(tempId);
        if (refineAttr != null)
        {
            for (int i = 0; i < refineAttr.Length; i++)
            {
                string key = XmlHelper.GetStrValue(refineAttr[i], 0);
                float value = XmlHelper.GetFloatValue(refineAttr[i], 1);
                int index = i + 1;
                _refineAttr[i].gameObject.SetActive(true);
                _refineAttr[i].text = UIHelper.GetRefineAttr(index, key, value);
                // Rows below refineStar count as reached. With refineStar 2 and five entries, rows
                // 0 and 1 are green and rows 2 to 4 gray; in TempId mode refineStar is 0, so all
                // rows are gray.
                if (i < refineStar)
                {
                    _refineAttr[i].color = Color.green;
                }
                else
                {
                    _refineAttr[i].color = Color.gray;
                }
            }
            for (int i = refineAttr.Length; i < 5; i++)
            {
                _refineAttr[i].gameObject.SetActive(false);
            }
            _refineGrid.Reposition();
            // The section is shown only when the template has at least one refine entry.
            _refine.gameObject.SetActive(refineAttr.Length > 0);

        }
        else
        {
            _refine.gameObject.SetActive(false);
            for (int i = 0; i < 5; i++)
            {
                _refineAttr[i].gameObject.SetActive(false);
            }
        }

        // Runs after every section's visibility is final, because hidden sections must be excluded
        // when the container lays out its children. The background reposition follows it.
        _allGrid.Reposition();
        _bk.Reposition();

        // Quality 4 uses the ShenQi frame, 3 the ZiSe frame and anything below 3 the normal frame.
        // A quality above 4 matches no branch, so the three frames keep the visibility left by the
        // previous show.
        if (quality == 4)
        {
            UIHelper.SetEquipIcon(_ShenQiIcon, icon);
            _ShenQiQuality.spriteName = UIHelper.GetQualityIcon(quality);
            UIHelper.SetItemEffect(_ShenQiEffect, quality);
            _ObjZiSeIcon.SetActive(false);
            _ObjNormalIcon.SetActive(false);
            _ObjShenQiIcon.SetActive(true);
        }
        else if(quality == 3)
        {
			UIHelper.SetEquipIcon(_ZiSeIcon, icon);
			_ZiSeQuality.spriteName = UIHelper.GetQualityIcon(quality);
            UIHelper.SetItemEffect(_ZiSeEffect, quality);
			_ObjNormalIcon.SetActive(false);
			_ObjShenQiIcon.SetActive(false);
			_ObjZiSeIcon.SetActive(true);
        }
        else if (quality < 3)
        {
            UIHelper.SetEquipIcon(_NormalIcon, icon);
            _NormalQuality.spriteName = UIHelper.GetQualityIcon(quality);
            UIHelper.SetItemEffect(_NormalEffect, quality);
            _ObjNormalIcon.SetActive(true);
            _ObjShenQiIcon.SetActive(false);
            _ObjZiSeIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Click handler for the background widgets; the clicked object is ignored.
    /// </summary>
    void Close(GameObject obj)
    {
        Hide();
    }
}
