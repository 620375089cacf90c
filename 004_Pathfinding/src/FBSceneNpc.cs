/*
 * Represents a monster NPC in an instance scene, built from server npc data. It loads its model
 * and placement from local description tables and optionally patrols along waypoints. Talk walks
 * the main player to a point in front of it, and on arrival a popup chosen by NPC type and fight
 * state can send a start-fight request with the monster id. The server pushes state changes
 * through UpdateState, and a Dead state plays the death clip or removes the NPC.
 */
using UnityEngine;

/// <summary>
/// 副本中的npc(monster)
/// </summary>
public class FBSceneNpc : SceneNpc {

    private int m_PosId; //SceneDesc搭建id

    private NPC_STATE m_State; //npc状态
    private int m_MosterId;//战斗时的怪物id

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="data"></param>
    public FBSceneNpc(int sceneId, netData.npcData data)
    {
        // The ids and state are copied before any early return, so PosId, MosterId, and State are
        // valid even when the model fails to load.
        m_PosId = data.posId;
        m_Id = data.npcId;
        m_MosterId = data.monsterId;
        m_State = (NPC_STATE)data.state;

        m_UnitType = SceneUnitType.NPC;

        //基础数据
        m_BaseData = DataManager.Instance.NpcDescContainer.GetData(data.npcId);
        if (m_BaseData == null)
        {
            Debug.LogError("NPC is not exist: id@" + data.npcId);
            // An early return here or below leaves m_GameObj null; OnNpcDead and InitAnimation
            // check for that.
            return;
        }

        //模型
        GameObject go = ResourcesManager.Instance.LoadPrefab(m_BaseData.m_model, "Prefabs/NPC");
        if (go == null)
        {
            Debuger.LogError("can not load npc model : " + m_BaseData.m_model);
            return;
        }


        m_GameObj = GameObject.Instantiate(go) as GameObject;
        m_GameObj.name = m_Id.ToString();
        m_GameObj.layer = CommonDefine.Layer_Npc;

        ShadowEffect shadow = EffectManager.Instance.GetShadowPool().AttachTarget(m_GameObj);
        if (shadow != null)
        {
            shadow.LockHeight(false);
            shadow.size = new Vector2(1.2f, 1.2f);
        }

        m_Transform = m_GameObj.transform;
        // Multiplies the prefab's own scale, so a size of 1.5 on a prefab scaled 2 gives 3.
        m_Transform.localScale *= m_BaseData.m_size;

        m_HeadTrans = EffectDot.GetDotTrans(m_GameObj, "E_headT");

        //体位坐标
        CitySceneDesc.NPC pos = DataManager.Instance.CitySceneDescContainer.GetHatchDataFromScene(sceneId, data.posId);
        if (pos != null)
        {
            m_Transform.position = pos.m_pos;
            m_Transform.eulerAngles = pos.m_rotation;
        }
        else
        {
            Debug.LogError("FBSceneNPC pos id is not in scene.sceneId@:" + sceneId + " posId@: " + data.posId);
        }

        InitAnimation();

        if (m_BaseData.m_patrolId != 0)
        {
            // Patrol is attached only when the route has at least two waypoints.
            if (DataManager.Instance.WayPointDescContainer.GetWayPointCount(m_BaseData.m_patrolId) > 1)
            { 
                m_NpcControl = m_GameObj.AddComponent<NPCControl>();
                m_NpcControl.InitData(this);
            }
            else
            {
                Debuger.LogWarning(m_BaseData.m_patrolId + " :WayPoint is less than 2");
            }
        }
    }

    public int PosId
    {
        get { return m_PosId; }
    }

    public NPC_STATE State
    {
        get { return m_State; }
    }

    public int MosterId
    {
        get { return m_MosterId; }
    }

