/*
 * Binds one map area's UI object to its DiscoverAreaModel and repaints it from the model's type
 * and state. The constructor caches the child widgets, sets the level label, paints once with
 * RefreshState and subscribes to two logic events. Each event carries an area id in
 * EventObject[0], and only the area with a matching id reacts. The containing view calls CheckOpen
 * and RefreshState on show, matches map presses against AreaColor, and calls Destory on teardown
 * to drop the subscriptions.
 */
using UnityEngine;

public class DiscoveryArea 
{
    public GameObject m_GameObject;
    UISprite m_SpArea;
    UISprite m_SpName;
    UILabel m_LblLv;
    GameObject m_GoDiscoverying;
    public GameObject m_GoNewEvent;
    /// <summary>
    /// Colour code from the area description. The view compares it with the six-digit uppercase hex
    /// RGB string it builds from the pressed pixel, so both must use that format.
    /// </summary>
    string m_AreaColor;
    public DiscoverAreaModel m_ModelData;
    public int m_AreaId;

    public DiscoveryArea(GameObject go, DiscoverAreaModel data)
    {
        if (data == null)
        {
            Debuger.LogError("DiscoverAreaModel is null : " + go.name);
        }
        m_GameObject = go;
        m_ModelData = data;
        m_AreaId = m_ModelData.m_AreaId;
        m_SpArea = m_GameObject.GetComponent<UISprite>();
        m_AreaColor = m_ModelData.m_AreaDesc.m_mapColor;

        m_GoDiscoverying = UIHelper.GetChild(go, "discoverying");
        m_GoNewEvent = UIHelper.GetChild(go, "newEvent");
        m_SpName = UIHelper.GetChild<UISprite>(go, "Sprite");
        m_LblLv = UIHelper.GetChild<UILabel>(go, "lblLv");
        m_LblLv.text = string.Format("(Lv.{0})",m_ModelData.m_AreaDesc.m_lv);
        RefreshState();

        // Both events go to one handler that branches on EventType, and both listeners stay
        // registered until Destory.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Discovery_StateToDiscoverying, OnReceiveEvent);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Discovery_NewEvent, OnReceiveEvent);
    }

    public string AreaColor
    {
        get
        {
            return m_AreaColor;
        }
    }


    void OnReceiveEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Discovery_StateToDiscoverying)
        {
            int areaId = (int)package.EventObject[0];
            if (areaId == m_AreaId)
            {
                RefreshState();
            }
        }
        else if (package.EventType == LogicEventType.Discovery_NewEvent)
        {
            int areaId = (int)package.EventObject[0];
            if (areaId == m_AreaId)
            {
                // This only turns the marker on. It is turned off by RefreshState when IsMsgTip is
                // false, or by the view when the area is opened.
                m_GoNewEvent.SetActive(true);
            }
        }
    }

    public void RefreshState()
    {
        // Normal and Activity areas are painted differently. Any other type only gets the
        // new-event marker updated at the end.
        if (m_ModelData.EAreaType == EDiscoverAreaType.Normal)
        {
            // Locked normal areas are drawn dark with a white level label and never show the
            // in-progress indicator.
            if (m_ModelData.EAreaState == EDiscoverAreaState.Lock)
            {
                m_GoDiscoverying.SetActive(false);
                m_SpArea.color = Color.black;
                m_LblLv.color = Color.white;
                m_SpName.color = Color.black;
               
            }
            else
            {
                m_SpArea.color = Color.white;
                m_LblLv.color = new Color(1f, 200f/255, 0, 1);
                m_SpName.color = Color.white;
                if (m_ModelData.EAreaState == EDiscoverAreaState.Discovering)
                {
                    m_GoDiscoverying.SetActive(true);
                }
                else
                {
                    m_GoDiscoverying.SetActive(false);
                }
            }
        }
        else if(m_ModelData.EAreaType == EDiscoverAreaType.Activity)
        {
            if (m_ModelData.EAreaState == EDiscoverAreaState.Lock)
            {
                // Locked activity areas get a tinted background instead of black, and m_SpName
                // keeps whatever colour it already had.
                m_SpArea.color = new Color(1f, 132 / 255f, 124 / 255f);
                m_LblLv.color = Color.white;
                m_GoDiscoverying.SetActive(false);
            }
            else
            {
                m_SpArea.color = Color.white;
                m_LblLv.color = new Color(1f, 200f / 255, 0, 1);
                
                if (m_ModelData.EAreaState == EDiscoverAreaState.Discovering)
                {
                    m_GoDiscoverying.SetActive(true);
                }
                else
                {
                    m_GoDiscoverying.SetActive(false);
                }
            }
        }
        m_GoNewEvent.SetActive(m_ModelData.IsMsgTip ? true : false);
    }

    public void CheckOpen()
    {
        // Only locked Normal areas are unlocked here, once the player's level reaches the
        // description's m_lv; with m_lv 20, level 20 unlocks the area but level 19 does not.
        // Activity areas are never opened by this check, and the repaint is left to a following
        // RefreshState call.
        if (m_ModelData.EAreaState == EDiscoverAreaState.Lock && 
            m_ModelData.EAreaType == EDiscoverAreaType.Normal &&
            GamePlayer.Instance.Lv >= m_ModelData.m_AreaDesc.m_lv)
            m_ModelData.ResetToFree();
    }



    public void Destory()
    {
        LogicEventDispatcher.Instance.RemoveListener(this);
    }
}
