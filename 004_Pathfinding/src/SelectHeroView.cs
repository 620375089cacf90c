/*
 * Lets the player pick one of three fixed heroes from a swipeable carousel and sends the choice to
 * the server. On show, index 1 is selected and a repeating timer steps the carousel right a few
 * times before revealing the info and arrow panels. When the carousel stops, OnBtnHeroSelect maps
 * the centered item's name to an index. SelectHero then updates the name, army icon, skills,
 * description, radar graph and card tween for that index. A separate drag scroll view turns each
 * swipe into one carousel step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectHeroView : IView
{
    /// <summary>
    /// All three-element arrays are indexed by card position 0 to 2, matching m_HeroList.
    /// </summary>
    UISprite[] m_sprHeroSkill = new UISprite[3];
    UILabel[] m_lblHeroSkillName = new UILabel[3];
    UILabel[] m_lblHeroSkillDesc = new UILabel[3];
    UISprite m_sprHeroMili;

    RadarGraph[] m_RadarGraph = new RadarGraph[3];
    UISprite m_sprMili;
    UILabel m_lblName;

    UnityEngine.GameObject[] m_lblArmyDesc = new UnityEngine.GameObject[3];
    UIScrollViewYx m_svHero;
    int m_curHeroIndex;
    UIScrollView m_svDrag;
    UnityEngine.GameObject m_objInfo;
    UnityEngine.GameObject m_objOp;
    TweenScale[] m_tcHero = new TweenScale[3];
    UITexture[] m_texHero = new UITexture[3];
    Material[] m_matHero = new Material[3];
    HeroDesc[] m_HeroList = new HeroDesc[3];
    /// <summary>
    /// Cleared after each centering step and set again when the drag area is released, so one press
    /// moves the carousel at most one step.
    /// </summary>
    bool m_bCanChange = true;
    /// <summary>
    /// Intro steps still to run; hero voice lines play only once this is 0 or below.
    /// </summary>
    int m_showTime = 6;

    static Dictionary<string, int> heroFileCounts;
    public SelectHeroView()
		: base()
    {
    }
    protected override void Init()
    {
        base.Init();
        this.m_Layer = UILayer.Layer1;
        this.m_IsStack = false;
        WidgetInit();
        DataInit();
    }

    protected override void OnShow()
    {
        SelectHero(1);
        m_objInfo.SetActive(false);
        // The integer Random.Range excludes its maximum, so the result is 2 or 3. ShowInitDisplay
        // steps while the value is 0 or above, giving 3 or 4 intro steps 0.3 seconds apart.
        m_showTime = UnityEngine.Random.Range(2, 4);
        TimerManager.Instance.AddRealTimerRepeat("ShowInitDisplay", 0.3f, ShowInitDisplay);
    }

    protected override void OnHide()
    {
        AudioManager.Instance.Stop2DSound();
    }

    void WidgetInit()
    {


        m_objInfo = GetChild("Wgt_SelectHero/Info");
        m_objOp = GetChild("Wgt_SelectHero/Op");
        
        m_objOp.SetActive(false);

        for (int i = 0; i < 3; i++)
        {
            m_texHero[i] = GetChild<UITexture>("Wgt_SelectHero/Hero/" + i + "/" + i);
            // Each card gets its own material, so setting _MaskTex on one card does not change the
            // others.
            m_matHero[i] = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
            m_texHero[i].material = m_matHero[i];
            m_tcHero[i] = m_texHero[i].GetComponent<TweenScale>();
        }
        m_svHero = GetChild<UIScrollViewYx>("Wgt_SelectHero/Hero");
        // Selection follows the carousel: OnBtnHeroSelect runs whenever its movement finishes.
        m_svHero.SetOnFinished(OnBtnHeroSelect);

        for (int i = 0; i < 3; i++)
        {
            m_sprHeroSkill[i] = GetChild<UISprite>("Wgt_SelectHero/Info/Skill/Skill" + i + "/SkillIcon");
            m_lblHeroSkillName[i] = GetChild<UILabel>("Wgt_SelectHero/Info/Skill/Skill" + i + "/SkillName");
            m_lblHeroSkillDesc[i] = GetChild<UILabel>("Wgt_SelectHero/Info/Skill/Skill" + i + "/SkillDesc");
        }

        m_RadarGraph[0] = GetChild<RadarGraph>("Wgt_SelectHero/Info/Attr/1");
        m_RadarGraph[1] = GetChild<RadarGraph>("Wgt_SelectHero/Info/Attr/2");
        m_RadarGraph[2] = GetChild<RadarGraph>("Wgt_SelectHero/Info/Attr/3");

        m_lblArmyDesc[0] = GetChild("Wgt_SelectHero/Info/Desc/1");
        m_lblArmyDesc[1] = GetChild("Wgt_SelectHero/Info/Desc/2");
        m_lblArmyDesc[2] = GetChild("Wgt_SelectHero/Info/Desc/3");

        m_sprMili = GetChild<UISprite>("Wgt_SelectHero/Info/ArmyType/Sprite");
        UIButton ubtn = GetChild<UIButton>("Wgt_SelectHero/Info/Btn_Confirm");
        EventDelegate.Add(ubtn.onClick, OnBtnSelectHeroClick);

        m_svDrag = GetChild<UIScrollView>("Wgt_SelectHero/Scroll View");
        UnityEngine.GameObject goDrag = GetChild("Wgt_SelectHero/Scroll View/Center/Drag");
        UICenterOnChild center = GetChild<UICenterOnChild>("Wgt_SelectHero/Scroll View/Center");
        // Centering events trigger carousel steps, and releasing the drag object re-arms them.
        center.onCenter = OnCenterOnChild;
        UIEventListener.Get(goDrag).onPress = OnCenterFinish;
        m_lblName = GetChild<UILabel>("Wgt_SelectHero/Info/Lbl_Name");
        UIButton btnLeft = GetChild<UIButton>("Wgt_SelectHero/Op/Btn_Left");
        EventDelegate.Add(btnLeft.onClick, OnBtnLeftClick);

        UIButton btnRight = GetChild<UIButton>("Wgt_SelectHero/Op/Btn_Right");
        EventDelegate.Add(btnRight.onClick, OnBtnRightClick);

    }
    void DataInit()
    {
        // Card positions map to fixed template ids, so this order decides which card shows which
        // hero.
        m_HeroList[0] = DataManager.Instance.HeroDesContainer.GetData(20006);
        m_HeroList[1] = DataManager.Instance.HeroDesContainer.GetData(10005);
        m_HeroList[2] = DataManager.Instance.HeroDesContainer.GetData(30002);
        for (int i = 0; i < 3; i++)
        {
            m_texHero[i].mainTexture = ResourcesManager.Instance.LoadHeroCard(m_HeroList[i].m_cardCode);
            m_texHero[i].material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(m_HeroList[i].m_cardCode + "_alpha"));
            // Each radar axis is a stat divided by the container's maximum for that stat, in the
            // order hp, attack, physical defence, magic defence and speed. For example, hp 800
            // with a maximum of 1000 gives 0.8.
            m_RadarGraph[i].data.Add((float)m_HeroList[i].m_hp / DataManager.Instance.HeroDesContainer.maxHeroHp);
            // Attack is the sum of physical and magic attack, divided by the larger of the two
            // maxima.
            m_RadarGraph[i].data.Add((m_HeroList[i].m_phyAttack + m_HeroList[i].m_magicAttack) / Mathf.Max(DataManager.Instance.HeroDesContainer.maxHeroPhyAttack, DataManager.Instance.HeroDesContainer.maxHeroMagicAttack));
            m_RadarGraph[i].data.Add((float)m_HeroList[i].m_phyDef / DataManager.Instance.HeroDesContainer.maxHeroPhyDefend);
            m_RadarGraph[i].data.Add((float)m_HeroList[i].m_magicDef / DataManager.Instance.HeroDesContainer.maxHeroMagicDefend);
            m_RadarGraph[i].data.Add((float)m_HeroList[i].m_moveSpeed / DataManager.Instance.HeroDesContainer.maxHeroMove);
            m_RadarGraph[i].Init();
        }
    }

    void OnBtnHeroSelect()
    {
        // The centered item must be named "0", "1" or "2"; any other name keeps the current index
        // and reselects the same hero.
        string name = m_svHero.centerItem.name;
        switch (name)
        {
            case "0":
                m_curHeroIndex = 0;
                break;
            case "1":
                m_curHeroIndex = 1;
                break;
            case "2":
                m_curHeroIndex = 2;
                break;
            default:
                break;
        }
        SelectHero(m_curHeroIndex);

    }
    void SelectHero(int index)
    {
        m_curHeroIndex = index;
        ChangeHeroInfo(m_HeroList[m_curHeroIndex]);
        for (int i = 0; i < 3; i++)
        {
            // Only the selected card's TweenScale runs.
            m_tcHero[i].enabled = i == index ? true : false;
        }
    }


    private void ChangeHeroInfo(HeroDesc hero)
    {

        m_lblName.text = hero.m_name;
        m_sprMili.spriteName = UIHelper.GetUIMiliIcon(hero.m_armyType, ESide.SIDE_Self);


        int i = 0;
        // The i-th dictionary entry fills the i-th skill row, and each skill is looked up with a
        // fixed second argument of 10.
        foreach (KeyValuePair<int, int> item in hero.m_skill)
        {
            SkillDesc sd = DataManager.Instance.SkillDescContainer.GetData(item.Key, 10);
            UIHelper.SetSkillIcon(m_sprHeroSkill[i], sd.m_strIcon);
            m_lblHeroSkillName[i].text = sd.m_strName;
            m_lblHeroSkillDesc[i].text = sd.m_strDesc;

            i++;
        }
        for (int j = 0; j < 3; j++)
        {
            if (j == m_curHeroIndex)
            {
                this.m_lblArmyDesc[j].gameObject.SetActive(true);
            }
            else
            {
                this.m_lblArmyDesc[j].gameObject.SetActive(false);
            }
        }
        // The previous voice always stops, but a new one plays only after the intro steps are used
        // up.
        AudioManager.Instance.Stop2DSound();
        if (m_showTime <= 0)
            AudioManager.Instance.Play2DSound(hero.m_upSound);
        ShowRadarGragp();

    }

    void ShowRadarGragp()
    {
        for (int i = 0; i < 3; ++i)
        {
            if (i == m_curHeroIndex)
            {
                m_RadarGraph[i].gameObject.SetActive(true);
            }
            else
            {
                m_RadarGraph[i].gameObject.SetActive(false);
            }
        }
    }

    void OnBtnSelectHeroClick()
    {
        // Sends the template id of the hero at the current index.
        NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqSelectHero(m_HeroList[m_curHeroIndex].m_tempId);
    }

    void OnCenterOnChild(UnityEngine.GameObject obj)
    {
        if (m_bCanChange)
        {
            // The sign of the drag panel's clip offset gives the direction: negative steps right,
            // positive steps left, zero takes no step. The lock is set either way.
            if (m_svDrag.panel.clipOffset.x < 0)
            {
                m_svHero.OnBtnRightClick();
            }
            else if (m_svDrag.panel.clipOffset.x > 0)
            {
                m_svHero.OnBtnLeftClick();
            }
        }
        m_bCanChange = false;
    }

    void OnCenterFinish(UnityEngine.GameObject obj, bool press)
    {
        if (!press)
        {
            m_bCanChange = true;
        }
    }

    void OnBtnLeftClick()
    {
        m_svHero.OnBtnLeftClick();
    }

    void OnBtnRightClick()
    {
        m_svHero.OnBtnRightClick();
    }

    void ShowInitDisplay()
    {
        // Each tick steps right and keeps the panels hidden while m_showTime is 0 or above.
        // Starting at 2, ticks at 2, 1 and 0 step; the fourth tick reveals the panels and removes
        // the timer.
        if (m_showTime >= 0)
        {
            OnBtnRightClick();
            m_showTime--;
            m_objInfo.SetActive(false);
            m_objOp.SetActive(false);
        }
        else
        {
            m_objInfo.SetActive(true);
            m_objOp.SetActive(true);
            TimerManager.Instance.Destroy("ShowInitDisplay");
        }
    }
}
