/*
 * Drives one right-hand detail panel for a position slot. It shows the slot's name and required
 * quality, the slot's attribute lines at the current star level and at the next, and the occupying
 * hero's portrait, level, name and stars. RoyalView keeps two of these panels and alternates them:
 * it calls RefreshDetailData and then StartToLeft to slide one in, while BackToRight slides the
 * other out. m_IsShow and m_IsTweening record that state for the view's click and escape handlers.
 * The change sprite, or the portrait of an empty slot, opens the view's hero chooser. When a
 * Royal_ChooseHero event reaches the view's current panel, the panel checks the hero's quality,
 * previews the hero, closes the chooser and sends a reset-position request. The constructor
 * registers that listener and Destory removes it.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

    /// <summary>
    /// /详细面板数据存储对象
    /// </summary>
    public class PosDetailObj
    {
        public GameObject m_GameObject;//对象物体
        private OfficeSystemDesc m_currentOfficePos;//当前头像数据
        /// <summary>
        /// Set by RefreshDetailData(RoyalHead). The refresh, quality check, chooser and request
        /// code all read m_OfficeData through it, so that call has to happen before any of them
        /// run.
        /// </summary>
        public RoyalHead m_RoyalHead;//对应头像数据对象
        private GameObject m_SpChange;
        private RoyalView m_ViewFather;
        private UISprite m_SpHeroHead;//英雄头像
        private UISprite m_SpHeroBack;//英雄背景
        private UILabel m_LblName;//英雄姓名
        private UILabel m_LblLv;//英雄等级
        private UILabel m_LblQualityNeed;//职位要求品质

        private UIGrid m_CurAttrGrid;//当前属性
        private UIGrid m_FullAttrGrid;//下一属性

        private List<UILabel> m_CurAttrList;//当前属性Lbl列表
        private List<UILabel> m_FullAttrList;//下一属性Lbl列表

        private UIGrid m_StarGrid;//星级
        private List<UISprite> m_StarList;//星级显示
        /// <summary>
        /// Assigned by RoyalView after construction. StartToLeft tweens from startT to endT, and
        /// BackToRight tweens from endT back to startT.
        /// </summary>
        public Transform startT;//起点
        public Transform endT;//终点

        private Transform m_Arrow;//箭头
        private UILabel m_LblNextAttr;//下一属性字



        /// <summary>
        /// True from StartToLeft or BackToRight until the position tween's finish callback runs.
        /// The view's close and escape handlers skip a panel while this is set.
        /// </summary>
        public bool m_IsTweening;//是否切换动画中
        public bool m_IsShow;//是否显示

        private UILabel m_lblPosName;

        /// <summary>
        /// /创建详细面板对象
        /// </summary>
        public PosDetailObj(GameObject go, RoyalView view)
        {
            m_ViewFather = view;
            m_GameObject = go;
            m_StarList = new List<UISprite>();
            m_SpChange = UIHelper.GetChild(go, "Panel/spChange");
            UIEventListener.Get(m_SpChange).onClick = OnClickResetPos;
            m_SpHeroHead = UIHelper.GetChild<UISprite>(go, "Panel/headIcon");
            UIEventListener.Get(m_SpHeroHead.gameObject).onClick = OnClickHeroHead;
            m_SpHeroBack = UIHelper.GetChild<UISprite>(go, "Panel/headIcon/headBack");
            m_LblName = UIHelper.GetChild<UILabel>(go, "Panel/headIcon/lblName");
            m_LblLv = UIHelper.GetChild<UILabel>(go, "Panel/headIcon/lblLv");
            m_LblQualityNeed = UIHelper.GetChild<UILabel>(go, "Panel/lblPosNeed");
            m_CurAttrGrid = UIHelper.GetChild<UIGrid>(go, "Panel/AttrContainer/2attrCurrentGrid");
            m_FullAttrGrid = UIHelper.GetChild<UIGrid>(go, "Panel/AttrContainer/5attrFullGrid");
            m_lblPosName = UIHelper.GetChild<UILabel>(go, "Panel/lblPosName");
            m_StarGrid = UIHelper.GetChild<UIGrid>(go, "Panel/headIcon/starGrid");
            m_CurAttrList = new List<UILabel>();
            m_FullAttrList = new List<UILabel>();
            m_Arrow = UIHelper.GetChild(go, "Panel/AttrContainer/3Sprite").transform;
            m_LblNextAttr = UIHelper.GetChild<UILabel>(go, "Panel/AttrContainer/4LblNext");
            // Each grid holds four labels named attr1 to attr4. The refresh methods fill at most
            // this many and stop at the list count.
            for (int i = 0; i < 4; i++)
            {
                m_CurAttrList.Add(UIHelper.GetChild<UILabel>(m_CurAttrGrid.gameObject, "attr" + (i + 1)));
                m_FullAttrList.Add(UIHelper.GetChild<UILabel>(m_FullAttrGrid.gameObject, "attr" + (i + 1)));
            }
            // Five star sprites, star1 to star5, sit under the portrait. RefreshDetailData writes
            // one star sprite name into each of them.
            for (int i = 0; i < 5; i++)
            {
                m_StarList.Add(UIHelper.GetChild<UISprite>(m_SpHeroHead.gameObject, "starGrid/star" + (i + 1)));
            }

            // The listener stays registered until Destory. Both of the view's panels register it,
            // so OnReceiveLogicEvent filters on the view's current panel.
            LogicEventDispatcher.Instance.AddListener(LogicEventType.Royal_ChooseHero, OnReceiveLogicEvent);
        }

        /// <summary>
        /// /每当点击头像，更新详细面板的数据
        /// </summary>
        /// <param name="royalHead"></param>
        public void RefreshDetailData(RoyalHead royalHead)
        {

            // Stored before the private overload runs, because that overload reads the office data
            // from m_RoyalHead rather than from the hero.
            m_RoyalHead = royalHead;
            RefreshDetailData(m_RoyalHead.m_HeroData);


        }

        /// <summary>
        /// The hero may differ from m_RoyalHead.m_HeroData: the choose-event handler passes the
        /// newly picked hero to preview it. A null hero draws the slot as empty.
        /// </summary>
        private void RefreshDetailData(Hero hero)
        {
            OfficeSystemDesc office = m_RoyalHead.m_OfficeData;
            // The same quality colour goes on the requirement label and the position name, and
            // RefreshCurAttr and RefreshNextAttr use it on every attribute line.
            Color quality = UIHelper.GetQualityColor(office.m_qualityLimit);
            m_LblQualityNeed.text = GetQualityNeedStr(office.m_qualityLimit);
            m_LblQualityNeed.color = quality;
            m_lblPosName.color = quality;
            m_lblPosName.text = office.m_name;
            // Receives the number of current attribute strings from RefreshCurAttr. That number
            // positions the arrow and everything below it.
            int index = 0;
            if (hero == null)
            {
                m_LblNextAttr.text = UIHelper.GetReplaceText("FullStarPos");
                // An empty slot shows the star-1 attributes as current and the star-10 attributes
                // as next, under the full-star text, with the stars hidden.
                RefreshCurAttr(1, out index);
                m_LblName.text = string.Empty;
                m_SpHeroBack.spriteName = UIHelper.GetQualityIcon(0);
                UIHelper.SetHeroHeadSprite(m_SpHeroHead, "none");
                m_LblLv.text = string.Empty;
                m_StarGrid.gameObject.SetActive(false) ;
                RefreshNextAttr(10);
            }
            else
            {
                // 设置描述
                if (hero.Star == 10)
                {
                    // Star 10 counts as the top level. Only the label text changes here;
                    // RefreshNextAttr clamps 11 down to 10, so both columns then show the star-10
                    // values.
                    m_LblNextAttr.text = UIHelper.GetReplaceText("FullStarPos");
                }
                else
                {
                    m_LblNextAttr.text = UIHelper.GetReplaceText("NextStarPos");
                }

                // 设置属性

                RefreshCurAttr(hero.Star, out index);

                m_SpHeroBack.spriteName = UIHelper.GetQualityIcon(hero.Color);
                UIHelper.SetHeroHeadSprite(m_SpHeroHead, hero.BaseData.m_resCode);
                m_LblLv.text = "Lv." + hero.Level;
                m_LblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
                m_LblName.color = UIHelper.GetQualityColor(hero.Color);
                // The list is indexed by star-sprite position, so it has to hold at least as many
                // names as m_StarList has sprites (five).
                List<string> starlist = UIHelper.GetStarNameList(hero.Star);
                for (int i = 0; i < m_StarList.Count; i++)
                {
                    m_StarList[i].spriteName = starlist[i];
                }
                m_StarGrid.gameObject.SetActive(true);
                // The next column uses the following star level. For example, a 3-star hero shows
                // its star-3 values as current and its star-4 values as next.
                RefreshNextAttr(hero.Star + 1);
            }

            //箭头位置
            m_Arrow.localPosition = m_CurAttrGrid.transform.localPosition + new Vector3(0, -index * 35 - 30, 0);
            // The arrow set just above sits 35 units per current line plus 30 below the current
            // grid. With 3 lines its offset is -135. The next label goes 50 below the arrow and
            // the next grid 30 below that, so the whole column shifts with the line count.
            m_LblNextAttr.transform.localPosition = new Vector3(m_LblNextAttr.transform.localPosition.x, m_Arrow.localPosition.y - 50, 0);
            m_FullAttrGrid.transform.localPosition = new Vector3(m_FullAttrGrid.transform.localPosition.x, m_LblNextAttr.transform.localPosition.y - 30, 0);
        }

        /// <summary>
        /// /响应更换事件，只有界面当前是详细面板时才能响应
        /// </summary>
        /// <param name="package"></param>
        private void OnReceiveLogicEvent(EventPackage package)
        {
            if (package.EventType == LogicEventType.Royal_ChooseHero)
            {
                // Both panels receive the event, and only the view's current one acts, so a choice
                // applies once.
                if (m_ViewFather.current != this)
                {
                    return;
                }

                Hero hero = (Hero)package.EventObject[0];
                // A hero whose Color is below the slot's limit is rejected with a popup. The popup
                // reuses the requirement text that the last refresh put in m_LblQualityNeed.
                if (hero.Color < m_RoyalHead.m_OfficeData.m_qualityLimit)
                {
                    GUIManager.Instance.ShowPopView(m_LblQualityNeed.text);
                    return;
                }
                // The new hero is previewed locally before the request is sent.
                // m_RoyalHead.m_HeroData is not changed here; SetHead rewrites it when the view
                // refreshes its heads.
                RefreshDetailData(hero);

                m_ViewFather.m_ChoosePanel.Hide();
                m_ViewFather.m_BackMask.SetActive(true);

                Show();

                netData.OfficialData data = new netData.OfficialData();
                // The request carries the slot's table id as key and the chosen hero's Uid.
                data.key = m_RoyalHead.m_OfficeData.m_id;
                data.heroId = hero.Uid;
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestResetRoyalPos(data);
                AudioManager.Instance.Play2DSound("Sound_130026");
            }
        }

        /// <summary>
        /// /点击更换按钮逻辑
        /// </summary>
        private void OnClickResetPos(GameObject go)
        {
            ResetPos();

        }

        /// <summary>
        /// /英雄头像改变职位具体逻辑
        /// </summary>
        private void ResetPos()
        {
            // The slot's condition is compared with the number of heroes in HeroList. With fewer
            // heroes, a popup shows both numbers and the chooser does not open.
            int condition = m_RoyalHead.m_OfficeData.m_condition;
            if (GamePlayer.Instance.GetHeroManager().HeroList.Count < condition)
            {
                GUIManager.Instance.ShowPopView("RoyalHeroActive", condition, GamePlayer.Instance.GetHeroManager().HeroList.Count);
                return;
            }

            // The chooser is filtered by this slot's quality limit and the mask is turned off
            // while it is open. An open left panel is slid back. The current panel is hidden at
            // once, with no tween, so the event handler can Show it again after a choice.
            m_ViewFather.m_ChoosePanel.Show(m_RoyalHead.m_OfficeData.m_qualityLimit);
            m_ViewFather.m_BackMask.SetActive(false);
            if (m_ViewFather.m_LeftDetailPanel.isShow)
            {
                m_ViewFather.m_LeftDetailPanel.RightToLeft();
            }
            if (m_ViewFather.current == this)
            {
                Hide();
            }
        }


        /// <summary>
        /// Removes every listener this object registered. RoyalView calls it from OnDestroy for
        /// both panels.
        /// </summary>
        public void Destory()
        {
            LogicEventDispatcher.Instance.RemoveListener(this);
        }
        /// <summary>
        /// /获取职位要求颜色，也就是品质颜色的名字
        /// </summary>
        public static string GetQualityNeedStr(int quality)
        {
            // Qualities 1 to 4 map to colour names inserted into the RoyalPosNeed text. Any other
            // value, 0 included, yields an empty string. RoyalChooseObj also uses this for its
            // tips label.
            if (quality == 1)
            {
                return UIHelper.GetReplaceText("RoyalPosNeed", UIHelper.GetReplaceText("Green"));
            }
            else if (quality == 2)
            {
                return UIHelper.GetReplaceText("RoyalPosNeed", UIHelper.GetReplaceText("Blue"));
            }
            else if (quality == 3)
            {
                return UIHelper.GetReplaceText("RoyalPosNeed", UIHelper.GetReplaceText("Purple"));
            }
            else if (quality == 4)
            {
                return UIHelper.GetReplaceText("RoyalPosNeed", UIHelper.GetReplaceText("Orange"));
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// /根据当前头像的王道职位数据和星级比较当前头像的属性
        /// </summary>
        private void RefreshCurAttr(int star, out int index)
        {
            // index receives the full array length, not the number of labels shown. With five
            // strings it is 5 even though only four labels exist.
            string[] attr = GamePlayer.Instance.GetRoyalManager().GetAttr(m_RoyalHead.m_OfficeData, star);
            index = attr.Length;
            for (int i = 0; i < attr.Length; i++)
            {
                if (m_CurAttrList.Count <= i) break;
                m_CurAttrList[i].gameObject.SetActive(true);
                m_CurAttrList[i].text = UIHelper.GetAttrSpecialStr(attr[i]);
                m_CurAttrList[i].color = UIHelper.GetQualityColor(m_RoyalHead.m_OfficeData.m_qualityLimit);
            }

            // Labels past the array length are hidden so lines from a previously shown slot do not
            // linger.
            for (int i = attr.Length; i < m_CurAttrList.Count; i++)
            {
                m_CurAttrList[i].gameObject.SetActive(false);
            }

            // Reposition packs the active labels after the visibility changes.
            m_CurAttrGrid.Reposition();
        }

        /// <summary>
        /// /根据传入的星级刷新下一属性
        /// </summary>
        private void RefreshNextAttr(int star)
        {
            // Clamped so that star+1 from a 10-star hero, or the 10 passed for an empty slot, asks
            // for level 10.
            if (star >= 10)
            {
                star = 10;
            }
            string[] attr = GamePlayer.Instance.GetRoyalManager().GetAttr(m_RoyalHead.m_OfficeData, star);
            for (int i = 0; i < attr.Length; i++)
            {
                if (m_FullAttrList.Count <= i) break;
                m_FullAttrList[i].gameObject.SetActive(true);
                m_FullAttrList[i].text = UIHelper.GetAttrSpecialStr(attr[i]);
                m_FullAttrList[i].color = UIHelper.GetQualityColor(m_RoyalHead.m_OfficeData.m_qualityLimit);
            }

            for (int i = attr.Length; i < m_CurAttrList.Count; i++)
            {
                m_FullAttrList[i].gameObject.SetActive(false);
            }

            m_FullAttrGrid.Reposition();
        }

        /// <summary>
        /// /点击英雄头像改变列表
        /// </summary>
        private void OnClickHeroHead(GameObject go)
        {
            // For an empty slot the portrait acts like the change button. Otherwise it opens the
            // occupying hero's info.
            if (m_RoyalHead.m_HeroData == null)
            {
                ResetPos();
                return;
            }
            GamePlayer.Instance.GetHeroManager().ShowSpecHeroInfo(m_RoyalHead.m_HeroData);
        }

        /// <summary>
        /// /回到右侧边的tween动画
        /// </summary>
        public void BackToRight()
        {
            // The TweenPosition left over from the previous slide is removed before a new one is
            // added, and the position is snapped to the tween's start.
            Object.Destroy(m_GameObject.GetComponent<TweenPosition>());
            m_GameObject.transform.localPosition = endT.localPosition;
            TweenPosition tweenPos = m_GameObject.AddComponent<TweenPosition>();
            tweenPos.from = endT.localPosition;
            tweenPos.to = startT.localPosition;
            tweenPos.duration = 0.5f;
            // FinishToRight clears the flags and deactivates the object. Until then the object
            // stays active, which RoyalView.RefreshDetailData uses to decide which panel to reuse.
            EventDelegate.Add(tweenPos.onFinished, FinishToRight);

            TweenAlpha tweenAlpha = m_GameObject.AddComponent<TweenAlpha>();
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.duration = 0.5f;
            m_IsTweening = true;
        }

        /// <summary>
        /// /开始到左边
        /// </summary>
        public void StartToLeft()
        {
            // Show runs first so the object is active while the tweens play from the start point.
            Show();
            Object.Destroy(m_GameObject.GetComponent<TweenPosition>());
            m_GameObject.transform.localPosition = startT.localPosition;
            TweenPosition tweenPos = m_GameObject.AddComponent<TweenPosition>();
            tweenPos.from = startT.localPosition;
            tweenPos.to = endT.localPosition;
            tweenPos.duration = 0.5f;
            EventDelegate.Add(tweenPos.onFinished, FinishToLeft);

            TweenAlpha tweenAlpha = m_GameObject.AddComponent<TweenAlpha>();
            tweenAlpha.from = 0;
            tweenAlpha.to = 1;
            tweenAlpha.duration = 0.5f;
            m_IsTweening = true;
            m_IsShow = true;
        }

        /// <summary>
        /// /移动到左边结束
        /// </summary>
        private void FinishToLeft()
        {
            // A slide-in only clears the tween flag; the panel stays shown.
            m_IsTweening = false;

        }

        /// <summary>
        /// /移动到最右边结束
        /// </summary>
        private void FinishToRight()
        {
            m_IsShow = false;
            m_IsTweening = false;
            Hide();
        }
        /// <summary>
        /// /隐藏
        /// </summary>
        public void Hide()
        {
            // Deactivates without a tween and clears m_IsShow. It does not touch m_IsTweening.
            m_GameObject.SetActive(false);
            m_IsShow = false;
        }
        /// <summary>
        /// /显示
        /// </summary>
        public void Show()
        {
            m_IsShow = true;
            m_GameObject.SetActive(true);
        }
    }
