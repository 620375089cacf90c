/*
 * Drives a hero stats panel. The constructor finds its labels by fixed child paths under the given
 * transform and prepares alpha and position tweens. One of two update methods then fills the
 * panel, and the show and hide methods move it between states. UpdateActivatedHeroData reads a
 * Hero, summing base and bonus attributes and listing its own skills; UpdateNoActivatedHeroData
 * reads a HeroDesc's stored values and looks skills up by id and level. ShowView, HideView and
 * RefreshView share the _isShow flag so each acts once per state change, and the alpha tween's
 * finish callback decides whether the panel ends active or inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroAttributeWidget
{
    /// <summary>
    /// Per-skill-row labels indexed 0 to 2; both update methods address rows by this index, so the
    /// six arrays must keep the same length.
    /// </summary>
    private UILabel[] m_lblActiveSkillName = new UILabel[3];
    private UILabel[] m_lblActiveSkillMoraleCost = new UILabel[3];
    private UILabel[] m_lblActiveSkillDescription = new UILabel[3];
    /// <summary>
    /// Title labels that parent each row's value labels; ShowActiveSkillDesc and
    /// HideActiveSkillDesc toggle the name and cost titles along with their values.
    /// </summary>
    private UILabel[] m_lblActiveSkillName_Title = new UILabel[3];
    private UILabel[] m_lblActiveSkillMoraleCost_Title = new UILabel[3];
    private UILabel[] m_lblActiveSkillDesc_Title = new UILabel[3];

    private UILabel m_lblHeroAttackGrow;
    private UILabel m_lblHeroPhyDefGrowth;
    private UILabel m_lblHeroMagicDefGrowth;
    private UILabel m_lblHeroMaxHpGrowth;
    private UILabel m_lblHeroAttackTitle;
    private UILabel m_lblHeroPhyDefTitle;
    private UILabel m_lblHeroMagicDefTitle;
    private UILabel m_lblHeroMaxHpTitle;
    /// <summary>
    /// Each value label is a child of the same-named title label, so deactivating a title would
    /// also hide its value.
    /// </summary>
    private UILabel m_lblHeroAttack;
    private UILabel m_lblHeroPhyDef;
    private UILabel m_lblHeroMagicDef;
    private UILabel m_lblHeroMaxHp;
    private UILabel m_lblHit;
    private UILabel m_lblDodge;
    private UILabel m_lblCrit;
    private UILabel m_lblTough;
    private UILabel m_lblHeroCombatAttribute;
    private UILabel m_lblDesc;

    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;

    /// <summary>
    /// Rest position captured at construction and the slide target 333 units to the right of it,
    /// with z forced to 0.
    /// </summary>
    private Vector3 m_Pos_Origin;
    private Vector3 m_Pos_Change;

    private GameObject m_HeroAttributeWidget;
    private UIScrollView m_ScrollView;

    /// <summary>
    /// True from ShowView until HideView or RefreshView; it keeps a second call in the same
    /// direction from replaying a tween.
    /// </summary>
    private bool _isShow = false;

    /// <summary>
    /// WidgetInit must run before any other member is used, because it fills every label field, the
    /// scroll view and grid references and the two tween positions.
    /// </summary>
    public HeroAttributeWidget(Transform transform)
    {
        m_HeroAttributeWidget = transform.gameObject;
        AddTweenComponenet(transform);
        WidgetInit();
    }

    /// <summary>
    /// Reuses a TweenAlpha or TweenPosition already on the object, keeping its existing easing, and
    /// sets EaseOut only on ones it adds; both are disabled so nothing plays until ShowView.
    /// </summary>
    private void AddTweenComponenet(Transform transform)
    {
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        m_TweenAlpha.enabled = false;

        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;
    }

    public void ShowView()
    {
        if (!_isShow)
        {
            // Returns the scroll content to its start before the panel appears, so a reopened
            // panel does not keep the previous scroll offset.
            m_ScrollView.ResetPosition();
            // Activated before the tween starts, because components on an inactive GameObject do
            // not update and the tween would not run.
            ShowWgt();
            TweenShow();
            m_UIRichGrid.repositionNow = true;
            _isShow = true;
        }
    }

    public void HideView()
    {
        if (_isShow)
        {
            // The flag clears at once, not when the fade ends, so a ShowView during the fade-out
            // starts the forward tween again.
            _isShow = false;
            TweenHide();
        }
    }

    /// <summary>
    /// Hides instantly with no animation: both tweens are rewound and the object is deactivated, so
    /// the next ShowView slides in from the origin again.
    /// </summary>
    public void RefreshView()
    {
        if (_isShow)
        {
            _isShow = false;
            m_TweenPosition.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();
            HideWgt();
        }
    }

    /// <summary>
    /// 显示控件动画
    /// </summary>
    private void TweenShow()
    {
        // From and to are reassigned on every show; PlayReverse in TweenHide runs this same range
        // backwards, sliding from m_Pos_Change to m_Pos_Origin while fading from 1 to 0.
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;

        m_TweenAlpha.from = 0;
        m_TweenAlpha.to = 1;
        m_TweenAlpha.duration = 0.5f;

        // Replaces the HideWgt callback left by TweenHide; without this, finishing the forward
        // fade would deactivate the panel just shown. Only the alpha tween carries a callback, and
        // both tweens share the 0.5 second duration so they end together.
        m_TweenAlpha.SetOnFinished(() =>
        {
            ShowWgt();
        });

        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();


    }

    /// <summary>
    /// 关闭控件动画
    /// </summary>
    private void TweenHide()
    {
        // Deactivation waits until the reverse fade reaches alpha 0; the position tween has the
        // same duration, so it is back at the origin by then.
        m_TweenAlpha.SetOnFinished(() =>
        {
            HideWgt();
        });
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    /// <summary>
    /// 控件显示
    /// </summary>
    private void ShowWgt()
    {
        m_HeroAttributeWidget.SetActive(true);
    }

    /// <summary>
    /// 控件隐藏
    /// </summary>
    private void HideWgt()
    {
        m_HeroAttributeWidget.SetActive(false);
    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    private void WidgetInit()
    {
        m_Pos_Origin = m_HeroAttributeWidget.transform.localPosition;
        // Example: an origin of (100, 20, 5) gives a target of (433, 20, 0).
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 333f, m_Pos_Origin.y, 0);

        // Every lookup below uses a fixed child path, so renaming or moving a child in the
        // hierarchy affects the matching field.
        m_ScrollView = UIHelper.GetChild<UIScrollView>(m_HeroAttributeWidget, "Scroll View");

        m_lblHeroAttackGrow = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_AttackGrowth");
        m_lblHeroPhyDefGrowth = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_PhyDefGrowth");
        m_lblHeroMagicDefGrowth = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MagicDefGrowth");
        m_lblHeroMaxHpGrowth = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MaxHpGrowth");

        m_lblHeroAttackTitle = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_AttackValue");
        m_lblHeroPhyDefTitle = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_PhyDefValue");
        m_lblHeroMagicDefTitle = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MagicDefValue");
        m_lblHeroMaxHpTitle = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MaxHpValue");

        m_lblHeroAttack = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_AttackValue/Lbl_AttackValue");
        m_lblHeroPhyDef = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_PhyDefValue/Lbl_PhyDefValue");
        m_lblHeroMagicDef = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MagicDefValue/Lbl_MagicDefValue");
        m_lblHeroMaxHp = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_MaxHpValue/Lbl_MaxHpValue");

        m_lblHeroCombatAttribute = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_CombatForceNumber");

        m_lblHit = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_Hit");
        m_lblDodge = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_Dodge");
        m_lblCrit = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_Crit");
        m_lblTough = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_Tough");

        m_lblDesc = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_Desc");
        // The description label starts hidden and nothing in this class activates it; the update
        // methods only set its text.
        m_lblDesc.gameObject.SetActive(false);

        // Rows 0 to 2 map to children named ActiveSkill_1 to ActiveSkill_3, with each value label
        // nested under its title label.
        m_lblActiveSkillName[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_Name/Lbl_SkillName");
        m_lblActiveSkillMoraleCost[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_MoraleCost/Lbl_SkillMoraleCost");
        m_lblActiveSkillDescription[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_SkillDescription");
        m_lblActiveSkillName_Title[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_Name");
        m_lblActiveSkillMoraleCost_Title[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_MoraleCost");
        m_lblActiveSkillDesc_Title[0] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_1_Description");

        m_lblActiveSkillName[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_Name/Lbl_SkillName");
        m_lblActiveSkillMoraleCost[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_MoraleCost/Lbl_SkillMoraleCost");
        m_lblActiveSkillDescription[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_SkillDescription");
        m_lblActiveSkillName_Title[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_Name");
        m_lblActiveSkillMoraleCost_Title[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_MoraleCost");
        m_lblActiveSkillDesc_Title[1] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_2_Description");

        m_lblActiveSkillName[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_Name/Lbl_SkillName");
        m_lblActiveSkillMoraleCost[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_MoraleCost/Lbl_SkillMoraleCost");
        m_lblActiveSkillDescription[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_SkillDescription");
        m_lblActiveSkillName_Title[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_Name");
        m_lblActiveSkillMoraleCost_Title[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_MoraleCost");
        m_lblActiveSkillDesc_Title[2] = UIHelper.GetChild<UILabel>(m_HeroAttributeWidget, "Scroll View/Grid/Lbl_ActiveSkill_3_Description");


        // The grid component comes from the same Scroll View/Grid node that parents all the labels
        // above.
        m_UIRichGrid = UIHelper.GetChild(m_HeroAttributeWidget, "Scroll View/Grid").gameObject.GetComponent<UIRichGrid>();


    }

    /// <summary>
    /// Fills the panel for an owned Hero. Attack, defence and HP show the base sum plus the bonus
    /// sum floored to an integer, growth values are rounded to two decimals, and the combat-value
    /// label is activated here.
    /// </summary>
    public void UpdateActivatedHeroData(Hero specHero)
    {
        int i = specHero.BaseData.m_armyType;
        // Army type 4 switches the attack row to magic attack; every other value, including
        // unknown ones, uses physical attack.
        switch (i)
        {
            case 4:
                m_lblHeroAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：";
                // Example: 120.8 + 15.6 = 136.4 floors to 136.
                m_lblHeroAttack.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicAttack] + specHero.HeroSumAddAttr[HeroAttrType.magicAttack]).ToString();
                // Example: a growth of 1.236 rounds to 1.24 and is appended after the localized
                // title and a full-width colon.
                m_lblHeroAttackGrow.text = DataManager.Instance.LanguageContainer.GetText("MagicalAttackGrow") + "：" + System.Math.Round(specHero.GetMagicAttackGrow(), 2).ToString();
                break;
            default:
                m_lblHeroAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：";
                m_lblHeroAttack.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyAttack] + specHero.HeroSumAddAttr[HeroAttrType.phyAttack]).ToString();
                m_lblHeroAttackGrow.text = DataManager.Instance.LanguageContainer.GetText("PhysicAttackGrow") + "：" + System.Math.Round(specHero.GetPhyAttackGrow(), 2).ToString();
                break;

        }

        //全类型英雄都有
        m_lblHeroPhyDefGrowth.text = DataManager.Instance.LanguageContainer.GetText("PhysicDefGrow") + "：" +
                                     System.Math.Round(specHero.GetPhyDefGrow(), 2).ToString();
        m_lblHeroMagicDefGrowth.text = DataManager.Instance.LanguageContainer.GetText("MagicalDefGrow") + "：" +
                                       System.Math.Round(specHero.GetMagicDefGrow(), 2).ToString();
        m_lblHeroMaxHpGrowth.text = DataManager.Instance.LanguageContainer.GetText("MaxHpGrow") + "：" +
                                    System.Math.Round(specHero.GetMaxHpGrow(), 2).ToString();

        m_lblHeroPhyDefTitle.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：";
        m_lblHeroPhyDef.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyDef] +
                                                specHero.HeroSumAddAttr[HeroAttrType.phyDef]).ToString();

        m_lblHeroMagicDefTitle.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：";
        m_lblHeroMagicDef.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicDef] +
                                                  specHero.HeroSumAddAttr[HeroAttrType.magicDef]).ToString();

        m_lblHeroMaxHpTitle.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：";
        m_lblHeroMaxHp.text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.maxHp] +
                                               specHero.HeroSumAddAttr[HeroAttrType.maxHp]).ToString();

        m_lblHeroCombatAttribute.gameObject.SetActive(true);
        m_lblHeroCombatAttribute.text = DataManager.Instance.LanguageContainer.GetText("FightValue") + "：" + specHero.FightValue.ToString();

        // These four use an (int) cast, which drops the fraction toward zero; for example 12.9 +
        // 3.5 = 16.4 shows 16.
        m_lblHit.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("hit"), (int)(specHero.HeroSumAttr[HeroAttrType.hit] + specHero.HeroSumAddAttr[HeroAttrType.hit]));
        m_lblDodge.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("dodge"), (int)(specHero.HeroSumAttr[HeroAttrType.dodge] + specHero.HeroSumAddAttr[HeroAttrType.dodge]));
        m_lblCrit.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("crit"), (int)(specHero.HeroSumAttr[HeroAttrType.crit] + specHero.HeroSumAddAttr[HeroAttrType.crit]));
        m_lblTough.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("tough"), (int)(specHero.HeroSumAttr[HeroAttrType.tough] + specHero.HeroSumAddAttr[HeroAttrType.tough]));

        m_lblDesc.text = specHero.BaseData.m_desc;

        var index = 0;

        // Keeps at most one skill per m_nIsBig value of 1, 2 or 3; a later skill with the same
        // value overwrites the earlier one, and skills with any other value are dropped.
        var dic = new Dictionary<int, Skill>();
        foreach (var item in specHero.SkillData)
        {
            var sid = item.Value.BaseData.m_nIsBig;
            if (sid == 1 || sid == 2 || sid == 3)
            {
                dic[sid] = item.Value;
            }
        }

        // Rows are filled from row 0 in the dictionary's enumeration order, not at m_nIsBig - 1,
        // so two skills keyed 1 and 3 take rows 0 and 1.
        foreach (var item in dic)
        {
            // The row is activated before the lookup, so it stays visible even when the
            // description table has no entry, and index advances either way.
            ShowActiveSkillDesc(index);
            var sid = item.Value.TempId;
            var lv = item.Value.Level;
            // The description table is keyed by the pair of template id and level.
            var key = new KeyValuePair<int, int>(sid, lv);

            var container = DataManager.Instance.SkillDescContainer;

            if (container.SkillDescDic.ContainsKey(key))
            {
                // The name gets two spaces, Lv and the level appended, so level 3 ends in "  Lv3".
                m_lblActiveSkillName[index].text = item.Value.BaseData.m_strName + "  Lv" + item.Value.Level;
                // A zero m_fCD is shown as "-" rather than 0.
                if (item.Value.BaseData.m_fCD != 0)
                {
                    m_lblActiveSkillMoraleCost[index].text = item.Value.BaseData.m_fCD.ToString();
                }
                else
                {
                    m_lblActiveSkillMoraleCost[index].text = "-";
                }

                m_lblActiveSkillDescription[index].text = item.Value.BaseData.m_strDesc;
            }

            index++;
        }

        // Rows after the last filled one are hidden; two skills leave index at 2, so only row 2 is
        // hidden.
        for (int i1 = index; i1 < 3; i1++)
        {
            HideActiveSkillDesc(i1);
        }
        // Rows may have changed visibility, so the grid's repositionNow flag is set to have it lay
        // out again.
        m_UIRichGrid.repositionNow = true;
    }

    /// <summary>
    /// Fills the panel from a HeroDesc for a hero that is not owned: attributes are shown as
    /// stored, with no bonus sum or flooring, and the combat-value label is hidden.
    /// </summary>
    public void UpdateNoActivatedHeroData(HeroDesc specHeroDesc)
    {
        switch (specHeroDesc.m_armyType)
        {
            case 4:
                m_lblHeroAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "：";
                m_lblHeroAttack.text = specHeroDesc.m_magicAttack.ToString();
                m_lblHeroAttackGrow.text = DataManager.Instance.LanguageContainer.GetText("MagicalAttackGrow") + "：" + System.Math.Round(specHeroDesc.m_magicAttackGrow, 2).ToString();
                break;
            default:
                m_lblHeroAttackTitle.text = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "：";
                m_lblHeroAttack.text = specHeroDesc.m_phyAttack.ToString();
                m_lblHeroAttackGrow.text = DataManager.Instance.LanguageContainer.GetText("PhysicAttackGrow") + "：" + System.Math.Round(specHeroDesc.m_phyAttackGrow, 2).ToString();
                break;
        }

        m_lblHeroPhyDefGrowth.text = DataManager.Instance.LanguageContainer.GetText("PhysicDefGrow") + "：" +
                             System.Math.Round(specHeroDesc.m_phyDefGrow, 2).ToString();
        m_lblHeroMagicDefGrowth.text = DataManager.Instance.LanguageContainer.GetText("MagicalDefGrow") + "：" +
                               System.Math.Round(specHeroDesc.m_magicDefGrow, 2).ToString();
        m_lblHeroMaxHpGrowth.text = DataManager.Instance.LanguageContainer.GetText("MaxHpGrow") + "：" +
                            System.Math.Round(specHeroDesc.m_hpGrow, 2).ToString();

        m_lblHeroPhyDefTitle.text = DataManager.Instance.LanguageContainer.GetText("phyDef") + "：";
        m_lblHeroPhyDef.text = specHeroDesc.m_phyDef.ToString();

        m_lblHeroMagicDefTitle.text = DataManager.Instance.LanguageContainer.GetText("magicDef") + "：";
        m_lblHeroMagicDef.text = specHeroDesc.m_magicDef.ToString();

        m_lblHeroMaxHpTitle.text = DataManager.Instance.LanguageContainer.GetText("maxHp") + "：";
        m_lblHeroMaxHp.text = specHeroDesc.m_hp.ToString();

        m_lblHeroCombatAttribute.gameObject.SetActive(false);

        m_lblHit.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("hit"), specHeroDesc.m_hit);
        m_lblDodge.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("dodge"), specHeroDesc.m_dodge);
        m_lblCrit.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("crit"), specHeroDesc.m_crit);
        m_lblTough.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("tough"), specHeroDesc.m_tough);

        m_lblDesc.text = specHeroDesc.m_desc;

        var container = DataManager.Instance.SkillDescContainer;

        var activeSkillNum = 0;
        // Records which rows a skill filled, so the hide pass below touches only the others.
        var shownRows = new bool[3];
        foreach (var skillInfo in specHeroDesc.m_skill)
        {
            // Each m_skill entry's key and value are passed as the two lookup arguments.
            var skillDes = container.GetData(skillInfo.Key, skillInfo.Value);
            // Unlike the owned-hero path, the row is chosen by m_nIsBig - 1. Skills whose
            // m_nIsBig is not 1 to 3 are not active skills and get no row.
            if (skillDes.m_nIsBig < 1 || skillDes.m_nIsBig > 3)
            {
                continue;
            }
            // Two skills with the same m_nIsBig write the same row, and the later one's text
            // remains.
            activeSkillNum = skillDes.m_nIsBig - 1;
            m_lblActiveSkillName[activeSkillNum].text = skillDes.m_strName;
            if (skillDes.m_fCD != 0)
            {
                m_lblActiveSkillMoraleCost[activeSkillNum].text = skillDes.m_fCD.ToString();
            }
            else
            {
                m_lblActiveSkillMoraleCost[activeSkillNum].text = "-";
            }
            m_lblActiveSkillDescription[activeSkillNum].text = skillDes.m_strDesc;
            ShowActiveSkillDesc(activeSkillNum);
            shownRows[activeSkillNum] = true;
        }

        // Every row no skill filled is hidden, so skills in rows 0 and 2 hide only row 1.
        for (int index = 0; index < 3; index++)
        {
            if (!shownRows[index])
            {
                HideActiveSkillDesc(index);
            }
        }

        // Same re-layout request as the owned-hero path, since rows may have been shown or hidden.
        m_UIRichGrid.repositionNow = true;
    }

    /// <summary>
    /// Toggles only the name and cost labels and their titles; the skill description label and its
    /// title keep whatever state they have.
    /// </summary>
    private void HideActiveSkillDesc(int index)
    {
        m_lblActiveSkillName[index].gameObject.SetActive(false);
        m_lblActiveSkillMoraleCost[index].gameObject.SetActive(false);
        m_lblActiveSkillName_Title[index].gameObject.SetActive(false);
        m_lblActiveSkillMoraleCost_Title[index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Counterpart of HideActiveSkillDesc over the same four labels; index must be 0 to 2, or the
    /// array access throws IndexOutOfRangeException.
    /// </summary>
    private void ShowActiveSkillDesc(int index)
    {
        m_lblActiveSkillName[index].gameObject.SetActive(true);
        m_lblActiveSkillMoraleCost[index].gameObject.SetActive(true);
        m_lblActiveSkillName_Title[index].gameObject.SetActive(true);
        m_lblActiveSkillMoraleCost_Title[index].gameObject.SetActive(true);
    }

    /// <summary>
    /// Assigned in WidgetInit; ShowView and both update methods set its repositionNow flag.
    /// </summary>
    private UIRichGrid m_UIRichGrid;
}