    public override void Talk()
    {
        // The target is 2 units along the NPC's facing, so the player stops in front of it.
        Vector3 startPos = m_Transform.position + m_Transform.forward * 2;//离npc两米开始打架

        if (m_State == NPC_STATE.NotFight)
        {
            GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(startPos, OnReachNpcAndFight);
        }
        else if (m_State == NPC_STATE.Fighting)
        {
            GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(startPos, OnReachNpcAndFight);
        }
        else if (m_State == NPC_STATE.Dead)
        {
            //No pop；
        }
    }

    /// <summary>
    ///  走到副本npc面前
    /// </summary>
    private void OnReachNpcAndFight()
    {
        // Type 4 chooses its popup by fight state. Type 5 chooses by how many ForceFB_Monster NPCs
        // remain. Other types show nothing.
        if (m_BaseData.m_type == 4)
        { 
            if (m_State == NPC_STATE.NotFight)
            {
                GUIManager.Instance.ShowPopView("ForceFubenFightPop", ConfirmStartFight, null, m_BaseData.m_name);
            }
            else if (m_State == NPC_STATE.Fighting)
            {
                GUIManager.Instance.ShowPopView("ForceFubenFightingPop");
            }
        }
        else if (m_BaseData.m_type == 5)
        {
            int leftFightNum = GamePlayer.Instance.GetSceneManager().GetNpcNumInServerNpcByType(NpcType.ForceFB_Monster);
            // With no such monsters left, type 5 shows the normal fight popup. Otherwise the boss
            // popup also receives the remaining count.
            if (leftFightNum == 0)
            {
                GUIManager.Instance.ShowPopView("ForceFubenFightPop", ConfirmStartFight, null, m_BaseData.m_name);
            }
            else
            {
                GUIManager.Instance.ShowPopView("ForceFubenFightBossPop", ConfirmStartFight, null, m_BaseData.m_name, leftFightNum);
            }
        }
    }

    private void ConfirmStartFight(params object[] args)
    {
        // The server identifies the fight by the monster id from the npc data, not by the NPC id.
        GamePlayer.Instance.GetForceManager().ForceFubenManager.SendStartFight(m_MosterId);
    }

    public override void UpdateState(NPC_STATE state)
    {
        m_State = state;

        // Other states only update the stored value and trigger no visual change.
        if (state == NPC_STATE.Dead)
        {
            OnNpcDead();
        }
    }

    private void OnNpcDead()
    {
        if (m_GameObj == null) { return; }

        m_Animation = m_GameObj.GetComponent<Animation>();
        if (m_Animation == null)
        {
            GamePlayer.Instance.GetSceneManager().ClearSpecNpc(m_Id);//没有动画，直接消失
            return;
        }

        AnimationClip deadAnim = m_Animation.GetClip(DEAD_ANIMATION);
        if (deadAnim != null) //有死亡动画则播放死亡动画
        {
            // Together with the ClampForever wrap mode set in InitAnimation, this holds the last
            // frame of the death pose.
            m_Animation.clip = deadAnim;
            m_Animation.CrossFade(DEAD_ANIMATION, 0.1f);
        }
        else
        {
            GamePlayer.Instance.GetSceneManager().ClearSpecNpc(m_Id);//没有死亡动画，直接消失
        }
    }

    public override void InitAnimation()
    {
        if (m_GameObj == null) { return; }

        m_Animation = m_GameObj.GetComponent<Animation>();
        if (m_Animation == null) { return; }

        if (m_Animation.GetClip(STANE_ANIMATION) != null)
        {
            // The idle clip loops from spawn. The death clip is only configured here and is played
            // by OnNpcDead.
            m_Animation[STANE_ANIMATION].wrapMode = WrapMode.Loop;
            m_Animation.Play(STANE_ANIMATION);
        }

        if (m_Animation.GetClip(DEAD_ANIMATION) != null)
        {
            m_Animation[DEAD_ANIMATION].wrapMode = WrapMode.ClampForever;
        }
    }

}
