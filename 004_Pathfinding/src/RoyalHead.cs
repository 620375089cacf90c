/*
 * Represents one position slot in the left scroll list. RoyalView creates it, calls SetDescData
 * with the slot id to load its table row, and then calls SetHead with the hero id from server
 * data. The head shows that hero or an empty portrait. A lock appears whenever the player owns
 * fewer heroes than the slot's condition. Clicking the portrait passes the slot to
 * RoyalView.RefreshDetailData unless it is locked. PlayAnimation and StopAnimation toggle the
 * selection effect.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;


    /// <summary>
    /// /头像数据，包括头像和对应的王道数据，星级，名字等
    /// </summary>
    public class RoyalHead
    {
        public GameObject m_GameObject;
        /// <summary>
        /// Null when the slot is empty; PosDetailObj draws an empty slot for null.
        /// </summary>
        public Hero m_HeroData;
        public UISprite m_SpHead;
        private RoyalView m_View;
        public OfficeSystemDesc m_OfficeData;
        public UIGrid m_StarGrid;
        public List<UISprite> m_StartList;
        private GameObject m_Lock;
        private UISprite m_sprEffect;
        private UISprite m_SpBack;

        private GameObject m_SelectObj;
        private Animation m_Select;


        /// <summary>
        /// /创建头像显示对象
        /// </summary>
        public RoyalHead(GameObject go, RoyalView view)
        {
            m_GameObject = go;
            m_View = view;
            m_StartList = new List<UISprite>();
            

            m_SpHead = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon");
            UIEventListener.Get(m_SpHead.gameObject).onClick = OnClickHead;
            // Drags on the portrait are forwarded to the UIScrollView two levels up the hierarchy,
            // so dragging a head scrolls the list.
            m_SpHead.gameObject.AddComponent<UIDragScrollView>().scrollView = go.transform.parent.parent.GetComponent<UIScrollView>();

            m_StarGrid = UIHelper.GetChild<UIGrid>(m_GameObject, "headIcon/starGrid");
            m_Lock = UIHelper.GetChild(m_GameObject, "headIcon/lock");
            m_SpBack = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon/back");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon/Spr_Effect");

            m_SelectObj = UIHelper.GetChild(m_GameObject, "animation");
            m_Select = m_SelectObj.GetComponent<Animation>();
            m_SelectObj.SetActive(false);

            // Five star sprites, star1 to star5, filled by SetStarNameList.
            for (int i = 0; i < 5; i++)
            {
                m_StartList.Add(UIHelper.GetChild<UISprite>(m_StarGrid.gameObject, "star" + (i + 1)));
            }
            
        }

        /// <summary>
        /// /当传入的参数是服务端数据对象，勇士id，进行头像英雄的数据设置
        /// </summary>
        public void SetHead(long Uid)
        {

            // An id that is not found among the player's heroes is shown as empty, and m_HeroData
            // is cleared.
            if (GamePlayer.Instance.GetHeroManager().IsExistHero(Uid))
            {
                m_HeroData = GamePlayer.Instance.GetHeroManager().GetHero(Uid);
                UIHelper.SetHeroHeadSprite(m_SpHead, m_HeroData.BaseData.m_resCode);

                m_StarGrid.gameObject.SetActive(true);

                UIHelper.SetStarNameList(m_StartList, m_HeroData.Star);

                m_SpBack.spriteName = UIHelper.GetQualityIcon(m_HeroData.Color);
                UIHelper.SetItemEffect(m_sprEffect, m_HeroData.Color);
            }
            else
            {
                m_HeroData = null;
                UIHelper.SetHeroHeadSprite(m_SpHead, "none");
                m_StarGrid.gameObject.SetActive(false);

                m_SpBack.spriteName = UIHelper.GetQualityIcon(0);
                UIHelper.SetItemEffect(m_sprEffect, 0);
            }

            // The lock is rechecked on every SetHead call because the hero count may have changed.
            RefreshLock();
        }

        /// <summary>
        /// /点击头像逻辑
        /// </summary>
        public void OnClickHead(GameObject go)
        {
            // The slot's condition is compared with the SortHeroDic count. A locked slot shows a
            // popup with the required and current counts and does not open the detail panel.
            if (GamePlayer.Instance.GetHeroManager().SortHeroDic.Count < m_OfficeData.m_condition)
            {
                GUIManager.Instance.ShowPopView("RoyalHeroActive", m_OfficeData.m_condition, GamePlayer.Instance.GetHeroManager().SortHeroDic.Count);
                return;
            }
            m_View.RefreshDetailData(this);
            AudioManager.Instance.Play2DSound("Sound_130002");
        }

        /// <summary>
        /// /根据表格数据来显示控制数据
        /// </summary>
        public void SetDescData(int id)
        {
            // Has to run before SetHead, RefreshLock or a click, since each of them reads
            // m_OfficeData. RoyalView passes ids 1 to 22.
            m_OfficeData = DataManager.Instance.OfficalSystemContainer.GetData(id);
            m_Lock.SetActive(GamePlayer.Instance.GetHeroManager().SortHeroDic.Count < m_OfficeData.m_condition);
        }

        /// <summary>
        /// /刷新锁的状态
        /// </summary>
        public void RefreshLock()
        {
            m_Lock.SetActive(GamePlayer.Instance.GetHeroManager().SortHeroDic.Count < m_OfficeData.m_condition);
        }


        public void PlayAnimation()
        {
            // The object is activated before Play. StopAnimation only deactivates it.
            m_SelectObj.SetActive(true);
            m_Select.Play();
        }

        public void StopAnimation()
        {
            m_SelectObj.SetActive(false);
        }
    }
