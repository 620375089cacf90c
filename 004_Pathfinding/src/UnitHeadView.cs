/*
 * Keeps name plates above the main player, other players and NPCs, drawn on the bottom UI layer.
 * Scene events rebuild the lists. Each list is matched by index to a pool of plate groups cloned
 * from two templates, and pool entries left over are disposed instead of destroyed. Every frame
 * Update does nothing until the main player's plate has a target. After that it moves each used
 * player and NPC plate, hides those 30 or more units from the main player, and sets depth by which
 * is nearer the camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitHeadView : IView {
    #region property
    private GameObject m_PlayerNameTemp; // 玩家名字头顶的                          常驻资源
    private GameObject m_NPCNameTemp; // NPC名字头顶的   
    private PlayerHeadGroup m_MainPlayerHeadGroup;
    private List<PlayerHeadGroup> m_PlayerHeadList = new List<PlayerHeadGroup>();
    private List<NPCHeadGroup> m_NPCHeadList = new List<NPCHeadGroup>();

    /// <summary>
    /// Set after the first fill of each list, so Update does not walk a list before its plates
    /// exist.
    /// </summary>
    public bool isShowPlayers;
    public bool isShowNpcs;

    #endregion

    #region functions

    public UnitHeadView() {

    }

    protected override void Init() {
        // Without this flag the per-frame Update that moves the plates would not be called.
        NeedUpdate = true;
        m_Layer = UILayer.Bottom;
        m_IsStack = false;
        m_IsAudio = false;
        m_PlayerNameTemp = GetChild("PlayerName");
        m_NPCNameTemp = GetChild("NpcNameObj");

        AddLogicEventListener(LogicEventType.Scene_MainPlayerUpdate);
        AddLogicEventListener(LogicEventType.Scene_OtherPlayersList);
        AddLogicEventListener(LogicEventType.TitleData_Update);
        AddLogicEventListener(LogicEventType.Scene_NpcUpdate);
        AddLogicEventListener(LogicEventType.VipChange);
        AddLogicEventListener(LogicEventType.Scene_NpcUpdateState);
    }

    protected override void OnShow() {
        SetMainPlayer();
        SetOtherPlayers();
        SetNpcs();
    }

    public override void OnReceiveLogicEvent(EventPackage package) {
        if (package.EventType == LogicEventType.Scene_MainPlayerUpdate) {
            SetMainPlayer();
        }
        else if (package.EventType == LogicEventType.Scene_OtherPlayersList) {
            SetOtherPlayers();
        }
        else if (package.EventType == LogicEventType.Scene_NpcUpdate) {
            SetNpcs();
        }
        else if (package.EventType == LogicEventType.Scene_NpcUpdateState) {
            // This event carries the NPC id at index 0 and the state as an int at index 1; an id
            // with no plate is ignored.
            int npcId = (int)package.EventObject[0];
            NPC_STATE state =(NPC_STATE) (int)package.EventObject[1];
            NPCHeadGroup targetNpc = GetNpc(npcId);
            if (targetNpc!=null)
            {
                targetNpc.UpdateState(state);
            }
        }
        else if(package.EventType == LogicEventType.TitleData_Update)
        {
            // Title and VIP changes only concern the local player, so only the main plate is
            // rebuilt.
            SetMainPlayer();
        }
        else if(package.EventType == LogicEventType.VipChange)
        {
            SetMainPlayer();
        }
    }

    /// <summary>
    /// 初始化主角头顶昵称
    /// </summary>


    private void SetMainPlayer() {
        // The main plate is created once and reused; if the scene has no main player yet, it is
        // neither shown nor bound.
        if (m_MainPlayerHeadGroup == null) {
            m_MainPlayerHeadGroup = new PlayerHeadGroup(CloneTemplate(m_PlayerNameTemp));
        }

        if (m_MainPlayerHeadGroup != null) {
            MainPlayer player = GamePlayer.Instance.GetSceneManager().MainPlayer;
            if (player != null)
            {
                m_MainPlayerHeadGroup.Show();
                m_MainPlayerHeadGroup.SetHead(SceneUnitType.MainPlayer, player.HeadTrans, GamePlayer.Instance.Name, GamePlayer.Instance.Vip, GamePlayer.Instance.GetTitleManager().CurTile, GamePlayer.Instance.GetTitleManager().CurSecondTitle);
            }
        }
    }

    private void SetOtherPlayers() {
        List<OtherPlayer> list = GamePlayer.Instance.GetSceneManager().OtherPlayersList;
        // Counts plates actually filled, which can fall behind i when entries are skipped.
        int index = 0; //临时游标
        for (int i = 0; i < list.Count; i++) {
            OtherPlayer player = list[i];
            // Players with no head transform get no plate and do not use up a pool slot.
            if (player == null || player.HeadTrans == null) {
                continue;
            }

            if (index >= m_PlayerHeadList.Count) {
                PlayerHeadGroup group = new PlayerHeadGroup(CloneTemplate(m_PlayerNameTemp));
                m_PlayerHeadList.Add(group);
            }

            m_PlayerHeadList[index].Show();
            m_PlayerHeadList[index].SetHead(SceneUnitType.OtherPlayer, player.HeadTrans, player.NickName, player.Vip, player.Title1Id, player.Title2Id);
            index++;
        }

        // Pool entries past the last filled one are disposed, so a shorter list hides the extra
        // plates.
        for (int i = index; i < m_PlayerHeadList.Count; i++) {
            m_PlayerHeadList[i].Dispose();
        }
        isShowPlayers = true;
    }

    private void SetNpcs() {
        List<SceneNpc> list = GamePlayer.Instance.GetSceneManager().SceneNpcList;
        int index = 0;
        for (int i = 0; i < list.Count; i++) {
            SceneNpc npc = list[i];
            if (npc == null || npc.HeadTrans == null) {
                continue;
            }

            if (index >= m_NPCHeadList.Count) {
                NPCHeadGroup group = new NPCHeadGroup(CloneTemplate(m_NPCNameTemp));


                m_NPCHeadList.Add(group);
            }
            m_NPCHeadList[index].Show();
            m_NPCHeadList[index].SetHead(npc.HeadTrans, npc.BaseData.m_name, npc.Id);
            index++;
        }

        for (int i = index; i < m_NPCHeadList.Count; i++) {
            m_NPCHeadList[i].Dispose();
        }
        isShowNpcs = true;
    }


    /// <summary>
    /// Returns the first pooled group with this id, used or not, after a linear search; null if
    /// none.
    /// </summary>
    private NPCHeadGroup GetNpc(int npcId)
    {
        for (int i = 0; i < m_NPCHeadList.Count; i++)
        {
            if (m_NPCHeadList[i].m_nId == npcId) {
                return m_NPCHeadList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 每过一帧执行一次
    /// </summary>
    public override void Update() {
        // Everything below measures distance to the main player's target, so nothing runs until
        // that target exists.
        if (m_MainPlayerHeadGroup == null || m_MainPlayerHeadGroup.TargetTrans == null)
        {
            return;
        }
        m_MainPlayerHeadGroup.Update();
        if (isShowPlayers)
        {
            UpdateOtherPlayerNames();
        }
        if (isShowNpcs)
        {
            UpdateNpcNames();
        }
    }
    
    /// <summary>
    /// 更新NPC的头顶昵称
    /// </summary>
    private void UpdateNpcNames() {
        if (m_NPCHeadList.Count == 0) {
            return;
        }

        // A used plate whose target is gone is disposed here, so its slot is free for the next
        // rebuild.
        for (int i = 0; i < m_NPCHeadList.Count; i++) {
            NPCHeadGroup group = m_NPCHeadList[i];
            if (!group.IsUsed)
            {
                continue;
            }
            if (group.TargetTrans == null)
            {
                group.Dispose();
                continue;
            }
            
            //只有主角的距离与npc的距离小于30才显示头顶昵称
            if (Vector3.Distance(group.TargetTrans.position, m_MainPlayerHeadGroup.TargetTrans.position) < 30f)
            {
                group.Show();
                group.Update();
                // A plate whose target is nearer the camera than the main player gets depth 1,
                // otherwise -1; at 10 units against 12 it gets 1.
                if (Vector3.Distance(group.TargetTrans.position, Camera.main.transform.position) < Vector3.Distance(m_MainPlayerHeadGroup.TargetTrans.position, Camera.main.transform.position))
                {
                    group.UpdateDepth(1);
                }
                else
                {
                    group.UpdateDepth(-1);
                }
            }
            else
            {
                group.Hide();
            }
        }
    }

    /// <summary>
    /// 更新别人的头顶昵称
    /// </summary>
    private void UpdateOtherPlayerNames() {
        if (m_PlayerHeadList.Count == 0) {
            return;
        }

        for (int i = 0; i < m_PlayerHeadList.Count; i++) {
            PlayerHeadGroup group = m_PlayerHeadList[i];
            if (!group.IsUsed)
            {
                continue;
            }
            if (group.TargetTrans == null)
            {
                group.Dispose();
                continue;
            }

            //只有主角的距离与玩家的距离小于30才显示头顶昵称
            if (Vector3.Distance(group.TargetTrans.position, m_MainPlayerHeadGroup.TargetTrans.position) < 30f)
            {
                group.Show();
                group.Update();
                if (Vector3.Distance(group.TargetTrans.position, Camera.main.transform.position) < Vector3.Distance(m_MainPlayerHeadGroup.TargetTrans.position, Camera.main.transform.position))
                {
                    group.UpdateDepth(1);
                }
                else
                {
                    group.UpdateDepth(-1);
                }
            }
            else
            {
                group.Hide();
            }
        }
    }

    public override EscapeState OnEscape() {
        // The escape key does not close this view.
        return EscapeState.Ignore;
    }


    #endregion
}
