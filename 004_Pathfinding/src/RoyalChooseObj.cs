/*
 * Shows a popup list of the player's heroes for filling a position. Show(qualityLimit) sets the
 * requirement tip and rebuilds the grid. RoyalHero entries are reused by index, and new ones are
 * cloned from the template only when the pool is too small. Entries past the hero count or below
 * the quality limit are then hidden. Divider sprites are pooled the same way, one per full row of
 * four visible heroes. Clicking the background hides the list and the view's mask. A click on an
 * entry goes to that RoyalHero's OnClickHead.
 */
using UnityEngine;
using System.Collections.Generic;

    /// <summary>
    /// /选择英雄列表类
    /// </summary>
    public class RoyalChooseObj
    {
        private GameObject m_GameObject;//选择英雄界面对象
        private GameObject m_HeroTemplate;//英雄模板
        private UIScrollView m_HeroScrollView;
        private GameObject m_BackGround;//背景遮罩
        private UIGrid m_HeroGrid;//英雄大grid
        /// <summary>
        /// The pool only grows. Entries not needed for the current hero list stay in it, hidden.
        /// </summary>
        private List<RoyalHero> m_HeroList;//英雄对象数据列表
        private List<GameObject> spList;//英雄底下的粉色分割物体
        private UIGrid m_SpGrid;
        private GameObject spTemplate;

        private RoyalView m_View;//父界面对象
        public bool m_IsShow;//界面显示状态
        /// <summary>
        /// /创建选择英雄界面对象
        /// </summary>
        public RoyalChooseObj(GameObject go, RoyalView view)
        {
            m_GameObject = go;
            m_View = view;
            m_HeroList = new List<RoyalHero>();
            spList = new List<GameObject>();
            m_BackGround = UIHelper.GetChild(go, "Sprite");
            m_HeroTemplate = UIHelper.GetChild(go, "UIScrollView/heroGrid/template");
            m_HeroGrid = UIHelper.GetChild<UIGrid>(go, "UIScrollView/heroGrid");
            m_HeroScrollView = UIHelper.GetChild<UIScrollView>(go, "UIScrollView");
            UIEventListener.Get(m_BackGround).onClick = OnClickBackGround;

            m_SpGrid = UIHelper.GetChild<UIGrid>(go, "UIScrollView/SpGrid");
            spTemplate = UIHelper.GetChild(go, "UIScrollView/SpGrid/SpTemplate");
            // The tips label is looked up here and declared further down; it holds the quality
            // requirement text.
            tips = UIHelper.GetChild<UILabel>(go, "Tips");
        }
        
        /// <summary>
        /// /界面隐藏
        /// </summary>
        public void Hide()
        {
            m_GameObject.SetActive(false);
            m_IsShow = false;
        }

        private UILabel tips;
        /// <summary>
        /// /界面显示
        /// </summary>
        public void Show(int qualityLimit)
        {
            // Uses the same quality mapping as the detail panel, so limits outside 1 to 4 leave
            // the tip empty.
            tips.text = PosDetailObj.GetQualityNeedStr(qualityLimit);
            m_GameObject.SetActive(true);
            // The grid is rebuilt on every Show, so hero changes made since the last opening
            // appear.
            RefreshHeroGrid(qualityLimit);
            m_IsShow = true;
        }

        /// <summary>
        /// /点击幕布
        /// </summary>
        private void OnClickBackGround(GameObject go)
        {
            Hide();
            // Closing through the background also turns off the view's mask.
            m_View.m_BackMask.SetActive(false);
        }

        /// <summary>
        /// /刷新英雄组数据
        /// </summary>
        private void RefreshHeroGrid(int qualityLimit)
        {
            // SortHeroDic supplies hero ids in display order, and each id is looked up to its
            // Hero.
            List<long> heroList = GamePlayer.Instance.GetHeroManager().SortHeroDic;

            List<Hero> heroListEn = new List<Hero>();
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroList[i]);
                heroListEn.Add(hero);
            }
            // The tip is shown only when the player owns no heroes at all.
            if (heroListEn.Count == 0)
            {
                tips.gameObject.SetActive(true);
            }
            else
            {
                tips.gameObject.SetActive(false);
            }

            for (int i = 0; i < heroListEn.Count; i++)
            {
                if (i < m_HeroList.Count)
                {
                    m_HeroList[i].RefreshData(heroListEn[i]);
                    m_HeroList[i].Show();
                }
                else
                {
                    // A new entry is cloned, shown, filled and wired to its own click handler
                    // before joining the pool.
                    GameObject go = UIHelper.CloneTemplate(m_HeroTemplate);
                    RoyalHero head = new RoyalHero(go);
                    head.Show();
                    head.RefreshData(heroListEn[i]);
                    UIEventListener.Get(head.m_GameObject).onClick = head.OnClickHead;
                    m_HeroList.Add(head);
                }
            }

            // size starts at the pool size and loses one for each hidden entry. With a pool of 10,
            // 7 heroes and 2 of them below the limit, 3 surplus and 2 filtered entries are hidden,
            // leaving 5.
            int size = m_HeroList.Count;
            for (int i = 0; i < m_HeroList.Count; i++)
            {
                if (i >= heroListEn.Count || m_HeroList[i].m_Data.Color < qualityLimit)
                {
                    m_HeroList[i].Hide();
                    size--;
                }
            }

            m_HeroGrid.Reposition();
            // Integer division gives one divider per full row of four: 5 visible heroes give 1
            // divider and 3 give none.
            int num = size / 4;
            //显示粉色分割线
            for (int i = 0; i < num; i++)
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
            //隐藏粉色分割线
            for (int i = num; i < spList.Count; i++)
            {
                // Dividers past the needed count are hidden, not destroyed.
                spList[i].SetActive(false);
            }
            m_SpGrid.Reposition();


            //重置scollView垂直位置
            m_HeroScrollView.SetDragAmount(0, 0, false);

        }



    }
