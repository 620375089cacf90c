/*
 * Runs the discovery map screen. On init it builds the free panel and thirteen area objects from
 * children area1 to area13, and a press on the map picks an area by the colour of the matching
 * pixel in a sample texture. The chosen area's state decides what happens: a popup for locked
 * areas, the free panel for free ones, or DiscoveryBusyView for areas in progress. For a free area
 * with no cached terrains, the server is asked for them first. View-level logic listeners are
 * added on show and removed on hide, so terrain refreshes, finished discoveries and experience
 * changes are handled here only while the view is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiscoveryView : IView
{
    UITexture m_SampleTexture;
    UITexture m_MapTexture;
    List<DiscoveryArea> m_DiscoverList;
    DiscoveryFree m_FreePanel;
    DiscoveryArea m_CurrentClickArea;
    /// <summary>
    /// The area whose free panel was opened or whose terrains were requested. The terrain-refresh
    /// event uses it to find the model to show.
    /// </summary>
    DiscoveryArea m_TerrainArea;
    UIButton m_BtnClose;
    UIButton m_BtnHelp;
    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer2;
        m_DiscoverList = new List<DiscoveryArea>();

        m_MapTexture = GetChild<UITexture>("back");
        m_SampleTexture = GetChild<UITexture>("colorSample");
        UIEventListener.Get(m_MapTexture.gameObject).onPress = OnClickMapBack;
        m_FreePanel = new DiscoveryFree(GetChild("FreePanel"));
        m_BtnClose = GetChild<UIButton>("btnClose");
        m_BtnHelp = GetChild<UIButton>("btnHelp");
        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
        EventDelegate.Add(m_BtnHelp.onClick, OnClickBtnHelp);
        // i runs from 1 to 13 and serves both as the area id and as the child name suffix.
        for (int i = 1; i < 14; i++)
        {
            DiscoverAreaModel model = GamePlayer.Instance.GetDiscoveryManager().GetModelByAreaId(i);

            m_DiscoverList.Add(new DiscoveryArea(GetChild("container/area" + i), model));
        }
    }

    public override EscapeState OnEscape()
    {
        // Escape first closes the free panel and returns Wait, so a second Escape is needed to
        // hide the view.
        if (m_FreePanel.isShow)
        {
            m_FreePanel.Hide();
            return EscapeState.Wait;
        }

        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        AudioManager.Instance.PlayMusicIfDifferent("Music_JunYing");
        for (int i = 0; i < m_DiscoverList.Count; i++)
        {
            // CheckOpen runs before RefreshState so that an area unlocked at the player's current
            // level is painted as unlocked right away.
            m_DiscoverList[i].CheckOpen();
            m_DiscoverList[i].RefreshState();
        }


        AddLogicEventListener(LogicEventType.Discovery_AreaTerrainsRefresh);
        AddLogicEventListener(LogicEventType.Discovery_FinishDiscovery);
        AddLogicEventListener(LogicEventType.GamePlayer_ExpChange);

        //移除
        GamePlayer.Instance.GetRoyalWorldManager().RemoveSpeicalLog(ERoyalWorldLogType.SpecialDiscoveryNewEvent);



    }

    protected override void OnHide()
    {
        base.OnHide();


        RemoveLogicEventListener(LogicEventType.Discovery_AreaTerrainsRefresh);
        RemoveLogicEventListener(LogicEventType.Discovery_FinishDiscovery);
        RemoveLogicEventListener(LogicEventType.GamePlayer_ExpChange);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_FreePanel.Destory();
        for (int i = 0; i < m_DiscoverList.Count; i++)
        {
            m_DiscoverList[i].Destory();
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);


        if (package.EventType == LogicEventType.Discovery_AreaTerrainsRefresh)
        {
            Debug.Log("Discovery_AreaTerrainsRefresh");
            if (m_FreePanel.isShow)
            {
                // m_TerrainArea is the free area last opened or requested from the map; it is
                // assumed set when this event arrives.
                m_FreePanel.RefreshTerrainData(m_TerrainArea.m_ModelData);
            }
            else
            {
                // A request made from the map for a free area with no cached terrains arrives here
                // with the panel closed, and this is where that panel opens.
                m_FreePanel.Show(m_TerrainArea.m_ModelData);
            }
        }
        else if (package.EventType == LogicEventType.Discovery_FinishDiscovery || package.EventType == LogicEventType.GamePlayer_ExpChange)
        {
            // Repaints every area from its model without calling CheckOpen.
            for (int i = 0; i < m_DiscoverList.Count; i++)
            {
                m_DiscoverList[i].RefreshState();
            }

        }
    }

    void OnClickMapBack(GameObject go, bool isPress)
    {
        if (!isPress)
        {
            return;
        }

        Vector2 clickpos = UICamera.currentTouch.pos;
        // Both coordinates are divided by Screen.width, which treats the map as a square as wide
        // as the screen and centred vertically. On a 1920×1080 screen the offset is (1920−1080)/2
        // = 420, so a press at (960, 540) gives percentX 0.5 and percentY (540+420)/1920 = 0.5.
        float percentX = clickpos.x / Screen.width;

        float percentY = (clickpos.y + (Mathf.Abs((Screen.width - Screen.height)) * 1f / 2)) / Screen.width;
        // The fractions are scaled by the sample widget's width and height to pick the pixel, and
        // mainTexture is read as a Texture2D.
        Color color = (m_SampleTexture.mainTexture as Texture2D).GetPixel((int)(m_SampleTexture.width * percentX), (int)(m_SampleTexture.height * percentY));
        // Each channel is truncated to 0–255 and written as two uppercase hex digits, so r 1.0, g
        // 0.5 and b 0 give 255, 127 and 0, which becomes "FF7F00".
        string colorCode = ((int)(color.r * 255)).ToString("X2") + ((int)(color.g * 255)).ToString("X2") + ((int)(color.b * 255)).ToString("X2");

        OnChooseMap(colorCode);
    }

    void OnChooseMap(string colorCode)
    {
        m_CurrentClickArea = null;
        // The first area whose AreaColor equals the code wins. An unmatched colour logs a warning
        // and does nothing else.
        for (int i = 0; i < m_DiscoverList.Count; i++)
        {
            if (m_DiscoverList[i].AreaColor == colorCode)
            {
                m_CurrentClickArea = m_DiscoverList[i];
                break;
            }
        }

        if (m_CurrentClickArea == null)
        {
            Debuger.LogWarning("Discovery map is not exist colorCode: " + colorCode);
            return;
        }
        if (m_CurrentClickArea.m_ModelData.EAreaState == EDiscoverAreaState.Lock)
        {
            if (m_CurrentClickArea.m_ModelData.EAreaType == EDiscoverAreaType.Activity)
            {
                GUIManager.Instance.ShowPopView("DisocveryNotOpen");
            }
            else
            {
                GUIManager.Instance.ShowPopView("DiscoveryLevelNeed", m_CurrentClickArea.m_ModelData.m_AreaDesc.m_lv);
            }
        }
        else if (m_CurrentClickArea.m_ModelData.EAreaState == EDiscoverAreaState.Free)
        {
            AudioManager.Instance.Play2DSound("Sound_130001");
            // Remembered before any request so that the later terrain-refresh event opens the
            // panel for this area.
            m_TerrainArea = m_CurrentClickArea;

            if (m_CurrentClickArea.m_ModelData.m_TerrainList == null || m_CurrentClickArea.m_ModelData.m_TerrainList.Count == 0)
            {
                GamePlayer.Instance.GetDiscoveryManager().ReqRefreshTerrains(m_CurrentClickArea.m_AreaId);
            }
            else
            {
                m_FreePanel.Show(m_CurrentClickArea.m_ModelData);
            }
        }
        else if (m_CurrentClickArea.m_ModelData.EAreaState == EDiscoverAreaState.Discovering)
        {
            Debuger.Log("discovery id : " + m_CurrentClickArea.m_ModelData.m_AreaDesc.m_id);
            AudioManager.Instance.Play2DSound("Sound_130001");

            // The busy view gets the clicked area through the discovery manager.
            GamePlayer.Instance.GetDiscoveryManager().m_ClickArea = m_CurrentClickArea;
            GUIManager.Instance.ShowView<DiscoveryBusyView>();
            m_CurrentClickArea.m_GoNewEvent.SetActive(false);
            // Clearing IsMsgTip as well keeps the next RefreshState from turning the new-event
            // marker back on.
            m_CurrentClickArea.m_ModelData.IsMsgTip = false;
        }
    }

    void OnClickBtnClose()
    {
        Hide();
    }

    void OnClickBtnHelp()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("DiscoveryHelp"));
    }
}
