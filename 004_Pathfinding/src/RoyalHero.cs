/*
 * Drives one hero head item. The constructor caches the head, quality back, name, effect, state
 * marker and five star sprites named star1 to star5. RefreshData fills them from a Hero, and a
 * click on the root object sends Royal_ChooseHero carrying that hero. Show and Hide only toggle
 * the root object.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoyalHero
{
    //类型声明
    public GameObject m_GameObject;
    private UISprite m_SpHead;
    private UISprite m_SpBack;
    private UILabel m_LblName;
    private UIScrollView m_HeroScrollView;
    public Hero m_Data;
    private UISprite m_sprEffect;
    private GameObject m_State;
    private List<UISprite> m_StarList = new List<UISprite>();

    //函数
    public RoyalHero(GameObject go)
    {
        m_GameObject = go;
        m_SpHead = UIHelper.GetChild<UISprite>(go, "headIcon");
        m_SpBack = UIHelper.GetChild<UISprite>(go, "headIcon/headBack");
        m_LblName = UIHelper.GetChild<UILabel>(go, "headIcon/lblName");
        UIEventListener.Get(m_GameObject).onClick = OnClickHead;
        m_sprEffect = UIHelper.GetChild<UISprite>(m_GameObject, "headIcon/Spr_Effect");

        m_State = UIHelper.GetChild(m_GameObject, "headIcon/state");

        for (int i = 0; i < 5; i++)
        {
            m_StarList.Add(UIHelper.GetChild<UISprite>(go, "headIcon/starGrid/star" + (i + 1)));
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
    public void RefreshData(Hero data)
    {
        m_Data = data;
        m_SpBack.spriteName = UIHelper.GetQualityIcon(data.Color);
        UIHelper.SetHeroHeadSprite(m_SpHead, data.BaseData.m_resCode);
        m_LblName.text = UIHelper.GetHeroPrefixName(data.BaseData.m_name, data.Rank);
        m_LblName.color = UIHelper.GetQualityColor(data.Color);
        UIHelper.SetItemEffect(m_sprEffect, data.Color);
        // The state marker is shown only while the royal manager reports this hero's Uid as placed
        // in a position.
        m_State.SetActive(GamePlayer.Instance.GetRoyalManager().IsInPosition(data.Uid));
        UIHelper.SetStarNameList(m_StarList, data.Star);
    }
    public void OnClickHead(GameObject go)
    {
        // Sends whichever hero was last passed to RefreshData.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Royal_ChooseHero, m_Data);
    }
}
