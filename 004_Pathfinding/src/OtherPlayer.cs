/*
 * Represents another player in the scene, built from server PlayerData. Equipped fashion is kept
 * per slot and used to pick the avatar model. The avatar is spawned either at a random walkable
 * point in auto mode or at the server position. Movement goes through an OtherPlayerControl whose
 * speed comes from the VIP level. Fashion changes destroy and rebuild the avatar and then send a
 * Scene_OtherPlayersList event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OtherPlayer : SceneUnit
{
    protected string m_Name;
    protected int m_Vip;
    protected int m_Title1Id;
    protected int m_Title2Id;
    /// <summary>
    /// Kept in sync with m_PlayerData.isAuto by AutoControl, because CreateAvatarObj reads the data
    /// copy on every rebuild.
    /// </summary>
    private bool m_IsAuto;//是不是在自动状态下

    private OtherPlayerControl m_PlayerControl;
    private netData.PlayerData m_PlayerData;
    private NPC_STATE m_State;

    //换装数据
    private Dictionary<FashionType, netData.CharFashionData> m_FashionList = new Dictionary<FashionType, netData.CharFashionData>();

    public OtherPlayer(){}
    /// <summary>
    /// 构造对象
    /// </summary>
    /// <param name="playerData"></param>
    public OtherPlayer(netData.PlayerData playerData)
    {
        m_UnitType = SceneUnitType.OtherPlayer;

        m_Id = playerData.cid;
        m_Name = playerData.name;
        m_Vip = playerData.vip;
        m_Title1Id = playerData.titleId1;
        m_Title2Id = playerData.titleId2;
        m_IsAuto = playerData.isAuto;
        m_PlayerData = playerData;


        if (m_PlayerData.fashionList != null)
        {
            // Duplicate slots in the server list resolve to the last entry.
            for(int i=0; i<m_PlayerData.fashionList.Count; i++)
            {
                FashionType pos = (FashionType)m_PlayerData.fashionList[i].pos;
                m_FashionList[pos] = m_PlayerData.fashionList[i];
            }
        }
        
        CreateAvatarObj(new Vector3((float)m_PlayerData.pos.x, (float)m_PlayerData.pos.y, (float)m_PlayerData.pos.z));
    }

    public string NickName
    {
        get { return m_Name; }
    }

    public int Vip
    {
        get { return m_Vip; }
    }

    public int Title1Id
    {
        get { return m_Title1Id; }
    }

    public int Title2Id
    {
        get { return m_Title2Id; }
    }

    public bool IsAuto
    {
        get { return m_IsAuto; }
    }

    public netData.PlayerData OtherPlayerData
    {
        get { return m_PlayerData; }
    }

    public NPC_STATE State
    {
        get { return m_State; }
    }

    private void CreateAvatarObj(Vector3 pos)
    {
        // Slots with no entry pass 0 as the template id.
        m_GameObj = AvatarCreator.CreateAvatarByFashionTempId(m_PlayerData.playerId, GetFashionId(FashionType.Cloth),
            GetFashionId(FashionType.Wing), GetFashionId(FashionType.Weapon), GetFashionId(FashionType.Horse));

        if (m_GameObj == null)
        { 
            return;
        }

        m_GameObj.name = "OtherPlayer" + m_PlayerData.cid;
        m_GameObj.layer = CommonDefine.Layer_OtherRole;

        ShadowEffect shadow = EffectManager.Instance.GetShadowPool().AttachTarget(m_GameObj);
        if (shadow != null)
        {
            shadow.LockHeight(false);
            shadow.size = new Vector2(1.2f, 1.2f);
        }

        m_Transform = m_GameObj.transform;
        m_HeadTrans = EffectDot.GetDotTrans(m_GameObj, "E_headT");

        //初始化位置
        Vector3 bornPoint = pos;
        // The fallback born point is only used when the player is not in auto mode; auto mode
        // ignores pos entirely.
        if (bornPoint == CommonDefine.INVALID_POINT)
        {
            Debuger.LogWarning("OtherPlayer bornPoint is invalid...");
            bornPoint = GamePlayer.Instance.GetSceneManager().GetBornPoint();//如果找不到服务器传过来的出生坐标，用制定出生坐标
        }

        if (m_PlayerData.isAuto)
        {
            //到导航图中可走点
            m_Transform.position = GamePlayer.Instance.GetSceneManager().GetRandomPoint(m_Id);
            m_Transform.forward = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 0f));
        }
        else
        {
            //数据给的没有经过NGUI坐标系偏移转换
            m_Transform.position = bornPoint;
            m_Transform.forward = new Vector3(0, 0, -1);
        }

        InitAnimation();

        m_PlayerControl = m_GameObj.AddComponent<OtherPlayerControl>();
        m_PlayerControl.InitData(this);
        // SetControl receives the auto flag so the control knows whether the player moves on its
        // own.
        m_PlayerControl.SetControl(m_PlayerData.isAuto);
        // Same formula as the main player: MOVESPEED × (1 + VIP bonus).
        m_PlayerControl.SetMoveSpeed(DataManager.Instance.VipDescContainer.GetMoveSpeed(m_PlayerData.vip) * CityUnitControl.MOVESPEED + CityUnitControl.MOVESPEED);

        //Boss鼓舞buff
        if (m_PlayerData.bossInspire > 0 && GamePlayer.Instance.GetSceneManager().SceneType == InSceneType.WorldBoss)
        {
            // The buff id is the inspire start id plus the inspire level; for example, level 3
            // gives start id + 3. It is added only in WorldBoss scenes.
            int buffId = CommonDefine.FightDefine.m_BossInspireStartId + m_PlayerData.bossInspire;
            AddBuff(buffId);
        }
    }

    //由服务端请求移动
    public void MoveTo(Vector3 target)
    {
        if (m_PlayerControl != null)
        {
            m_PlayerControl.MoveTo(target);
        }
    }

    //切换自动状态
    public void AutoControl()
    {
        m_IsAuto = true;
        // Setting the data flag too makes later fashion rebuilds spawn this player in auto mode.
        m_PlayerData.isAuto = true;
        if (m_PlayerControl != null)
        {
            m_PlayerControl.SetControl(true);
        }
    }

    public virtual void Talk()
    {
        if (m_PlayerData != null)
        { 
            // Requests the server for this player's details by cid; the reply is handled
            // elsewhere.
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqScenePlayerInfo(m_PlayerData.cid);
        }
    }

    /// <summary>
    /// 设置可走的层级
    /// </summary>
    public void SetWalkableLayer(int layer)
    {
        if (m_PlayerControl != null)
        {
            m_PlayerControl.SetWalkableLayer(layer);
        }
    }

    #region 换装
    public void WearFashion(netData.CharFashionData fashionData)
    {
        if (fashionData != null)
        {
            FashionType pos = (FashionType)fashionData.pos;
            m_FashionList[pos] = fashionData;
        }

        // A null fashionData still rebuilds the avatar from the current slots.
        RefreshFashion();

       
    }

    public void UnloadFashion(int pos)
    {
        // Removing an empty slot is a no-op, but the avatar is still rebuilt.
        FashionType npos = (FashionType)pos;
        if (m_FashionList.ContainsKey(npos))
        {
            m_FashionList.Remove(npos);
        }

        RefreshFashion();
    }

    private int GetFashionId(FashionType fashionType)
    {
        netData.CharFashionData fdata = null;
        m_FashionList.TryGetValue(fashionType, out fdata);
        if (fdata != null)
        {
            return fdata.tempId;
        }

        return 0;
    }


    public void RefreshFashion()
    {
        // No rebuild happens until an avatar exists, so slot changes before then only update the
        // dictionary.
        if (m_Transform != null)
        {
            Vector3 pos = m_Transform.position;

            DestroyGameObject();
            CreateAvatarObj(pos);
            // Tells listeners the object for this player has been replaced.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_OtherPlayersList);
            
        }
    }
#endregion

    public void UpdateState(NPC_STATE state)
    {
        m_State = state;
    }
}
