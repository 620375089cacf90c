/*
 * Shows a tip for the hero description held in the static kHeroDesc, which must be set before the
 * view is shown. It displays the card with an alpha mask, the name, description, army icon, up to
 * three skills read at level 10, and a five-axis radar graph of stats divided by the container's
 * maxima. Clicking the background or pressing escape hides it.
 */
using UnityEngine;

public class HeroTipsView : IView
{
    public static HeroDesc kHeroDesc;

    private UITexture _heroTex;
    private UILabel _heroName;
    private UILabel _heroDesc;
    private UISprite _armyType;
    
    private UILabel[] _skillNames = new UILabel[3];
    private UISprite[] _skillSprs = new UISprite[3];
    private UILabel[] _skillDescs = new UILabel[3];

    private Material _matHero;

    private RadarGraph _radGrh;

    protected override void Init()
    {
        _matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));

        // Tip layer, kept off the view stack.
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        GameObject bk = GetChild("Bk");
        UIEventListener.Get(bk).onClick += Close;

        _heroTex = GetChild<UITexture>("HeroTexture");
        _heroTex.material = _matHero;
        _heroName = GetChild<UILabel>("HeroNameTitle/HeroName");
        _heroDesc = GetChild<UILabel>("Desc");
        _armyType = GetChild<UISprite>("ArmyType/Sprite");
        for (int i = 0; i < 3; ++i)
        {
            _skillNames[i] = GetChild<UILabel>("Skill" + (i + 1).ToString() + "/SkillName");
            _skillSprs[i] = GetChild<UISprite>("Skill" + (i + 1).ToString() + "/SkillIcon");
            _skillDescs[i] = GetChild<UILabel>("Skill" + (i + 1).ToString() + "/SkillDesc");
        }
        _radGrh = GetChild<RadarGraph>("RadarGraph");
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        _heroTex.mainTexture = ResourcesManager.Instance.LoadHeroCard(kHeroDesc.m_cardCode);
        _heroTex.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(kHeroDesc.m_cardCode + "_alpha"));

        _heroName.text = kHeroDesc.m_name;
        // Line spacing shrinks as names get longer: four or more characters get 0, three get 3,
        // and shorter names get 12.
        if (kHeroDesc.m_name.Length > 3)
        {
            _heroName.spacingY = 0;
        }
        else if (kHeroDesc.m_name.Length > 2)
        {
            _heroName.spacingY = 3;
        }
        else
        {
            _heroName.spacingY = 12;
        }
        _heroDesc.text = kHeroDesc.m_desc;
        _armyType.spriteName = UIHelper.GetUIMiliIcon(kHeroDesc.m_armyType, ESide.SIDE_Self);

        // Skill rows exist for three entries, and the m_skill index is used directly on these
        // arrays. A missing description logs an error and leaves that row's previous text.
        for (int i = 0; i < kHeroDesc.m_skill.Length; ++i)
        {
            SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(kHeroDesc.m_skill[i].Key, 10);
            if (skillDesc == null)
            {
                Debuger.LogError("SkillDesc ID = " + kHeroDesc.m_skill[i].Key + ", LV = " + 10 + " is not exist!");
            }
            else
            {
                _skillNames[i].text = skillDesc.m_strName;
                UIHelper.SetSkillIcon(_skillSprs[i], skillDesc.m_strIcon);
                _skillDescs[i].text = skillDesc.m_strDesc;
            }
        }

        _radGrh.data.Clear();
        _radGrh.data.Add(kHeroDesc.m_hp / DataManager.Instance.HeroDesContainer.maxHeroHp);  
        // The attack axis sums physical and magic attack and divides by the larger of the two
        // maxima.
        _radGrh.data.Add((kHeroDesc.m_phyAttack+kHeroDesc.m_magicAttack) / Mathf.Max(DataManager.Instance.HeroDesContainer.maxHeroPhyAttack, DataManager.Instance.HeroDesContainer.maxHeroMagicAttack));  
        _radGrh.data.Add(kHeroDesc.m_phyDef / DataManager.Instance.HeroDesContainer.maxHeroPhyDefend);  
        _radGrh.data.Add(kHeroDesc.m_magicDef / DataManager.Instance.HeroDesContainer.maxHeroMagicDefend);  
        _radGrh.data.Add(kHeroDesc.m_moveSpeed / DataManager.Instance.HeroDesContainer.maxHeroMove);  
        _radGrh.Init();
    }

    private void Close(GameObject obj)
    {
        Hide();
    }
}
