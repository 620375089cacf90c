/*
 * Drives the screen for assigning heroes to 22 position slots. Init builds the slot heads keyed 1
 * to 22, two PosDetailObj panels sharing one start and end point, the hero chooser and the left
 * PosLeftPanel. OnShow moves these panels off screen and refreshes the heads from the royal
 * manager's current list. Slot clicks go through RefreshDetailData, which alternates the two
 * detail panels so one can slide out while the other slides in, and records the incoming panel as
 * current. current, m_BackMask and the panels' show and tween flags are shared by the click, event
 * and escape handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

    /// <summary>
    /// /王道界面显示类
    /// </summary>
    public class RoyalView : IView
    {
        private UIScrollView m_LeftScrollView;//左边英雄Scroolview
        private Dictionary<int, RoyalHead> m_PosDic;//所有王道职位头像对象
        private PosDetailObj m_RightObj;//右边详情信息对象
        /// <summary>
        /// The second panel lets a new slot slide in while the previous panel is still sliding out.
        /// </summary>
        private PosDetailObj m_RightObj2;
        private UIButton m_BtnClose;//关闭界面按钮

        private Transform startT;
        private Transform endT;
        private Transform leftStartT;
        private Transform leftEndT;
        /// <summary>
        /// Set only by RefreshDetailData and null until the first slot click. Each PosDetailObj
        /// compares itself against it before acting on a choose event.
        /// </summary>
        public PosDetailObj current;//当前激活详情信息对象
        public RoyalChooseObj m_ChoosePanel;//选择英雄界面对象
        private GameObject m_DragObj;
        public UIButton m_BtnAllDetail;//左侧详细信息按钮
        public PosLeftPanel m_LeftDetailPanel;//左侧详细信息面板
        public GameObject m_BackMask;//点击控件后面透明遮蔽层

        /// <summary>
        /// /初始化函数
        /// </summary>
        protected override void Init()
        {
            base.Init();
            m_Layer = UILayer.Layer2;

            m_LeftScrollView = GetChild<UIScrollView>("PeoplePanel");
            m_BtnClose = GetChild<UIButton>("btnClose");
            EventDelegate.Add(m_BtnClose.onClick, OnClickHide);

            m_PosDic = new Dictionary<int, RoyalHead>();
            m_RightObj = new PosDetailObj(GetChild("rightPanel"), this);
            m_RightObj2 = new PosDetailObj(GetChild("rightPanel2"), this);

            m_ChoosePanel = new RoyalChooseObj(GetChild("ChooseHeroPanel"), this);

            m_DragObj = GetChild("PeoplePanel/dragObj");

            m_BtnAllDetail = GetChild<UIButton>("TopPanel/btnAll");
            EventDelegate.Add(m_BtnAllDetail.onClick, OnClickLeftDetail);

            UIEventListener.Get(m_DragObj).onClick = OnClickDragObj;
            UIEventListener.Get(GetChild("leftPanel/Panel/DragObj")).onClick = OnClickDragObj;

            // The 22 slots are the children named 1 to 22. Their keys match the table ids given to
            // SetDescData and the server keys used in RefreshUI.
            for (int i = 0; i < 22; i++)
            {
                RoyalHead head = new RoyalHead(GetChild("PeoplePanel/container/" + (i + 1)), this);
                head.SetDescData(i + 1);
                m_PosDic.Add(i + 1, head);
            }

            startT = GetChild("startPos").transform;
            endT = GetChild("endPos").transform;
            leftStartT = GetChild("leftStartPos").transform;
            leftEndT = GetChild("leftEndPos").transform;

            // Both panels share the same start and end points, so they slide along one path.
            m_RightObj.startT = startT;
            m_RightObj.endT = endT;

            m_RightObj2.startT = startT;
            m_RightObj2.endT = endT;

            m_LeftDetailPanel = new PosLeftPanel(GetChild("leftPanel"), this);
            m_LeftDetailPanel.startT = leftStartT;
            m_LeftDetailPanel.endT = leftEndT;

            GameObject helpBtn = GetChild("btnHelp");
            UIEventListener.Get(helpBtn).onClick += HelpOpen;

            m_BackMask = GetChild("maskPanel");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removes each detail panel's choose-event listener.
            m_RightObj.Destory();
            m_RightObj2.Destory();
        }

        /// <summary>
        /// /显示界面刷新数据
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();

            AudioManager.Instance.PlayMusicIfDifferent("Music_GuanZhi");

            // Resets the left scroll list's drag position on every opening.
            m_LeftScrollView.SetDragAmount(0, 1, false);

            // Every HerosAttrsRecaculate event re-reads slot data through RefreshUI.
            AddLogicEventListener(LogicEventType.HerosAttrsRecaculate);
            RefreshUI();

            // Both panels are moved to the start point and deactivated. The first slot click then
            // finds neither active and uses m_RightObj.
            m_RightObj2.m_GameObject.transform.localPosition = startT.localPosition;
            m_RightObj.m_GameObject.transform.localPosition = startT.localPosition;

            m_RightObj2.m_GameObject.SetActive(false);
            m_RightObj.m_GameObject.SetActive(false);

            m_LeftDetailPanel.m_GameObject.transform.localPosition = leftStartT.localPosition;
            m_LeftDetailPanel.m_GameObject.SetActive(false);

            m_BackMask.SetActive(false);

            m_BtnAllDetail.gameObject.SetActive(true);

            // Clears any selection animation left from the previous opening.
            List<RoyalHead> headlist = new List<RoyalHead>(m_PosDic.Values);
            for (int i = 0; i < headlist.Count; i++)
            {
                headlist[i].StopAnimation();
            }

        }


        protected override void OnHide()
        {
            base.OnHide();

            GamePlayer.Instance.GetSceneManager().PlayCityMusic();
        }

        /// <summary>
        /// /响应事件函数，每次响应事件，则重新刷新界面数据
        /// </summary>
        public override void OnReceiveLogicEvent(EventPackage package)
        {
            base.OnReceiveLogicEvent(package);

            if (package.EventType == LogicEventType.HerosAttrsRecaculate)
            {
                RefreshUI();
                // After the refresh, an open panel that is not mid-tween slides out and the mask
                // goes off. A panel still tweening is left alone.
                if (current != null && current.m_IsShow && !current.m_IsTweening)
                {
                    current.BackToRight();
                    m_BackMask.SetActive(false);
                }

            }
        }

        /// <summary>
        /// /点击帮助按钮函数
        /// </summary>
        private void HelpOpen(GameObject go)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("RoyalHelp"));
        }
        /// <summary>
        /// /刷新界面数据函数，遍历服务端数据逐条设置头像控件信息
        /// </summary>
        private void RefreshUI()
        {
            // Each entry's key must exist in m_PosDic (1 to 22); any other key makes the
            // dictionary indexer throw KeyNotFoundException.
            List<netData.OfficialData> list = GamePlayer.Instance.GetRoyalManager().GetCurrentList();

            for (int i = 0; i < list.Count; i++)
            {
                m_PosDic[list[i].key].SetHead(list[i].heroId);
            }
        }

        /// <summary>
        /// /点击关闭按钮函数逻辑
        /// </summary>
        private void OnClickHide()
        {
            Hide();
        }

        /// <summary>
        /// /刷新详细信息函数，当点击头像后，需要刷新右侧信息面板，并将当前头像作为参数传入
        /// </summary>
        public void RefreshDetailData(RoyalHead royalHead)
        {
            // Every other head's selection effect is stopped so that only the clicked head
            // animates.
            List<RoyalHead> headlist = new List<RoyalHead>(m_PosDic.Values);
            for (int i = 0; i < headlist.Count; i++)
            {
                if (headlist[i] != royalHead)
                {
                    headlist[i].StopAnimation();
                }
            }
            royalHead.PlayAnimation();

            // The case is chosen by which panels are active; a panel sliding out stays active
            // until its tween ends. With neither active, m_RightObj slides in. With only one
            // active, clicking its own slot closes it, and clicking another slot sends it out and
            // brings the other panel in. With both active, current leaves and the other panel is
            // reused.
            if (!m_RightObj.m_GameObject.activeInHierarchy && !m_RightObj2.m_GameObject.activeInHierarchy)
            {
                m_RightObj.RefreshDetailData(royalHead);
                m_RightObj.StartToLeft();
                current = m_RightObj;
                m_BackMask.SetActive(true);
            }
            else if (!m_RightObj.m_GameObject.activeInHierarchy && m_RightObj2.m_GameObject.activeInHierarchy)
            {
                // Clicking the slot already on display toggles its panel closed and leaves current
                // unchanged.
                if (m_RightObj2.m_RoyalHead == royalHead)
                {
                    m_RightObj2.BackToRight();
                    m_BackMask.SetActive(false);
                }
                else
                {
                    m_RightObj2.BackToRight();
                    m_RightObj.RefreshDetailData(royalHead);
                    m_RightObj.StartToLeft();
                    current = m_RightObj;
                    m_BackMask.SetActive(true);
                }
            }
            else if (m_RightObj.m_GameObject.activeInHierarchy && !m_RightObj2.m_GameObject.activeInHierarchy)
            {
                if (m_RightObj.m_RoyalHead == royalHead)
                {
                    m_RightObj.BackToRight();
                    m_BackMask.SetActive(false);
                }
                else
                {
                    m_RightObj.BackToRight();
                    m_RightObj2.RefreshDetailData(royalHead);
                    m_RightObj2.StartToLeft();
                    current = m_RightObj2;
                    m_BackMask.SetActive(true);
                }
            }
            else if (current == m_RightObj)
            {
                // Both panels are active, so one is still sliding out. current slides out and the
                // other panel restarts from startT with the new slot; StartToLeft replaces that
                // panel's running position tween.
                current.BackToRight();
                m_RightObj2.RefreshDetailData(royalHead);
                m_RightObj2.StartToLeft();
                current = m_RightObj2;
                m_BackMask.SetActive(true);
            }
            else
            {
                current.BackToRight();
                m_RightObj.RefreshDetailData(royalHead);
                m_RightObj.StartToLeft();
                current = m_RightObj;
                m_BackMask.SetActive(true);

            }




        }

        /// <summary>
        /// /英雄列表的返回事件,统一的后面遮罩的返回操作
        /// </summary>
        /// <param name="go"></param>
        private void OnClickDragObj(GameObject go)
        {
            // Closes the current panel only when it is shown and settled. It also slides the left
            // panel back if that panel is shown and settled; one click can do both.
            if (current != null && current.m_IsShow && !current.m_IsTweening)
            {
                current.BackToRight();
                m_BackMask.SetActive(false);
            }
            if (m_LeftDetailPanel.isShow && !m_LeftDetailPanel.isTween)
            {
                m_LeftDetailPanel.RightToLeft();
                m_BackMask.SetActive(false);
            }
        }

        /// <summary>
        /// /点击查看详细信息按钮
        /// </summary>
        private void OnClickLeftDetail()
        {
            // The left panel is activated before it is shown and slid in. The button is hidden
            // until OnShow sets it active again.
            if (!m_LeftDetailPanel.m_GameObject.activeInHierarchy)
            {
                m_LeftDetailPanel.m_GameObject.SetActive(true);
            }
            m_LeftDetailPanel.Show();
            m_LeftDetailPanel.LeftToRight();

            m_BackMask.SetActive(true);
            m_BtnAllDetail.gameObject.SetActive(false);
        }

        /// <summary>
        /// /显示界面逃离时逻辑处理
        /// </summary>
        public override EscapeState OnEscape()
        {
            // Escape closes one layer per press in this order: the chooser, then the right panel
            // if the left one is not showing, then the left panel if the right one is not showing,
            // then both together. A running tween makes it wait. Only when nothing is open does
            // the screen hide.
            if (m_ChoosePanel.m_IsShow)
            {
                m_ChoosePanel.Hide();
                return EscapeState.Wait;
            }

            if (current != null && current.m_IsShow && !current.m_IsTweening && !m_LeftDetailPanel.isShow)
            {
                current.BackToRight();
                m_BackMask.SetActive(false);
                return EscapeState.Wait;
            }
            else if (m_LeftDetailPanel.isShow && !m_LeftDetailPanel.isTween)
            {
                if (current == null || !current.m_IsShow)
                {
                    m_LeftDetailPanel.RightToLeft();
                    m_BackMask.SetActive(false);
                    return EscapeState.Wait;
                }
            }

            if (current != null && current.m_IsShow && !current.m_IsTweening)
            {
                if (m_LeftDetailPanel.isShow && !m_LeftDetailPanel.isTween)
                {
                    current.BackToRight();
                    m_LeftDetailPanel.RightToLeft();
                    m_BackMask.SetActive(false);
                    return EscapeState.Wait;
                }
            }

            // While any panel is still tweening, escape waits instead of hiding the screen
            // mid-slide.
            if ((current != null && current.m_IsShow && current.m_IsTweening) || (m_LeftDetailPanel.isShow && m_LeftDetailPanel.isTween))
            {
                return EscapeState.Wait;
            }

            Hide();
            return EscapeState.Hide;
        }
    }
