/*
 * Drives the battle overlay for a force dungeon. It shows the boss name, icon and HP, a countdown,
 * up to three team members with a hero popup, chat, an exit confirmation and a strip of monster
 * skill icons. Init looks up the widgets and builds the nested helpers. OnShow subscribes to five
 * logic events and fills the boss and team from ForceFubenManager, OnReceiveLogicEvent refreshes
 * the matching part, and OnHide removes the same five listeners. Update recomputes the remaining
 * time every frame and, once it has been negative for ten more seconds, returns to the city scene.
 * Clicking a player stores its index so that a later hero click reads that member's heroes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceFBPrepareView : SingleView
{
    UILabel m_kBossName;
    UISprite m_kBossIcon;
    UISprite m_kBossHpSprite;
    UILabel m_kBossHpPerLabel;
    UILabel m_kTimeLabel;

    /// <summary>
    /// Popup listing the selected team member's heroes. It starts hidden, opens when a player icon
    /// is clicked and closes when its own root is clicked.
    /// </summary>
    private PlayerHeros m_kPlayerHeros;
    private Players m_kPlayers;

    private ForceView_Chat m_Chat;

    /// <summary>
    /// Holds one entry per scene NPC that passed the filter in Init. Scene_NpcUpdateState events
    /// find their entry by npcId.
    /// </summary>
    private List<Skill> skills;
    private GameObject infoObj;

    protected override void Init()
    {
        NeedUpdate = true;

        m_kBossName = GetChild<UILabel>("Left_Up/Name");
        m_kBossIcon = GetChild<UISprite>("Left_Up/Icon");
        m_kBossHpSprite = GetChild<UISprite>("Left_Up/HpSprite");
        m_kBossHpPerLabel = GetChild<UILabel>("Left_Up/HpSprite/HpLabel");
        m_kTimeLabel = GetChild<UILabel>("Mid_Up/LabelTimer");

        // The Mid/Mid root both hosts the hero popup and closes it when clicked.
        var obj = GetChild("Mid/Mid");
        UIEventListener.Get(obj).onClick = OnCloseHero;
        m_kPlayerHeros = new PlayerHeros(obj, OnHeroClick);
        m_kPlayerHeros.SetActive(false);

        var playersObj = GetChild("Right_Up/Grid");
        m_kPlayers = new Players(playersObj, OnPlayerClick);

        var chat = GetChild("Left_Down/Chat");
        UIEventListener.Get(chat).onClick = OnBtnChatClick;
        m_Chat = new ForceView_Chat(chat);

        var exitObj = GetChild("Left_Down/BtnExit");
        UIEventListener.Get(exitObj).onClick = OnExit;

        skills = new List<Skill>();
        infoObj = GetChild("Left_Up/Skill/Info");

        var bk = GetChild("Left_Up/Skill/Info/Bk");
        UIEventListener.Get(bk).onClick = OnSkillInfoClose;

        var skillObj1 = GetChild("Left_Up/Skill/Grid/Skill");
        var skillObj2 = GetChild("Left_Up/Skill/Info/Bk/Grid/SkillInfo");
        // Builds one Skill for each NPC in the scene's server list, skipping those whose monster
        // entry has m_armyType 12. Each Skill clones the two template objects into the templates'
        // own parents.
        for (int i = 0; i < GamePlayer.Instance.GetSceneManager().ServerNPCDataList.Count; i++)
        {
            var Data = GamePlayer.Instance.GetSceneManager().ServerNPCDataList[i];
            var monsterDesc = DataManager.Instance.MonsterDescContainer.GetData(Data.monsterId);
            if (monsterDesc.m_armyType != 12)
            {
                var skill = new Skill(skillObj1, skillObj2, monsterDesc, Data.npcId, OnSkillInfoOpen);
                skills.Add(skill);
            }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        // These five listeners pair with the five removals in OnHide. A type added here without a
        // removal there would keep reaching this view after it hides.
        AddLogicEventListener(LogicEventType.ForceFuBenPlayerUpdate);
        AddLogicEventListener(LogicEventType.ForceChatMsg_Update);
        AddLogicEventListener(LogicEventType.ForceFuBenBossUpdate);
        AddLogicEventListener(LogicEventType.Scene_OtherPlayerUpdateState);
        AddLogicEventListener(LogicEventType.Scene_NpcUpdateState);

        m_Chat.UpdateData();
        // m_UIJumpChapter selects the chapter whose boss is shown. The same lookup is repeated on
        // ForceFuBenBossUpdate.
        var chapter = GamePlayer.Instance.GetForceManager().ForceFubenManager
            .GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
        var monster = DataManager.Instance.MonsterDescContainer.GetData(chapter.bossId);
        var union_pve = DataManager.Instance.UnionFBDescContainer.GetDataByLevelId(chapter.pveId);
        m_kBossName.text = monster.m_name;
        m_kBossIcon.spriteName = union_pve.m_levelHead;
        // The float cast forces a fractional ratio. For example, bossHp 3470 of bossMaxHp 10000
        // gives a fill of 0.347 and the label "35%".
        float per = (float) chapter.bossHp/chapter.bossMaxHp;
        m_kBossHpSprite.fillAmount = per;
        m_kBossHpPerLabel.text = Mathf.RoundToInt(per*100) + "%";
        
        // Without TeamData, the player icons and the timer keep what they showed before.
        if (GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData != null)
        {
            for (int i = 0;
                i < GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team.Count;
                i++)
            {
                var unionData = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team[i].@char;
                var playerId = unionData.playerId;
                // A member counts as able to fight if any hero has hp above zero. Otherwise
                // SetIcons tints the icon black and hides its fighting tip.
                bool canFight = false;
                for (int j = 0; j < unionData.heros.Count; j++)
                {
                    if (unionData.heros[j].hp > 0)
                    {
                        canFight = true;
                    }
                }

                // Row i of TeamData.team goes to icon slot i. SetIcons ignores indices of three or
                // more.
                m_kPlayers.SetIcons(i, DataManager.Instance.PlayerDescContainer.GetData(playerId).m_miniHead, canFight, unionData.cid);
            }
            // Subtracts the elapsed real time since m_startTime from timeLeft. For example,
            // timeLeft 300 with 120 seconds elapsed shows 180, and a negative result is shown as
            // 0.
            float hadTime = Time.realtimeSinceStartup - GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime;
            float total = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.timeLeft - hadTime;
            m_kTimeLabel.text = CommonHelper.GetFightTime(Mathf.Max(0, total));
        }

        // Restarts the grace period, so a new showing waits the full ten seconds after time runs
        // out.
        overTime = 10f;
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.ForceChatMsg_Update);
        RemoveLogicEventListener(LogicEventType.ForceFuBenPlayerUpdate);
        RemoveLogicEventListener(LogicEventType.ForceFuBenBossUpdate);
        RemoveLogicEventListener(LogicEventType.Scene_OtherPlayerUpdateState);
        RemoveLogicEventListener(LogicEventType.Scene_NpcUpdateState);
    }

    /// <summary>
    /// Seconds left after the fight time goes negative before BackCityScene is called. It is reset
    /// to 10 when it fires and each time the view is shown.
    /// </summary>
    private float overTime = 10f;
    public override void Update()
    {
        if (GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData != null)
        {
            float hadTime = Time.realtimeSinceStartup - GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime;
            float total = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.timeLeft - hadTime;
            m_kTimeLabel.text = CommonHelper.GetFightTime(Mathf.Max(0, total));
            // The grace countdown runs only while total is negative. At 60 frames per second it
            // drops below zero about 600 frames after the deadline.
            if (total < 0)
            {
                overTime -= Time.deltaTime;
                if (overTime < 0)
                {
                    // Reset before leaving so that the scene change is not requested again on the
                    // very next frame.
                    overTime = 10f;
                    GamePlayer.Instance.GetSceneManager().BackCityScene();
                }
            }
        }
    }

    protected override void OnDestroy()
    {
    }


    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ForceChatMsg_Update)
        {
            // EventObject[0] is expected to be a netData.ChatData. The as-cast passes null for any
            // other type.
            m_Chat.AddChatMsg(package.EventObject[0] as netData.ChatData);
        }
        else if (package.EventType == LogicEventType.ForceFuBenPlayerUpdate)
        {
            // Rebuilds every member icon the same way OnShow does, then hides the slots past the
            // current team size.
            for (int i = 0;
                        i < GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team.Count;
                        i++)
            {
                var unionData =
                    GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team[i].@char;
                var playerId = unionData.playerId;
                bool canFight = false;
                for (int j = 0; j < unionData.heros.Count; j++)
                {
                    if (unionData.heros[j].hp > 0)
                    {
                        canFight = true;
                    }
                }

                m_kPlayers.SetIcons(i, DataManager.Instance.PlayerDescContainer.GetData(playerId).m_miniHead, canFight, unionData.cid);
            }

            // Hides slots from team.Count up to Players.count, which also zeroes their cid so
            // state events stop matching them. For example, a two-member team hides only slot 2.
            for (int i =
                GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team.Count;
                i < Players.count; i++)
            {
                m_kPlayers.SetActive(i, false);
            }
        }
        else if (package.EventType == LogicEventType.Scene_OtherPlayerUpdateState)
        {
            // EventObject carries the cid and a boxed int state. Unboxing to int before casting to
            // NPC_STATE is required because a boxed value unboxes only to its exact type.
            int cid = (int)package.EventObject[0];
            NPC_STATE state = (NPC_STATE)(int)package.EventObject[1];

            m_kPlayers.UpdateState(cid, state);
        }
        else if (package.EventType == LogicEventType.ForceFuBenBossUpdate)
        {
            // Re-reads the chapter so that only the HP bar and percentage change. The boss name
            // and icon stay as OnShow set them.
            var chapter = GamePlayer.Instance.GetForceManager().ForceFubenManager
            .GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
            
            float per = (float)chapter.bossHp / chapter.bossMaxHp;
            m_kBossHpSprite.fillAmount = per;
            m_kBossHpPerLabel.text = Mathf.RoundToInt(per * 100) + "%";
        }
        else if (package.EventType == LogicEventType.Scene_NpcUpdateState)
        {
            int npcId = (int)package.EventObject[0];
            NPC_STATE state = (NPC_STATE)(int)package.EventObject[1];
            // Only a Dead state has an effect, darkening every Skill tied to that npcId. No other
            // state restores a darkened skill.
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].npcId != npcId)
                    continue;

                if (state == NPC_STATE.Dead)
                {
                    skills[i].SetHide();
                }
            }
        }
    }

    void OnPlayerClick(GameObject go)
    {
        m_kPlayerHeros.SetActive(true);
        // Player slots are named "0".."2", so the clicked object's name doubles as the index into
        // TeamData.team.
        var index = int.Parse(go.name);
        // Remembered so that OnHeroClick reads heroes from the same member that the popup is
        // showing.
        currentPlayerIndex = index;
        var data = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team[index].@char;
        m_kPlayerHeros.SetInfos(data);
    }

    private int currentPlayerIndex = -1;
    void OnHeroClick(GameObject go)
    {
        // Hero slots are named by index under Grid, which matches positions in data.heros.
        var index = int.Parse(go.name);
        var data = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.team[currentPlayerIndex].@char;
        UIHelper.ShowHeroInfo(data.heros, data.heros[index].id);
    }

    void OnCloseHero(GameObject go)
    {
        m_kPlayerHeros.SetActive(false);
    }

    void OnSkillInfoOpen(GameObject go)
    {
        infoObj.SetActive(true);
    }

    void OnSkillInfoClose(GameObject go)
    {
        infoObj.SetActive(false);
    }

    void OnBtnChatClick(GameObject obj)
    {
        // Opening chat goes through a logic event sent to ChatView rather than a direct call.
        LogicEventDispatcher.Instance.SendLogicEventForce<ChatView>(LogicEventType.ChatView_Force);
    }

    void OnExit(GameObject obj)
    {
        // SureExit is the callback handed to the confirm view. It asks ForceFubenManager to leave
        // the scene.
        GUIManager.Instance.ShowConfirmView("SureLeaveForceFuben", SureExit);
    }

    void SureExit(params object[] args)
    {
        GamePlayer.Instance.GetForceManager().ForceFubenManager.RequestExitFubenScene();
    }

    /// <summary>
    /// Popup with a name label and three hero slots found as Grid/0 to Grid/2 under the given root.
    /// Every slot shares the single click handler passed in.
    /// </summary>
    class PlayerHeros
    {
        private GameObject _kObj;
        private UILabel _kPlayerName;
        private List<HeroItem> _items;
        private int count = 3;


        public PlayerHeros(GameObject kObj, UIEventListener.VoidDelegate onHeroClick)
        {
            _kObj = kObj;
            _kPlayerName = _kObj.transform.Find("Name").GetComponent<UILabel>();
            _items = new List<HeroItem>();
            for (int i = 0; i < count; i++)
            {
                var go = kObj.transform.Find("Grid/" + i).gameObject;
                var item = new HeroItem(go, onHeroClick);
                _items.Add(item);
            }
        }

        public void SetActive(bool isActive)
        {
            _kObj.SetActive(isActive);
        }

        public void SetInfos(netData.CharInfoData charData)
        {
            _kPlayerName.text = charData.name;
            // Fills one slot per hero and hides the remaining ones. For example, two heroes fill
            // slots 0 and 1 and hide slot 2.
            for (int i = 0; i < charData.heros.Count; i++)
            {
                var templateId = charData.heros[i].tempID;
                float hp = charData.heros[i].hp;
                float maxHp = charData.heros[i].maxHp;
                var hero = DataManager.Instance.HeroDesContainer.GetData(templateId);
                // The frame colour depends on hero quality and awoke level, and the matching
                // quality icon becomes the slot background.
                var color = UIHelper.GetColorByAwoke(hero.m_quality, charData.heros[i].awoke);
                // HP ratio clamped to 0..1. For example, 0 of 500 gives 0, which SetInfo treats as
                // dead, and 600 of 500 gives 1.
                _items[i].SetInfo(hero.m_resCode, UIHelper.GetQualityIcon(color), Mathf.Clamp(hp/maxHp,0f,1f));
            }
            for (int i = charData.heros.Count; i < count; i++)
            {
                _items[i].SetActive(false);
            }
        }

        class HeroItem
        {
            private GameObject _kObj;
            private UISprite _kBack;
            private UISprite _kIcon;
            private UISprite _kHp;
            private UILabel _kHpLab;
            private GameObject _kDead;

            public HeroItem(GameObject kObj, UIEventListener.VoidDelegate onHeroClick)
            {
                _kObj = kObj;
                UIEventListener.Get(_kObj).onClick = onHeroClick;
                _kBack = _kObj.transform.Find("back").GetComponent<UISprite>();
                _kIcon = _kObj.transform.Find("icon").GetComponent<UISprite>();
                _kHpLab = _kObj.transform.Find("hp/Label").GetComponent<UILabel>();
                _kHp = _kObj.transform.Find("hp/Foreground").GetComponent<UISprite>();
                _kDead = kObj.transform.Find("dead").gameObject;
            }

            public void SetInfo(string icon, string back, float hpPer)
            {
                // Re-shows the slot, because an earlier SetInfos for a member with fewer heroes
                // may have hidden it.
                SetActive(true);
                _kIcon.spriteName = icon;
                _kBack.spriteName = back;
                _kHp.fillAmount = hpPer;
                _kHpLab.text = Mathf.RoundToInt(hpPer*100) + "%";
                // Only an exact zero counts as dead: it shows the dead marker and tints the icon
                // black. Any positive ratio hides the marker and restores the white tint.
                if (hpPer == 0)
                {
                    _kDead.SetActive(true);
                    _kIcon.color = new Color(0, 0, 0, 1);
                }
                else
                {
                    _kDead.SetActive(false);
                    _kIcon.color = new Color(1, 1, 1, 1);
                    
                }
            }
            public void SetActive(bool active)
            {
                _kObj.SetActive(active);
            }

        }

    }

    /// <summary>
    /// A fixed set of three slots found as children named 0..2. count is static so that
    /// OnReceiveLogicEvent can use it as the upper bound when hiding unused slots.
    /// </summary>
    class Players
    {
        private List<Player> _kPlayers;
        public static int count = 3;

        public Players(GameObject kObj, UIEventListener.VoidDelegate OnClick)
        {
            _kPlayers = new List<Player>();
            for (int i = 0; i < count; i++)
            {
                var go = kObj.transform.Find(i.ToString()).gameObject;
                var item = new Player(go, OnClick);
                _kPlayers.Add(item);
            }
        }

        public void SetIcons(int index, string iconName, bool canFight, int cid)
        {
            // Indices of three or more are dropped, so only the first three team members get
            // slots.
            if (index < count)
            {
                _kPlayers[index].SetIcon(iconName, canFight, cid);
                SetActive(index, true);
            }
        }

        public void SetActive(int index, bool active)
        {
            _kPlayers[index].SetActive(active);
        }

        /// <summary>
        /// Matches slots by cid rather than by index, so a state event reaches whichever slot
        /// currently holds that character.
        /// </summary>
        public void UpdateState(int cid, NPC_STATE state)
        {
            for (int i = 0; i < _kPlayers.Count; i++)
            {
                if (_kPlayers[i].m_nCid == cid)
                {
                    // Fighting shows the tip, and every other state hides it.
                    if (state == NPC_STATE.Fighting)
                    {
                        _kPlayers[i].ShowIsFightingTip(true);
                    }
                    else
                    {
                        _kPlayers[i].ShowIsFightingTip(false);
                    }
                }
            }
        }

        class Player
        {
            private GameObject _kObj;
            private UISprite _kIcon;
            public int m_nCid;
            private GameObject _kFightTip;

            public Player(GameObject kObj, UIEventListener.VoidDelegate OnClick)
            {
                _kObj = kObj;
                _kIcon = _kObj.transform.Find("PlayerIcon").GetComponent<UISprite>();
                UIEventListener.Get(_kObj).onClick = OnClick;
                _kFightTip = UIHelper.GetChild(_kObj, "FightTip");
            }

            public void SetIcon(string name, bool canFight, int cid)
            {
                // The cid stored here is the key that UpdateState compares against.
                m_nCid = cid;
                _kIcon.spriteName = name;
                if (canFight)
                {
                    _kIcon.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    // A member with no living hero is tinted black and loses the fighting tip. The
                    // canFight branch leaves the tip as it was.
                    _kIcon.color = new Color(0, 0, 0, 1);
                    _kFightTip.SetActive(false);
                }
            }

            public void SetActive(bool active)
            {
                _kObj.SetActive(active);
                if (!active)
                {
                    // A hidden slot gets cid 0, so state events for a departed member no longer
                    // reach it.
                    m_nCid = 0;
                }
            }

            public void ShowIsFightingTip(bool bShow)
            {
                _kFightTip.SetActive(bShow);
            }
        }
    }

    /// <summary>
    /// A pair of UI clones for one NPC. One is a clickable icon in the skill grid that opens the
    /// info panel. The other is an info row with icon, name and a second label that appears once
    /// the NPC dies.
    /// </summary>
    class Skill
    {

        public int npcId;
        public GameObject obj1;
        public GameObject obj2;

        public UISprite icon;
        public UISprite icon2;
        public UILabel name;
        public UILabel name2;

        public Skill(GameObject obj1, GameObject obj2, MonsterDesc monster, int npcId, UIEventListener.VoidDelegate onClick)
        {
            this.npcId = npcId;
            this.obj1 = GameObject.Instantiate(obj1) as GameObject;
            this.obj1.SetActive(true);
            // Parents the clone to the template's parent so that it joins the same grid. Scale is
            // then reset to one because reparenting keeps the world scale and can change the local
            // one.
            this.obj1.transform.parent = obj1.transform.parent;
            this.obj1.transform.localScale = Vector3.one;
            UIEventListener.Get(this.obj1).onClick = onClick;

            this.obj2 = GameObject.Instantiate(obj2) as GameObject;
            this.obj2.SetActive(true);
            this.obj2.transform.parent = obj2.transform.parent;
            this.obj2.transform.localScale = Vector3.one;


            icon = this.obj1.GetComponent<UISprite>();
            icon2 = this.obj2.GetComponent<UISprite>();
            name = this.obj2.transform.Find("Label").GetComponent<UILabel>();
            name2 = this.obj2.transform.Find("Label2").GetComponent<UILabel>();

            // Each passive skill writes into the same icon and labels, so the last entry of
            // m_passive decides what is shown.
            for (int i = 0; i < monster.m_passive.Length; i++)
            {
                int SkillId = monster.m_passive[i].Key;
                int SkillLv = monster.m_passive[i].Value;
                SkillDesc skill = DataManager.Instance.SkillDescContainer.GetData(SkillId, SkillLv);
                SetIconAndName(skill.m_strIcon, skill.m_strName);
            }
        }

        void SetIconAndName(string iconStr,string nameStr)
        {
            UIHelper.SetSkillIcon(icon, iconStr);
            UIHelper.SetSkillIcon(icon2, iconStr);
            name.text = nameStr;
            name2.text = nameStr;

            icon.color = new Color(1, 1, 1, 1);
            icon2.color = new Color(1, 1, 1, 1);
            // Label2 starts hidden here, and SetHide shows it together with the black tint when
            // the NPC dies.
            name2.gameObject.SetActive(false);
        }

        public void SetHide()
        {
            icon.color = new Color(0, 0, 0, 1);
            icon2.color = new Color(0, 0, 0, 1);
            name2.gameObject.SetActive(true);
        }
    }
}
