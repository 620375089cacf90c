/*
 * Lists players in a Wi-Fi PK session. Showing the view sends an enter request and draws the list
 * from SocialMsgManager.WifiCacheData, and every WifiPlayer_Updata event redraws it. Hiding sends
 * an exit request. Each row is a pooled PlayerInfoGroup cloned from "FriendTemplate", showing
 * name, fight value, head, up to three heroes, and a fight button. That button requests a PK with
 * the row's cid and is hidden on the player's own row.
 */
using UnityEngine;
using System.Collections.Generic;

public class WifiPKView : IView
{
    private UIGrid m_GridPlayerList;

    private GameObject m_PlayerTemp;

    private GameObject m_lblTip;

    private List<PlayerInfoGroup> m_PlayerList = new List<PlayerInfoGroup>();

    public WifiPKView()
    {

    }

    protected override void Init()
    {
        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);
        m_PlayerTemp = GetChild("ScrollView/UIGrid/FriendTemplate");

        m_GridPlayerList = GetChild<UIGrid>("ScrollView/UIGrid");

        m_lblTip = GetChild("Lbl_Tip");

        // Registered once in Init rather than on each show, so one listener lasts across show and
        // hide.
        AddLogicEventListener(LogicEventType.WifiPlayer_Updata);
    }

    protected override void OnShow()
    {
        // The list is drawn straight after the request from whatever is cached; later changes
        // arrive as update events.
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqEnterWifi();

        UpdatePlayerList();
    }

    protected override void OnHide()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqExitWifi();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.WifiPlayer_Updata)
        {
            UpdatePlayerList();
        }
    }
    //------------------------------ProcessFunction------------------------------

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Hides every row, then shows and fills the first list.Count rows, growing the pool when
    /// needed. For example, 2 players with 4 pooled rows fill rows 0–1 and leave rows 2–3 hidden. A
    /// null or empty list shows only the tip label.
    /// </summary>
    private void UpdatePlayerList()
    {
        HideAllPlayerInfo();

        List<netData.WifiPlayerData> list = SocialMsgManager.Instance.WifiCacheData;

        m_lblTip.SetActive(list == null || list.Count == 0);

        if (list == null || list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (i >= m_PlayerList.Count)
            {
                GameObject go = CloneTemplate(m_PlayerTemp);
                PlayerInfoGroup info = new PlayerInfoGroup(go);
                m_PlayerList.Add(info);
            }

            m_PlayerList[i].Show();

            m_PlayerList[i].UpdateInfo(list[i]);
        }

        // Asks the grid to re-lay out its rows instead of positioning them here.
        m_GridPlayerList.repositionNow = true;
    }

    private void HideAllPlayerInfo()
    {
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].Hide();
        }
    }

    /// <summary>
    /// Wraps one cloned row; the same instance is refilled with different players as the list
    /// changes.
    /// </summary>
    public class PlayerInfoGroup
    {
        /// <summary>
        /// Hero slot: the root sprite is the quality frame, and its children "head", "army" and
        /// "lblLv" hold the icon, army type and level.
        /// </summary>
        class HeroIcon
        {
            private GameObject _obj;
            private UISprite _heroIcon;
            private UISprite _heroQuality;
            private UISprite _armyType;
            private UILabel _lv;

            public HeroIcon(GameObject obj)
            {
                _obj = obj;
                _heroQuality = _obj.GetComponent<UISprite>();
                _heroIcon = _obj.transform.Find("head").GetComponent<UISprite>();
                _armyType = _obj.transform.Find("army").GetComponent<UISprite>();
                _lv = _obj.transform.Find("lblLv").GetComponent<UILabel>();
            }

            public void ShowInfo(int tempID, int quality, int armyType, int lv)
            {
                _obj.SetActive(true);
                UIHelper.SetHeadIcon(_heroIcon, tempID, false);
                _heroQuality.spriteName = UIHelper.GetQualityIcon(quality);
                // The army icon is chosen from tempID and drawn for the enemy side.
                UIHelper.SetArmyIcon(_armyType, tempID, ESide.SIDE_Enemy, false);
                _lv.text = lv.ToString();
            }

            public void Hide()
            {
                _obj.SetActive(false);
            }

        }

        private UILabel m_LabeName;
        private UILabel m_LabelFightValue;
        private UISprite m_SpriteIcon;
        private UILabel m_LabelLv;
        private GameObject m_GroupObj;
        /// <summary>
        /// Set on each UpdateInfo and read by the fight button, so a reused row targets the player
        /// it shows now.
        /// </summary>
        private int m_Cid;//需要向服务器发送

        private UIButton m_BtnFight;

        /// <summary>
        /// Fixed three slots bound to children "hero1" to "hero3".
        /// </summary>
        private HeroIcon[] m_heros = new HeroIcon[3];

        public PlayerInfoGroup(GameObject group)
        {
            m_GroupObj = group;
            m_LabeName = UIHelper.GetChild<UILabel>(group, "LabelName");
            m_LabelFightValue = UIHelper.GetChild<UILabel>(group, "LabelFightNum");
            m_SpriteIcon = UIHelper.GetChild<UISprite>(group, "HeroIcon");
            m_BtnFight = UIHelper.GetChild<UIButton>(group, "BtnFight");
            EventDelegate.Add(m_BtnFight.onClick, OnFightFriend);

            for (int i = 0; i < 3; i++)
            {
                GameObject heroObj = UIHelper.GetChild(group, "hero" + (i + 1).ToString());
                m_heros[i] = new HeroIcon(heroObj);
            }
        }

        public void UpdateInfo(netData.WifiPlayerData playerInfo)
        {
            m_Cid = playerInfo.cid;
            m_LabeName.text = playerInfo.name;
            m_LabelFightValue.text = playerInfo.fightValue.ToString();

            // If the player ID has no description, the head sprite keeps whatever the row showed
            // before; an invalid sprite name falls back to "none".
            PlayerDesc pDesc = DataManager.Instance.PlayerDescContainer.GetData(playerInfo.playerId);
            if (pDesc != null)
            {
                UIHelper.SetPlayerHeadSprite(m_SpriteIcon, pDesc.m_miniHead);
                if (!m_SpriteIcon.isValid)
                {
                    m_SpriteIcon.spriteName = "none";
                }
            }

            //不能攻打自己
            if (playerInfo.cid == GamePlayer.Instance.Cid)
            {
                m_BtnFight.gameObject.SetActive(false);
            }
            else
            {
                m_BtnFight.gameObject.SetActive(true);
            }

            //更新heroLev
            for (int i = 0; i < playerInfo.heros.Count; i++ )
            {
                int tempID = playerInfo.heros[i].tempID;

                HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(tempID);
                // The displayed quality combines the hero's base quality with its awoke value.
                int quality = UIHelper.GetColorByAwoke(hero.m_quality, playerInfo.heros[i].awoke);

                int armyID = hero.m_armyType;

                m_heros[i].ShowInfo(playerInfo.heros[i].tempID, quality, armyID, playerInfo.heros[i].lv);
            }

            // Clears leftover slots from a previous player. For example, one hero hides slots 2
            // and 3.
            for (int i = playerInfo.heros.Count; i < 3; i++)
            {
                m_heros[i].Hide();
            }
        }

        private void OnFightFriend()
        {
            // Sends the PK request using the cid stored by the last UpdateInfo on this row.
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartWifiPk(m_Cid);
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }

        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }
}
