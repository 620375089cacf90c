/*
 * Fills the left summary panel of a RoyalView and slides it in and out. The constructor caches
 * child widgets by path under the given root. Show reads the hero count, the office descriptions,
 * the royal manager's slot list, its fight value and its attribute map, then writes counts,
 * next-unlock text and one pooled label per attribute. LeftToRight and RightToLeft replace any
 * TweenPosition with a new 0.5-second one between startT and endT and set isShow and isTween; the
 * finish callbacks remove the tween and clear isTween.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PosLeftPanel
{
    public GameObject m_GameObject;

    private UILabel m_LblOpen;
    private UILabel m_LblSet;
    private UILabel m_LblNextOpenNum;
    private UILabel m_LblFightValue;

    private UIScrollView m_ScrollView;
    private UIGrid m_GridAttrs;
    private UILabel m_AttrTemplate;
    /// <summary>
    /// Labels cloned from m_AttrTemplate and kept across Show calls; index i always belongs to the
    /// i-th key of the attribute map.
    /// </summary>
    private List<UILabel> m_LblAttrList;

    public RoyalView m_View;

    /// <summary>
    /// Both must be assigned by the owner before either slide method runs, since the constructor
    /// leaves them null.
    /// </summary>
    public Transform startT;
    public Transform endT;

    public bool isShow;
    public bool isTween;

    public PosLeftPanel(GameObject go, RoyalView view)
    {
        m_View = view;
        m_GameObject = go;
        m_LblAttrList = new List<UILabel>();
        m_LblOpen = UIHelper.GetChild<UILabel>(go, "Panel/lblOpen");
        m_LblSet = UIHelper.GetChild<UILabel>(go, "Panel/lblSet");
        m_LblNextOpenNum = UIHelper.GetChild<UILabel>(go, "Panel/lblNextCondition");
        m_LblFightValue = UIHelper.GetChild<UILabel>(go, "Panel/lblFightValue");
        m_ScrollView = UIHelper.GetChild<UIScrollView>(go, "Panel/UIScrollView");
        m_GridAttrs = UIHelper.GetChild<UIGrid>(go, "Panel/UIScrollView/Grid");
        m_AttrTemplate = UIHelper.GetChild<UILabel>(go, "Panel/UIScrollView/Grid/lblAttrTemplate");
    }
    public void Show()
    {
        int m_HeroNumber = GamePlayer.Instance.GetHeroManager().SortHeroDic.Count;

        List<OfficeSystemDesc> desclist = new List<OfficeSystemDesc>(DataManager.Instance.OfficalSystemContainer.GetDics().Values);

        // number counts the descriptions whose condition the hero count already meets.
        // minCondition takes the first unmet condition in the dictionary's value order, and 0
        // means none is unmet. Example: 5 heroes and conditions 3, 6, 9 give number 1 and
        // minCondition 6.
        int number = 0;
        int minCondition = 0;
        for (int i = 0; i < desclist.Count; i++)
        {
            if (m_HeroNumber >= desclist[i].m_condition)
            {
                number ++;
            }

            if (desclist[i].m_condition > m_HeroNumber && minCondition == 0)
            {
                minCondition = desclist[i].m_condition;
            }
        }
        m_LblOpen.text = number.ToString();

        List<netData.OfficialData> m_CurrentList;

        m_CurrentList = GamePlayer.Instance.GetRoyalManager().GetCurrentList();
        // Slots whose heroId is 0 are empty and are not counted.
        int EmployNumber = 0;
        for(int i = 0;i < m_CurrentList.Count;i++)
        {
            if(m_CurrentList[i].heroId != 0)
            {
                EmployNumber ++;
            }
        }
        m_LblSet.text = EmployNumber.ToString();

        // minCondition stays 0 only when every condition is met, and then the "None" text is
        // shown.
        if(minCondition != 0)
            m_LblNextOpenNum.text = UIHelper.GetReplaceText("RoyalHeroActive", minCondition, GamePlayer.Instance.GetHeroManager().SortHeroDic.Count);
        else
            m_LblNextOpenNum.text = UIHelper.GetReplaceText("None");

        m_LblFightValue.text = GamePlayer.Instance.GetRoyalManager().FightValue.ToString();


        Dictionary<AttrType, float> m_CurrntMap = GamePlayer.Instance.GetRoyalManager().GetCurrentAttrDic();
        List<AttrType> attrTypes = new List<AttrType>(m_CurrntMap.Keys);
        // Labels are matched to keys by index. A zero value still gets a label, created if needed
        // but kept hidden, so each later key stays on its own index.
        for (int i = 0; i < attrTypes.Count; i++)
        {
            if (m_CurrntMap[attrTypes[i]] == 0f)
            {
                if (i < m_LblAttrList.Count)
                {
                    m_LblAttrList[i].gameObject.SetActive(false);
                }
                else
                {
                    UILabel attrLbl = UIHelper.CloneTemplate(m_AttrTemplate.gameObject).GetComponent<UILabel>();
                    attrLbl.text = UIHelper.GetAttrByAttrType(attrTypes[i], m_CurrntMap[attrTypes[i]]);
                    m_LblAttrList.Add(attrLbl);

                    m_LblAttrList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (i < m_LblAttrList.Count)
                {
                    m_LblAttrList[i].text = UIHelper.GetAttrByAttrType(attrTypes[i], m_CurrntMap[attrTypes[i]]);
                    m_LblAttrList[i].gameObject.SetActive(true);
                }
                else
                {
                    UILabel attrLbl = UIHelper.CloneTemplate(m_AttrTemplate.gameObject).GetComponent<UILabel>();
                    attrLbl.text = UIHelper.GetAttrByAttrType(attrTypes[i], m_CurrntMap[attrTypes[i]]);
                    m_LblAttrList.Add(attrLbl);
                    m_LblAttrList[i].gameObject.SetActive(true);
                }
            }
        }

        // Hides pooled labels left over from an earlier, longer attribute map.
        for (int i = attrTypes.Count; i < m_LblAttrList.Count; i++)
        {
            m_LblAttrList[i].gameObject.SetActive(false);
        }

        // The grid is repositioned after visibility changes so hidden labels leave no gaps, then
        // the scroll view is dragged back to its start.
        m_GridAttrs.Reposition();
        m_ScrollView.SetDragAmount(0, 0, false);
    }

    public void LeftToRight()
    {
        AudioManager.Instance.Play2DSound("Sound_130002");

        // Removes a tween left by an earlier slide and snaps to startT, so the slide always begins
        // from the same place even after an interrupted slide.
        GameObject.Destroy(m_GameObject.GetComponent<TweenPosition>());
        m_GameObject.transform.localPosition = startT.localPosition;
        TweenPosition tween = m_GameObject.AddComponent<TweenPosition>();
        tween.from = startT.localPosition;
        tween.to = endT.localPosition;
        tween.duration = 0.5f;
        EventDelegate.Add(tween.onFinished, FinishLeftToRight);
        // isTween stays true until FinishLeftToRight runs at the end of the tween.
        isShow = true;
        isTween = true;
    }

    public void RightToLeft()
    {
        AudioManager.Instance.Play2DSound("Sound_130002");

        GameObject.Destroy(m_GameObject.GetComponent<TweenPosition>());
		m_GameObject.transform.localPosition = endT.localPosition;
		TweenPosition tween = m_GameObject.AddComponent<TweenPosition>();
		tween.from = endT.localPosition;
		tween.to = startT.localPosition;
		tween.duration = 0.5f;
		// When this slide finishes, FinishRightToLeft shows the view's all-detail button again.
		EventDelegate.Add(tween.onFinished, FinishRightToLeft);
        isShow = false;
        isTween = true;
    }

    private void FinishRightToLeft()
    {
        // The tween component is removed when a slide ends so the next slide can add a new one.
        GameObject.Destroy(m_GameObject.GetComponent<TweenPosition>());
        m_View.m_BtnAllDetail.gameObject.SetActive(true);
        isTween = false;
    }

    private void FinishLeftToRight()
    {
        GameObject.Destroy(m_GameObject.GetComponent<TweenPosition>());
        isTween = false;
    }
}
