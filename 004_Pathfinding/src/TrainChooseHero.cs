/*
 * Shows a popup for picking a hero for one slot of a training pair. Show takes a TrainObj, filters
 * the view's hero list by level against the other slot and drops heroes the royal world manager
 * reports as not free. If any heroes remain it fills a grid, otherwise it hides and opens a
 * level-limit popup. Grid rows are TrainHero wrappers cloned from a template once and reused on
 * later calls, and unused rows are hidden. Clicking a row asks the TrainObj to place that hero and
 * closes the picker on success; clicking the background closes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainChooseHero
{
    GameObject m_GameObject;
    UIGrid m_HerosGrid;
    UIScrollView m_ScrollView;
    GameObject m_BackGround;

    /// <summary>
    /// Row pool whose index i matches the i-th hero of the latest filtered list; it only grows, and
    /// rows beyond the current count are hidden.
    /// </summary>
    List<TrainHero> m_HeroList;
    GameObject heroTemplate;

    TrainObj trainObj;
    GameObject spTemplate;
    UIGrid m_SpGrid;
    /// <summary>
    /// Pool of cloned separator objects, managed the same way as the row pool.
    /// </summary>
    List<GameObject> spList;

    TrainView m_View;
    public bool m_IsShow;
    public TrainChooseHero(GameObject go, TrainView view)
    {
        m_View = view;
        m_GameObject = go;
        m_HeroList = new List<TrainHero>();
        spList = new List<GameObject>();
        m_BackGround = UIHelper.GetChild(go, "Sprite");
        heroTemplate = UIHelper.GetChild(go, "UIScrollView/heroGrid/template");
        m_HerosGrid = UIHelper.GetChild<UIGrid>(go, "UIScrollView/heroGrid");
        m_ScrollView = UIHelper.GetChild<UIScrollView>(go, "UIScrollView");
        UIEventListener.Get(m_BackGround).onClick = OnClickBackGround;
        m_SpGrid = UIHelper.GetChild<UIGrid>(go, "UIScrollView/SpGrid");
        spTemplate = UIHelper.GetChild(go, "UIScrollView/SpGrid/SpTemplate");
    }

    public void Show(TrainObj obj)
    {
        trainObj = obj;
        List<Hero> list = m_View.GetHeroList();
        // Filters the list in place and returns that same list, so the loop below keeps removing
        // from it.
        list = CheckPosList(list);
        RoyalWorldManager rManager = GamePlayer.Instance.GetRoyalWorldManager();
        // Walks backwards so removing an entry does not shift a not-yet-checked entry into the
        // current index.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (!rManager.IsHeroFree(list[i].TempId))
            {
                list.Remove(list[i]);
            }
        }
        if (list.Count > 0)
        {
            m_GameObject.SetActive(true);
            RefreshHeroGrid(list);
        }
        else
        {
            Hide();
            GUIManager.Instance.ShowPopView("TrainLevelLimit");
        }
        m_IsShow = true;
    }

    List<Hero> CheckPosList(List<Hero> list)
    {
        // Matches are collected first and removed afterwards, so the forward scans never remove
        // from the list they are walking.
        List<Hero> delList = new List<Hero>();
        // Object casts make this a reference-identity check, so no overloaded == is used. Picking
        // for the target keeps only heroes strictly below the source hero's level; for example, a
        // source at level 30 removes every hero at level 30 or higher.
        if ((object)trainObj.setPosition == (object)trainObj.m_Target)
        {
            if (trainObj.m_Source.heroData != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Level >= trainObj.m_Source.heroData.Level)
                    {
                        delList.Add(list[i]);
                    }
                }

                for (int i = 0; i < delList.Count; i++)
                {
                    list.Remove(delList[i]);
                }
            }
        }
        else
        {
            // Picking for the source keeps only heroes strictly above the target hero's level, or
            // above level 1 when the target slot is empty.
            if (trainObj.m_Target.heroData != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Level <= trainObj.m_Target.heroData.Level)
                    {
                        delList.Add(list[i]);
                    }
                }

                for (int i = 0; i < delList.Count; i++)
                {
                    list.Remove(delList[i]);
                }
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Level <= 1)
                    {
                        delList.Add(list[i]);
                    }
                }

                for (int i = 0; i < delList.Count; i++)
                {
                    list.Remove(delList[i]);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Example: with 6 pooled rows and 4 heroes, rows 0 to 3 are refreshed and shown and rows 4 and
    /// 5 are hidden; with 8 heroes, two new rows are cloned.
    /// </summary>
    void RefreshHeroGrid(List<Hero> heroList)
    {
        for (int i = 0; i < heroList.Count; i++)
        {
            if (i < m_HeroList.Count)
            {
                m_HeroList[i].RefreshData(heroList[i]);
                m_HeroList[i].Show();
            }
            else
            {
                GameObject go = UIHelper.CloneTemplate(heroTemplate);
                TrainHero tempHero = new TrainHero(go);
                tempHero.RefreshData(heroList[i]);
                // The click handler is attached only when a row is created; reused rows keep it.
                UIEventListener.Get(tempHero.m_GameObject).onClick = OnSelectHero;
                m_HeroList.Add(tempHero);
                m_HeroList[i].Show();
            }
        }
        for (int i = heroList.Count; i < m_HeroList.Count; i++)
        {
            m_HeroList[i].Hide();
        }

        m_HerosGrid.Reposition();
        // Integer division gives one separator per full group of four heroes: 10 heroes give 2,
        // and 3 give 0.
        int spCount = heroList.Count / 4;
        for (int i = 0; i < spCount; i++)
        {
            if (i < spList.Count)
            {
                spList[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject go = UIHelper.CloneTemplate(spTemplate);
                spList.Add(go);
                go.SetActive(true);
            }
        }

        for (int i = spCount; i < spList.Count; i++)
        {
            spList[i].SetActive(false);
        }
        m_SpGrid.Reposition();
        // Moves the scroll view back to its start after both grids are laid out.
        m_ScrollView.SetDragAmount(0, 0, false);
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
        m_IsShow = false;
    }

    void OnClickBackGround(GameObject go)
    {
        Hide();
    }

    void OnSelectHero(GameObject go)
    {
        for (int i = 0; i < m_HeroList.Count; i++)
        {
            // Finds the row by comparing the clicked GameObject with each row's object.
            if (m_HeroList[i].m_GameObject == go)
            {
                // Passes the TrainHero wrapper, not the bare Hero. A false result keeps the picker
                // open.
                bool isSet = trainObj.SetPosition(m_HeroList[i]);
                if (isSet)
                {
                    Hide();
                    AudioManager.Instance.Play2DSound("Sound_130026");
                }
            }
        }
    }
}

/// <summary>
/// Wraps one cloned grid row, binding its head icon, background, level, name and effect children to
/// a Hero.
/// </summary>
public class TrainHero
{
    public GameObject m_GameObject;

    UISprite spBack;
    UISprite spHead;

    UILabel lblLv;
    UILabel lblName;

    UISprite m_sprEffect;

    public Hero heroData;

    public TrainHero(GameObject go)
    {
        m_GameObject = go;
        spHead = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon");
        spBack = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon/headBack");
        lblLv = UIHelper.GetChild<UILabel>(m_GameObject, "headIcon/lblLv");
        lblName = UIHelper.GetChild<UILabel>(m_GameObject, "headIcon/lblName");
        m_sprEffect = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon/Spr_Effect");
    }

    public void RefreshData(Hero data)
    {
        heroData = data;
        // A null hero resets the row to an empty look and hides the quality effect.
        if (data == null)
        {
            spBack.spriteName = "icon_tongyong_lvse";
            lblLv.text = string.Empty;
            lblName.text = string.Empty;
            spHead.spriteName = "none";
            m_sprEffect.gameObject.SetActive(false);
        }
        else
        {
            // Background sprite, name colour and effect all follow the hero's Color quality.
            spBack.spriteName = UIHelper.GetQualityIcon(data.Color);
            UIHelper.SetHeroHeadSprite(spHead, data.BaseData.m_resCode);
            lblLv.text = "Lv." + data.Level;
            lblName.text = UIHelper.GetHeroPrefixName(data.BaseData.m_name,
                data.Rank);
            lblName.color = UIHelper.GetQualityColor(data.Color);
            UIHelper.SetItemEffect(m_sprEffect, data.Color);
        }
    }

    public void Show()
    {
        m_GameObject.SetActive(true);
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
    }
}
