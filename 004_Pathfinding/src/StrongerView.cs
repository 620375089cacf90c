/*
 * Lists six hero-strengthening shortcuts, each opening another view, and lays them out by
 * availability. InitNGUI runs once from Init, binding the close button and collecting the six
 * buttons in btnList with one shared click handler. Each OnShow calls CheckButtonState, which
 * enables or disables every button from the function manager and sorts btnList so enabled buttons
 * come first. It then moves the first three into the top grid and the rest into the bottom grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongerView : IView
{
    private UIGrid topGrid;
    private UIGrid bottomGrid;
    private UIButton btnClose;
    private UIButton btnHeroLevel;
    private UIButton btnHeroUp;
    private UIButton btnSkill;
    private UIButton btnEquipStronger;
    private UIButton btnGem;
    private UIButton btnBeauty;

    /// <summary>
    /// Holds the six function buttons in the order they are placed. CheckButtonState re-sorts it in
    /// place on every show, so after the first show its order is no longer the insertion order of
    /// InitNGUI.
    /// </summary>
    private List<UIButton> btnList = new List<UIButton>();

    protected override void Init()
    {
        base.Init();
        InitNGUI();
		m_IsStack = true;
    }

    void InitNGUI()
    {
        topGrid = GetChild<UIGrid>("topGrid");
        bottomGrid = GetChild<UIGrid>("bottomGrid");

        btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnButtonClick);

        btnSkill = GetChild<UIButton>("1btnSkill");
        btnList.Add(btnSkill);

        btnHeroUp = GetChild<UIButton>("2btnHeroUp");
        btnList.Add(btnHeroUp);

        btnHeroLevel = GetChild<UIButton>("3btnHeroLevel");
        btnList.Add(btnHeroLevel);



        btnBeauty = GetChild<UIButton>("4btnBeauty");
        btnList.Add(btnBeauty);

        btnGem = GetChild<UIButton>("5btnGem");
        btnList.Add(btnGem);

        btnEquipStronger = GetChild<UIButton>("6btnEquipStronger");
        btnList.Add(btnEquipStronger);


        // Every button in btnList shares OnClickBtnStronger, which tells them apart through
        // UIButton.current.
        for (int i = 0; i < btnList.Count; i++)
        {
            EventDelegate.Add(btnList[i].onClick, OnClickBtnStronger);
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
       
        CheckButtonState();
    }


    void OnButtonClick()
    {
        // UIButton.current is the button whose onClick is firing; only btnClose is bound to this
        // handler.
        UIButton btn = UIButton.current;

        if (btn == btnClose)
        {
            GUIManager.Instance.HideView<StrongerView>();
        }

    }

    /// <summary>
    /// Dispatches by button identity: the three hero buttons all open HeroSpecInfoView, Beauty
    /// opens BeautyView, and the Equip and Gem buttons both open BackpackView.
    /// </summary>
    private void OnClickBtnStronger()
    {
        UIButton btn = UIButton.current;

        if (btn == btnBeauty)
        {
            GUIManager.Instance.ShowView<BeautyView>();
        }
        else if (btn == btnHeroLevel)
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
        else if (btn == btnHeroUp)
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
        else if (btn == btnSkill)
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();
        }
        else if (btn == btnEquipStronger)
        {
            // m_nShowIndex is set to 1 before ShowView, so the value is already in place when
            // BackpackView is opened; the Gem branch takes the same path.
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
        else if (btn == btnGem)
        {
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.ShowView<BackpackView>();
        }
    }

    /// <summary>
    /// Each button gets both a visual state and a collider switch, so a disabled button looks
    /// disabled and also takes no clicks. The states must be set before btnList.Sort, because the
    /// comparer reads them.
    /// </summary>
    void CheckButtonState()
    {

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty))
        {
            btnBeauty.SetState(UIButtonColor.State.Normal, true);
            btnBeauty.collider.enabled = true;
        }
        else
        {
            btnBeauty.SetState(UIButtonColor.State.Disabled, true);
            btnBeauty.collider.enabled = false;
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
        {
            btnEquipStronger.SetState(UIButtonColor.State.Normal, true);
            btnEquipStronger.collider.enabled = true;
        }
        else
        {
            btnEquipStronger.SetState(UIButtonColor.State.Disabled, true);
            btnEquipStronger.collider.enabled = false;
        }


        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp))
        {
            btnHeroLevel.SetState(UIButtonColor.State.Normal, true);
            btnHeroLevel.collider.enabled = true;
        }
        else
        {
            btnHeroLevel.SetState(UIButtonColor.State.Disabled, true);
            btnHeroLevel.collider.enabled = false;
        }


        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp))
        {
            btnHeroUp.SetState(UIButtonColor.State.Normal, true);
            btnHeroUp.collider.enabled = true;
        }
        else
        {
            btnHeroUp.SetState(UIButtonColor.State.Disabled, true);
            btnHeroUp.collider.enabled = false;
        }

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill))
        {
            btnSkill.SetState(UIButtonColor.State.Normal, true);
            btnSkill.collider.enabled = true;
        }
        else
        {
            btnSkill.SetState(UIButtonColor.State.Disabled, true);
            btnSkill.collider.enabled = false;
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay))
        {
            btnGem.SetState(UIButtonColor.State.Normal, true);
            btnGem.collider.enabled = true;
        }
        else
        {
            btnGem.SetState(UIButtonColor.State.Disabled, true);
            btnGem.collider.enabled = false;
        }
        // Suppose Beauty and EquipStrength are closed. The four enabled buttons, whose object
        // names begin with 1, 2, 3 and 5, sort first. Those beginning with 1, 2 and 3 go to
        // topGrid, and the one beginning with 5 plus the two disabled buttons go to bottomGrid.
        btnList.Sort(Sort);

        for (int i = 0; i < btnList.Count; i++)
        {
            if (i < 3)
            {
                btnList[i].transform.parent = topGrid.transform;
            }
            else
            {
                btnList[i].transform.parent = bottomGrid.transform;
            }
        }
        // Both grids are repositioned after the reparenting so each lays out its new set of
        // children.
        topGrid.Reposition();
        bottomGrid.Reposition();
    }

    /// <summary>
    /// Comparer for btnList.Sort. A Normal button sorts before a Disabled one, and two Disabled
    /// buttons compare equal. Two Normal buttons are ordered by the first character of their object
    /// names parsed as an integer, so names starting with 4 and 5 give -1. Names must begin with a
    /// digit or int.Parse throws.
    /// </summary>
    public int Sort(UIButton a,UIButton b)
    {

        if (a.state == UIButtonColor.State.Normal && b.state == UIButtonColor.State.Disabled)
            return -1;

        if (a.state == UIButtonColor.State.Disabled && b.state == UIButtonColor.State.Normal)
            return 1;

        if (a.state == UIButtonColor.State.Normal && b.state == UIButtonColor.State.Normal)
        {

            if (int.Parse(a.name.Substring(0, 1)) < int.Parse(b.name.Substring(0, 1)))
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        return 0;

    }


}
