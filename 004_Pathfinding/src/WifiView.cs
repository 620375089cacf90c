/*
 * Drives a local-network lobby with two panels. CreateOrJoin lets the player create a room or pick
 * one from a host list. Wait shows the room name and both player names. Clicks are routed through
 * OnClick by GameObject name, and LocNetworkManager results come back as logic events handled in
 * OnReceiveLogicEvent. Host rows live in currentRooms: they are cloned from the template item, and
 * ClearRoomsInfo destroys them and asks for a new host list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WifiView : IView
{
	/// <summary>
	/// One host-list row: a clone of the template item bound to the HostData it was built from, so
	/// a Join click can be mapped back to its host.
	/// </summary>
	class CurrentRoom
	{
		public GameObject obj    ;
		UILabel     roomName ;
		UIEventListener uiEvent;
        public HostData host;
		public CurrentRoom(GameObject obj, HostData host, UIEventListener.VoidDelegate onClick)
		{ 
            this.host = host;
			// The clone goes under the template's own parent so roomListGrid lays it out with the
			// other rows, and its scale is reset to one after reparenting.
			this.obj = GameObject.Instantiate( obj) as GameObject ;
			this.obj.transform.parent = obj.transform.parent;
			this.obj.transform.localScale= Vector3.one ;
			this.obj.SetActive( true);
			roomName = this.obj.GetComponent<UILabel>();
            roomName.text = host.gameName;
			// Transform.Find with a plain name searches direct children, so Join must sit right
			// under the row root; OnClick relies on this when it compares the button's parent with
			// each row.
			uiEvent = this.obj.transform.Find("Join").GetComponent<UIEventListener>();
			uiEvent.onClick+=onClick;			
		}
	}

    UILabel roomName;
    UILabel passwords;
    List<CurrentRoom> currentRooms = new List<CurrentRoom>();
    GameObject roomItem;
    UIGrid roomListGrid;

    GameObject createOrJoin;
    GameObject wait;

    // wait
    UILabel roomName2;
    UILabel firstPlayerName;
    UILabel secPlayerName;
    #region override

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;

        createOrJoin = GetChild("CreateOrJoin");
        wait = GetChild("Wait");

        roomName = GetChild<UILabel>("CreateOrJoin/CreatServerDetails/RoomName/Sprite/Label");
        passwords = GetChild<UILabel>("CreateOrJoin/CreatServerDetails/Passwords/Sprite/Label");

        GameObject temp = GetChild("CreateOrJoin/Btns/JoinServer");
        UIEventListener.Get(temp).onClick += OnClick;

        temp = GetChild("CreateOrJoin/Btns/CreatServer");
        UIEventListener.Get(temp).onClick += OnClick;

        temp = GetChild("CreateOrJoin/CreatServerDetails/Create");
        UIEventListener.Get(temp).onClick += OnClick;

        roomItem = GetChild("CreateOrJoin/JoinServerDetails/Scroll View/Grid/Item");
        roomListGrid = GetChild<UIGrid>("CreateOrJoin/JoinServerDetails/Scroll View/Grid");

        roomName2 = GetChild<UILabel>("Wait/ServerName");
        firstPlayerName = GetChild<UILabel>("Wait/FirstPlayer");
        secPlayerName = GetChild<UILabel>("Wait/SecondPlayer");

        temp = GetChild("Wait/BeginFight");
        UIEventListener.Get(temp).onClick += OnClick;

        AddLogicEventListener(LogicEventType.LochostRefresh);
        AddLogicEventListener(LogicEventType.LocRoomCreateSuc);
        AddLogicEventListener(LogicEventType.LocRoomConnectSuc);

        AddLogicEventListener(LogicEventType.LocNetClientName);
        AddLogicEventListener(LogicEventType.LocNetHostName);
    }


    
    protected override void OnShow()
    {
        this.ClearRoomsInfo();

        createOrJoin.SetActive(true);
        wait.SetActive(false);
    }

    #endregion

    #region lawic event
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // Rows are appended to currentRooms, not replaced; the list is emptied only by
        // ClearRoomsInfo.
        if (package.EventType == LogicEventType.LochostRefresh)
        {
            for (int i = 0; i < LocNetworkManager.Instance.hostList.Length; i++)
            {
                HostData host = LocNetworkManager.Instance.hostList[i];
                CurrentRoom room = new CurrentRoom(roomItem, host, OnClick);
                currentRooms.Add(room);
            }
            roomListGrid.Reposition();
        }
        else if (package.EventType == LogicEventType.LocRoomCreateSuc)
        {
            wait.SetActive(true);
            createOrJoin.SetActive(false);

            // The room name is copied from the create form's label.
            roomName2.text = roomName.text;
            firstPlayerName.text = GamePlayer.Instance.Name;
        }
        else if (package.EventType == LogicEventType.LocRoomConnectSuc)
        {
            wait.SetActive(true);
            createOrJoin.SetActive(false);
            // On a successful join the local player fills the second slot, while creating a room
            // fills the first.
            secPlayerName.text = GamePlayer.Instance.Name;
        }
        else if (package.EventType == LogicEventType.LocNetHostName)
        {
            // The 'as' cast yields null when the first payload item is not a string, and null is
            // then written to the label.
            string name = package.EventObject[0] as string;
            firstPlayerName.text = name;
        }
        else if (package.EventType == LogicEventType.LocNetClientName)
        {
            string name = package.EventObject[0] as string;
            secPlayerName.text = name;
        }
    }
    #endregion

    void OnClick(GameObject go)
    {
        // A server is started only when the room name label is non-empty; the password text is
        // passed as is, so it may be empty.
        if (go.name == "Create")
        {
            // anything need checking ? no need ~
            if (this.roomName.text != string.Empty)
                LocNetworkManager.Instance.StartServer(this.passwords.text, this.roomName.text);
        }
        else if (go.name == "JoinServer")
        {
            this.ClearRoomsInfo();
        }
        else if (go.name == "BeginFight")
        {
        }
        else if (go.name == "Join")
        {
            for (int i = 0; i < this.currentRooms.Count; i++)
            {
                // A Join button's parent is the row root, which identifies the room; the loop
                // stops at the first match.
                if (this.currentRooms[i].obj == go.transform.parent.gameObject)
                {
                    LocNetworkManager.Instance.JoinServer(this.currentRooms[i].host);
                    break;
                }
            }
            
        }
    }

    void ClearRoomsInfo()
    {
        // The refresh is requested before the old rows are destroyed; new rows are only built when
        // a LochostRefresh event arrives.
        LocNetworkManager.Instance.RefreshHostList();
        for (int i = 0; i < this.currentRooms.Count; i++)
        {
            UnityEngine.Object.Destroy(this.currentRooms[i].obj);

        }
        this.currentRooms.Clear();
    }
}
