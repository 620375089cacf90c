/*
 * Shows a panel listing where a hero's soul stones drop. It slides the panel 374 units right while
 * fading it in, and hides it by playing the same tweens backwards. The constructor caches the
 * tween components and child widgets. `ShowView` fills the panel through `UpdateHeroData` before
 * animating it, and `RefreshView` snaps it shut without animation. Drop-source rows are pooled in
 * a list and reused across updates, and Cancel hands control back to the parent `HeroRankUp` view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 界面  激活英雄对比
/// </summary>
public class ActivatedHeroSearch : IView
{
    private UISprite m_sprHeroPortrait;//英雄头像
    private UISprite m_sprHeroRank;//英雄评星
    private UISprite m_sprHeroEffect;//英雄头像光效
    private UILabel m_lblSoulStoneNum;//英雄碎片数量
    private UILabel m_lblSoulStoneName;
    private UIButton m_btnCancel;//取消按钮
    private GameObject m_ActivatedHeroSearchWidget;//这个控件
    private GameObject m_WgtRankUp;
    /// <summary>
    /// Template row; `UpdateHeroData` clones it once for each drop source beyond the pooled rows.
    /// </summary>
    private GameObject m_obj;//覆盖等级控件
    private GameObject m_objGrid;
    private TweenAlpha m_TweenAlpha;//缓动  用于UI默认位置and消失使用
    private TweenPosition m_TweenPosition;//缓动  UI飞入的起点和终点

    /// <summary>
    /// Both positions are recomputed from the widget's current local position on every `ShowView`
    /// call.
    /// </summary>
    private Vector3 m_Pos_Origin;//默认位置
    private Vector3 m_Pos_Change;//变化位置

    /// <summary>
    /// Guards show and hide so that repeated calls do not replay the tweens.
    /// </summary>
    private bool _isShow;
    private HeroRankUp _rankUp;

    private Hero m_curHero;//当前英雄

    /// <summary>
    /// Row pool that grows but never shrinks; surplus rows are hidden rather than destroyed.
    /// </summary>
    private List<SpecLevelItem> m_SpecLevelItemList = new List<SpecLevelItem>();

    private int m_SoulStoneNum;//碎片数量

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="obj"></param>
    public ActivatedHeroSearch(HeroRankUp parent, GameObject obj, Hero specHero)
    {
        this._rankUp = parent; 
        m_curHero = specHero;
        this.m_ActivatedHeroSearchWidget = obj;
        AddTweenComponent(obj);
        WidgetInit();
    }

    /// <summary>
    /// 添加缓动控件
    /// </summary>
    /// <param name="obj"></param>
    private void AddTweenComponent(GameObject obj)
    {
        m_TweenAlpha = obj.GetComponent<TweenAlpha>();
        // An existing tween on the object is reused rather than stacked, and only a newly added
        // tween gets EaseOut, so an existing one keeps its own easing.
        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = obj.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;
        }
        // Kept disabled so the tween does not run until `PlayForward` or `PlayReverse` is called.
        m_TweenAlpha.enabled = false;


        m_TweenPosition = obj.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = obj.AddComponent<TweenPosition>();
            m_TweenPosition.method = UITweener.Method.EaseOut;
        }
        m_TweenPosition.enabled = false;
    }

    /// <summary>
    /// 组件初始化
    /// </summary>
    private void WidgetInit()
    {
       
        m_sprHeroPortrait = UIHelper.GetChild<UISprite>(m_ActivatedHeroSearchWidget, "Wgt_HeroSoulStoneInfo/Bg_SpecHero/Bg_SpecHero_HeadPortrait");
        m_sprHeroRank = UIHelper.GetChild<UISprite>(m_ActivatedHeroSearchWidget, "Wgt_HeroSoulStoneInfo/Bg_SpecHero/Spr_SpecHero_Color");
        m_sprHeroEffect = UIHelper.GetChild<UISprite>(m_ActivatedHeroSearchWidget, "Wgt_HeroSoulStoneInfo/Bg_SpecHero/Spr_Effect");
        m_lblSoulStoneName = UIHelper.GetChild<UILabel>(m_ActivatedHeroSearchWidget, "Wgt_HeroSoulStoneInfo/Lbl_SpecHeroName");
        m_lblSoulStoneNum = UIHelper.GetChild<UILabel>(m_ActivatedHeroSearchWidget, "Wgt_HeroSoulStoneInfo/Lbl_SoulStoneNum");
        m_btnCancel = UIHelper.GetChild<UIButton>(m_ActivatedHeroSearchWidget, "Btn_Cancel");
        EventDelegate.Add(m_btnCancel.onClick, OnBtnCancelClick);
        m_obj = UIHelper.GetChild(m_ActivatedHeroSearchWidget, "Scroll View/Grid/SpecLevelItem");
        m_objGrid = UIHelper.GetChild(m_ActivatedHeroSearchWidget, "Scroll View/Grid");
    }



    public void ShowView(Hero specHero)
    {
        m_Pos_Origin = m_ActivatedHeroSearchWidget.transform.localPosition;
        // Example: an origin of (-200, 50, 5) gives a target of (174, 50, 0); z is always forced
        // to 0.
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 374, m_Pos_Origin.y, 0);

        if(!_isShow)
        {
            // Data is filled before activation, so the panel never appears showing the previous
            // hero.
            UpdateHeroData(specHero);
            m_ActivatedHeroSearchWidget.gameObject.SetActive(true);
            TweenShow();
            _isShow = true;
        }


    }

    public void HideView()
    {
        if (_isShow)
        {
            TweenHide();
            _isShow = false;
        }
    }

    public void RefreshView()
    {
        if(_isShow)
        {
            _isShow = false;
            // Snaps both tweens to their start (origin position, alpha 0) and deactivates at once,
            // without waiting for a finish callback.
            m_TweenPosition.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();
            HideWgt();
        }
    }
    //去显示动画
    private void TweenShow()
    {
        //位置
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = (float)0.5;
        //渐变
        m_TweenAlpha.from = 0;
        m_TweenAlpha.to = 1;
        m_TweenAlpha.duration = (float)0.5;
        // Set again on every show because `TweenHide` installs `HideWgt` on the same alpha tween.
        m_TweenAlpha.SetOnFinished(ShowWgt);

        m_TweenAlpha.PlayForward();
        m_TweenPosition.PlayForward();

    }
    //消失动画
    private void TweenHide()
    {
        // Reversing runs from the target back to the origin and from alpha 1 to 0; `HideWgt`
        // deactivates the panel once the alpha tween ends.
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
        m_TweenAlpha.SetOnFinished(HideWgt);
    }
    //显示本身
    private void ShowWgt()
    {
        m_ActivatedHeroSearchWidget.SetActive(true);
    }
    //隐藏本身
    private void HideWgt()
    {
        m_ActivatedHeroSearchWidget.SetActive(false);
    }

    /// <summary>
    /// 刷新英雄碎片界面
    /// </summary>
    public void UpdateHeroData(Hero specHero)
    {
        m_curHero = specHero;

        // The soul-stone item id comes from the hero's template id; the owned count below is read
        // for that item.
        int tmpProId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[specHero.TempId];
        ItemDesc tmpItem = DataManager.Instance.ItemDescContainer.GetItemData(tmpProId);

        m_SoulStoneNum = GamePlayer.Instance.GetItemManager().GetItemCount(tmpProId);
        if (tmpItem != null)
        {
            UIHelper.SetSoulIcon(m_sprHeroPortrait, tmpItem.m_resCode);
            m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(tmpItem.m_color);                    //英雄品级
            //光效-----------------
            UIHelper.SetItemEffect(m_sprHeroEffect, tmpItem.m_color);
        }
        else
        {
            // With no item data, the panel falls back to quality 0 for both the frame and the
            // effect.
            m_sprHeroRank.spriteName = UIHelper.GetQualityIcon(0);                    //英雄品级
            UIHelper.SetItemEffect(m_sprHeroEffect, 0);
        }

        //英雄碎片名称
        m_lblSoulStoneName.text = specHero.BaseData.m_name + DataManager.Instance.LanguageContainer.GetText("SoulStone");
        // The required count scales with awakening. Example: a star need of 10 and a `rankCount`
        // of 3 with 25 owned shows "(25/30)".
        int rankCount = UIHelper.GetRankUpTimeByAwoke(m_curHero.Awoke);
        //英雄碎片数量(拥有/需要)
        m_lblSoulStoneNum.text = "(" + m_SoulStoneNum + "/" + DataManager.Instance.HeroStarDescContainer.GetHeroStarData(m_curHero.Rank).m_need * rankCount + ")";
        
        SpecLevelItem cur;
        Transform parent = m_objGrid.transform;
        GameObject obj;
        // When tmpItem is null there are no drop sources, so every pooled row is hidden below.
        int _leng = tmpItem != null ? tmpItem.m_dropSource.Length : 0;
        for (int i = 0; i < _leng; i++)
        {
            // A new row is cloned only when the index passes the pool's end; otherwise an existing
            // row is shown and reused.
            if (m_SpecLevelItemList.Count <= i)
            {
                obj = UnityEngine.Object.Instantiate(m_obj) as GameObject;
                obj.transform.parent = parent;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);

               cur = new SpecLevelItem(obj);//界面类
                m_SpecLevelItemList.Add(cur);//添加到list
            }
            else
            {
                m_SpecLevelItemList[i].Show();
            }

            // Field 0 of each drop-source entry is its type and field 1 its id; a type of 0 hides
            // that row.
            int sourceType = XmlHelper.GetIntValue(tmpItem.m_dropSource[i], 0);
            int sourceId = XmlHelper.GetIntValue(tmpItem.m_dropSource[i], 1);
            
            if(sourceType != 0)
            {
                m_SpecLevelItemList[i].LevelItemUpdate((DropSourceType)sourceType, sourceId);
            }
            else
            {
                m_SpecLevelItemList[i].Hide();
            }
        }


        // Rows left over from a hero with more drop sources are hidden here.
        for(int i =_leng; i < m_SpecLevelItemList.Count; i++)
        {
            if(m_SpecLevelItemList[i] != null)
            {
                m_SpecLevelItemList[i].Hide();
            }
        }

        // Makes the grid re-lay out its children after rows were shown or hidden.
        m_objGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    private void OnBtnCancelClick()
    {
        HideView();
        // Hides this panel, then reopens the parent view on the same hero.
        _rankUp.ShowView(m_curHero);
    }
}
